<%@ Page Language="C#" Inherits="WebAuditConfig.ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <p><asp:Literal ID="ErrorMsg" runat="server" Visible="false" /></p>
</body>
</html>
