<%@ Control Language="C#" Inherits="WebAuditConfig.RepoPickCtrl" %>
<ComponentArt:Dialog ID="CompArtLoginDialog" runat="server">
    <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Strings, ADD_REPOSITORY %>" /></h3>
    <table>
        <tr><td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Strings, REPOSITORY_SERVER %>" /></td><td><input type="text" /></td></tr>
        <tr><td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Strings, REPOSITORY_NAME %>" /></td><td><input type="text" /></td></tr>
        <tr><td><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Strings, USER_NAME %>" /></td><td><input type="text" /></td></tr>
        <tr><td><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Strings, PASSWORD %>" /></td><td><input type="password" /></td></tr>
        <tr><td><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Strings, USE_WINDOWS_AUTHENTICATION %>" /></td><td><input type="checkbox" /></td></tr>
        <tr><td colspan="2"><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:Strings, WINDOWS_AUTHENTICATION_CHECKED %>" /></td></tr>
        <tr><td><asp:Literal ID="Literal8" runat="server" Text="<%$ Resources:Strings, OVERWRITE_REPOSITORY %>" /></td><td><input type="checkbox" /></td></tr>
    </table>
    <input id="LoginButton" type="button" runat="server" />
    <input id="CancelButton" type="button" runat="server" />
</ComponentArt:Dialog>
