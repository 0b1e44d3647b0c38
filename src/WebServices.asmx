<%@ WebService Language="C#" Class="WebAuditConfig.WebServices" %>
