<%@ Control Language="C#" Inherits="WebAuditConfig.AddAuditDataDialog" %>
<%@ Register Src="DateRangePicker.ascx" TagName="DateRangePicker" TagPrefix="uc" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<ComponentArt:Dialog ID="Dialog1" runat="server">
    <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Strings, ADD_DATA %>" /></h3>
    <uc:DateRangePicker ID="SampleDateRangePicker" runat="server" />
    <button id="SelectButton" runat="server" type="button" onclick="addAuditDataDialog.close()"><%= GetGlobalResourceObject("Strings", "OK") %></button>
    <button id="CancelButton" runat="server" type="button" onclick="addAuditDataDialog.close()"><%= GetGlobalResourceObject("Strings", "CANCEL") %></button>
</ComponentArt:Dialog>
<script type="text/javascript">var addAuditDataDialog = window['<%= Dialog1.ClientObjectId %>'];</script>
