<%@ Control Language="C#" Inherits="WebAuditConfig.AuditDataDisplayGrid" %>
<%@ Register Src="DateRangePickerDialog.ascx" TagName="DateRangePickerDialog" TagPrefix="uc" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server">
    <Services><asp:ServiceReference Path="~/WebServices.asmx" /></Services>
</asp:ScriptManagerProxy>
<asp:ScriptManagerProxy ID="ScriptManagerProxy2" runat="server">
    <Services><asp:ServiceReference Path="~/DataRangeDownloadState.asmx" /></Services>
</asp:ScriptManagerProxy>
<script type="text/javascript">var dataRangeGapsText = '<%= WebAuditConfig.ConfigPage.JSEncode((string)GetGlobalResourceObject("Strings", "DATA_RANGE_GAPS")) %>';</script>
<table><tbody id="mygrid" runat="server"></tbody></table>
<uc:DateRangePickerDialog ID="DateRangePickerDlg1" runat="server" />
