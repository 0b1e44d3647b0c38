<%@ Control Language="C#" Inherits="WebAuditConfig.ServerFolderTree" %>
<script type="text/javascript">
function <%= ClientID %>_Select(anchor, path) {
    document.getElementById('<%= SelectedFolderInput.ClientID %>').value = path;
}
</script>
<div id="MainDiv" runat="server">
    <asp:TreeView ID="FolderTree" runat="server" PathSeparator=\ PopulateNodesFromClient="false" OnTreeNodePopulate="FolderTree_TreeNodePopulate" />
</div>
<input id="SelectedFolderInput" type="text" runat="server" />
<input id="HideDropdownsFunction" type="hidden" runat="server" />
