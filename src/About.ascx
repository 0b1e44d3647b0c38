<%@ Control Language="C#" Inherits="WebAuditReport.About" %>
<ComponentArt:Dialog ID="Dialog1" runat="server">
    <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Strings, ABOUT %>" /></h3>
    <p><%= AboutHtml %></p>
    <button id="OkButton" runat="server" type="button"><%= GetGlobalResourceObject("Strings", "OK") %></button>
</ComponentArt:Dialog>
