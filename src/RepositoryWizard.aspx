<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="WebAuditConfig.RepositoryWizard" %>
<%@ Register Src="RepositoryWizardUI.ascx" TagName="RepositoryWizardUI" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:RepositoryWizardUI ID="repoWizard" runat="server" />
</asp:Content>
