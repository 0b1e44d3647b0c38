<%@ WebService Language="C#" Class="WebAuditConfig.ItemsInDateRange" %>
