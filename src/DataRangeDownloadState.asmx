<%@ WebService Language="C#" Class="WebAuditConfig.DataRangeDownloadState" %>
