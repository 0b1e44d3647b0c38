<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="WebAuditConfig.Configuration" %>
<%@ Register Src="AuditSourceListCtrl.ascx" TagName="AuditSourceListCtrl" TagPrefix="uc" %>
<%@ Register Src="RepoPickCtrl.ascx" TagName="RepoPickCtrl" TagPrefix="uc" %>
<%@ Register Src="ServerFolderDialog.ascx" TagName="ServerFolderDialog" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:AuditSourceListCtrl ID="RepositoryGrid" runat="server" />
    <asp:Button ID="BttnAddRepo" runat="server" Text="<%$ Resources:Strings, ADD_REPOSITORY %>" OnClientClick="ctl00_ContentPlaceHolder1_RepoPickDlg_CompArtLoginDialog.show(); return false;" />
    <asp:Button ID="BttnAddFolder" runat="server" Text="<%$ Resources:Strings, ADD_FOLDER %>" OnClientClick="ctl00_ContentPlaceHolder1_FolderTreeDialog_Dialog1.show(); return false;" />
    <uc:RepoPickCtrl ID="RepoPickDlg" runat="server" />
    <script type="text/javascript">
        var <%= RepoPickDlg.ClientID %> = {
            OkClick: function () { <%= RepoPickDlg.ClientID %>_CompArtLoginDialog.close(); },
            CancelClick: function () { <%= RepoPickDlg.ClientID %>_CompArtLoginDialog.close(); }
        };
    </script>
    <uc:ServerFolderDialog ID="FolderTreeDialog" runat="server" />
</asp:Content>
