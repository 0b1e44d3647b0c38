<%@ Control Language="C#" Inherits="WebAuditConfig.DomainUserPicker" %>
<span id="LblSearch" runat="server"><%= GetGlobalResourceObject("Strings", "SEARCH_FOR") %></span>
<asp:TextBox ID="TextBoxSearch" runat="server" />
<span id="LblSearchDomain" runat="server"><%= GetGlobalResourceObject("Strings", "IN_DOMAIN") %></span>
<asp:DropDownList ID="DDSearchDomain" runat="server" />
<asp:CheckBox ID="cbIncludeUsers" runat="server" Checked="true" Text="<%$ Resources:Strings, USERS %>" />
<asp:CheckBox ID="cbIncludeGroups" runat="server" Checked="true" Text="<%$ Resources:Strings, GROUPS %>" />
<asp:Button ID="BttnSearch" runat="server" Text="<%$ Resources:Strings, SEARCH %>" OnClientClick="return userPickerSearch();" />
<ComponentArt:CallBack ID="userGridCallback" runat="server">
    <ComponentArt:Grid ID="userGrid" runat="server">
        <Levels>
            <ComponentArt:GridLevel>
                <Columns>
                    <ComponentArt:GridColumn DataField="DisplayName" HeadingText="<%$ Resources:Strings, TRUSTEE %>" DataCellClientTemplateId="IconTemplate" />
                    <ComponentArt:GridColumn DataField="LoginName" Visible="false" />
                    <ComponentArt:GridColumn DataField="isUser" Visible="false" />
                    <ComponentArt:GridColumn DataField="isDisabled" Visible="false" />
                </Columns>
            </ComponentArt:GridLevel>
        </Levels>
    </ComponentArt:Grid>
</ComponentArt:CallBack>
<script type="text/javascript">
function userPickerSearch() {
    window['<%= userGridCallback.ClientObjectId %>'].callback(document.getElementById('<%= TextBoxSearch.ClientID %>').value, document.getElementById('<%= DDSearchDomain.ClientID %>').value,
        document.getElementById('<%= cbIncludeUsers.ClientID %>').checked ? 'true' : 'false', document.getElementById('<%= cbIncludeGroups.ClientID %>').checked ? 'true' : 'false');
    return false;
}
</script>
