<%@ Control Language="C#" Inherits="WebAuditConfig.AuditSourceListCtrl" %>
<ComponentArt:Grid ID="SourceGrid" runat="server">
    <Levels>
        <ComponentArt:GridLevel>
            <Columns>
                <ComponentArt:GridColumn DataField="Source" HeadingText="<%$ Resources:Strings, AUDIT_SOURCE %>" />
                <ComponentArt:GridColumn DataField="ServerName" HeadingText="<%$ Resources:Strings, SERVER %>" />
            </Columns>
        </ComponentArt:GridLevel>
    </Levels>
</ComponentArt:Grid>
