<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="WebAuditConfig.Permissions" %>
<%@ Register Src="PermissionsConfigCtrl.ascx" TagName="PermissionsConfigCtrl" TagPrefix="uc" %>
<%@ Register Src="DomainUserPickerDlg.ascx" TagName="DomainUserPickerDlg" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:DropDownList ID="RepositoryList" runat="server" EnableViewState="false" onchange="permissionsCallback.callback(this.value)" />
    <asp:Button ID="AddBttn" runat="server" Text="<%$ Resources:Strings, Add %>" OnClientClick="userPickerDialog.show(); return false;" />
    <asp:Button ID="RemoveBttn" runat="server" Text="<%$ Resources:Strings, Remove %>" />
    <div id="ErrorText" runat="server"><%= GetGlobalResourceObject("Strings", "NO_REPOSITORIES") %></div>
    <ComponentArt:CallBack ID="PermissionsCallback" runat="server">
        <uc:PermissionsConfigCtrl ID="permCtrl" runat="server" />
    </ComponentArt:CallBack>
    <script type="text/javascript">
        var permissionsCallback = window['<%= PermissionsCallback.ClientObjectId %>'];
        // The first repository is chosen from the start, so its permissions are loaded at once.
        var repositoryList = document.getElementById('<%= RepositoryList.ClientID %>');
        if (repositoryList.value)
            permissionsCallback.callback(repositoryList.value);
    </script>
    <uc:DomainUserPickerDlg ID="pickerDialog" runat="server" />
</asp:Content>
