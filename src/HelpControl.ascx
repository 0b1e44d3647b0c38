<%@ Control Language="C#" Inherits="WebAuditConfig.HelpControl" %>
<asp:Literal ID="ScriptPlaceHolder" runat="server" />
<span class="HelpText"><%= HelpText %></span>
