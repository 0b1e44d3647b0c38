<%@ Control Language="C#" Inherits="WebAuditConfig.DomainUserPickerDlg" %>
<%@ Register Src="DomainUserPicker.ascx" TagName="DomainUserPicker" TagPrefix="uc" %>
<ComponentArt:Dialog ID="Dialog1" runat="server">
    <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Strings, SELECT_USERS_GROUPS %>" /></h3>
    <uc:DomainUserPicker ID="userPicker" runat="server" />
    <button id="SelectButton2" runat="server" type="button" onclick="userPickerDialog.close()"><%= GetGlobalResourceObject("Strings", "SELECT") %></button>
    <button id="CancelButton2" runat="server" type="button" onclick="userPickerDialog.close()"><%= GetGlobalResourceObject("Strings", "CANCEL") %></button>
</ComponentArt:Dialog>
<script type="text/javascript">var userPickerDialog = window['<%= Dialog1.ClientObjectId %>'];</script>
