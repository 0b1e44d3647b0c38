<%@ Control Language="C#" Inherits="WebAuditConfig.PermissionsConfigCtrl" %>
<ComponentArt:Grid ID="PermissionsGrid" runat="server">
    <Levels>
        <ComponentArt:GridLevel>
            <Columns>
                <ComponentArt:GridColumn DataField="Trustee" HeadingText="<%$ Resources:Strings, TRUSTEE %>" DataCellClientTemplateId="IconTemplate" />
                <ComponentArt:GridColumn DataField="Domain" HeadingText="<%$ Resources:Strings, DOMAIN %>" Visible="false" />
                <ComponentArt:GridColumn DataField="isDisabled" Visible="false" />
                <ComponentArt:GridColumn DataField="isUser" Visible="false" />
                <ComponentArt:GridColumn DataField="Allow" HeadingText="<%$ Resources:Strings, ALLOW %>" ColumnType="CheckBox" />
                <ComponentArt:GridColumn DataField="Deny" HeadingText="<%$ Resources:Strings, DENY %>" ColumnType="CheckBox" />
                <ComponentArt:GridColumn DataField="TrusteeType" Visible="false" />
            </Columns>
        </ComponentArt:GridLevel>
    </Levels>
    <ClientTemplates>
        <ComponentArt:ClientTemplate ID="IconTemplate"><img src=" ## 'TrusteeIcon.aspx?trusteeType=' + DataItem.getMember('TrusteeType').get_value() + '&isUser=' + DataItem.getMember('isUser').get_value() + '&isDisabled=' + DataItem.getMember('isDisabled').get_value() ## "> ## DataItem.getMember('Trustee').get_value() ##</ComponentArt:ClientTemplate>
    </ClientTemplates>
</ComponentArt:Grid>
