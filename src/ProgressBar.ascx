<%@ Control Language="C#" Inherits="WebAuditConfig.ProgressBar" %>
<div id="<%= ClientID %>" style="width:<%= Width %>px; color:<%= TextColor %>">
    <div style="height:<%= TextHeight %>px"><%= DisplayMode == "NONE" ? "" : "0%" %></div>
    <div style="height:<%= Height %>px; background-color:<%= BackgroundColor %>"><div style="width:0; height:100%; background-color:<%= ForegroundColor %>"></div></div>
</div>
