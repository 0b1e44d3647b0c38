<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="WebAuditConfig.Import" %>
<%@ Register Src="AuditDataDisplayGrid.ascx" TagName="AuditDataDisplayGrid" TagPrefix="uc" %>
<%@ Register Src="AddAuditDataDialog.ascx" TagName="AddAuditDataDialog" TagPrefix="uc" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <uc:AuditDataDisplayGrid ID="DataDisplayGrid" runat="server" />
    <uc:AddAuditDataDialog ID="AddAuditDataDlg1" runat="server" />
</asp:Content>
