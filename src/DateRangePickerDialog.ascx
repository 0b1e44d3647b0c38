<%@ Control Language="C#" Inherits="WebAuditConfig.DateRangePickerDialog" %>
<%@ Register Src="DateRangePicker.ascx" TagName="DateRangePicker" TagPrefix="uc" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<ComponentArt:Dialog ID="Dialog1" runat="server">
    <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Strings, EDIT_DATE_RANGE %>" /></h3>
    <uc:DateRangePicker ID="EditDateRangePicker" runat="server" />
    <button id="SelectButton2" runat="server" type="button" onclick="dateRangePickerDialog.close()"><%= GetGlobalResourceObject("Strings", "OK") %></button>
    <button id="CancelButton2" runat="server" type="button" onclick="dateRangePickerDialog.close()"><%= GetGlobalResourceObject("Strings", "CANCEL") %></button>
</ComponentArt:Dialog>
<script type="text/javascript">var dateRangePickerDialog = window['<%= Dialog1.ClientObjectId %>'];</script>
