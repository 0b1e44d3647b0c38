<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Inherits="WebAuditConfig.ConfigPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
