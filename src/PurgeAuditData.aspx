<%@ Page Language="C#" Inherits="WebAuditConfig.Purge" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <ComponentArt:Grid ID="Grid1" runat="server">
            <Levels>
                <ComponentArt:GridLevel>
                    <Columns>
                        <ComponentArt:GridColumn DataField="RepositoryName" HeadingText="<%$ Resources:Strings, REPOSITORY_NAME %>" />
                        <ComponentArt:GridColumn DataField="AutomaticallyDelete" HeadingText="<%$ Resources:Strings, AUTOMATICALLY_DELETE %>" ColumnType="CheckBox" />
                        <ComponentArt:GridColumn DataField="RetentionTime" HeadingText="<%$ Resources:Strings, RETENTION_TIME %>" DataCellClientTemplateId="RetentionTemplate" />
                    </Columns>
                </ComponentArt:GridLevel>
            </Levels>
            <ClientTemplates>
                <ComponentArt:ClientTemplate ID="RetentionTemplate">## DataItem.GetMember('RetentionTime').get_value() ##</ComponentArt:ClientTemplate>
                <ComponentArt:ClientTemplate ID="EditTemplate">## DataItem.GetMember('RepositoryName').get_value() ##</ComponentArt:ClientTemplate>
                <ComponentArt:ClientTemplate ID="EditCommandTemplate">## DataItem.ClientId ##</ComponentArt:ClientTemplate>
            </ClientTemplates>
            <ServerTemplates>
                <ComponentArt:GridServerTemplate ID="RetentionTimeTemplate">
                    <Template><%# Eval("RetentionTime") %></Template>
                </ComponentArt:GridServerTemplate>
            </ServerTemplates>
        </ComponentArt:Grid>
    </form>
</body>
</html>
