<%@ WebService Language="C#" Class="WebAuditConfig.PercentageDownloaded" %>
