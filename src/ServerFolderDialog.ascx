<%@ Control Language="C#" Inherits="WebAuditConfig.ServerFolderDialog" %>
<%@ Register Src="ServerFolderTree.ascx" TagName="ServerFolderTree" TagPrefix="uc" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<ComponentArt:Dialog ID="Dialog1" runat="server">
    <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Strings, SELECT_FOLDER %>" /></h3>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <uc:ServerFolderTree ID="MyServerFolderTree" runat="server" />
            <button id="SelectButton" runat="server" type="submit"><%= GetGlobalResourceObject("Strings", "SELECT") %></button>
            <button id="CancelButton" runat="server" type="button"><%= GetGlobalResourceObject("Strings", "CANCEL") %></button>
        </ContentTemplate>
    </asp:UpdatePanel>
</ComponentArt:Dialog>
<script type="text/javascript">document.getElementById('<%= CancelButton.ClientID %>').onclick = function () { window['<%= Dialog1.ClientObjectId %>'].close(); };</script>
