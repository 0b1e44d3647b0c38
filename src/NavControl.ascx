<%@ Control Language="C#" Inherits="WebAuditConfig.NavControl" %>
<ComponentArt:TabStrip ID="TabStrip1" runat="server" DefaultItemLookId="TabLook">
    <ItemLooks>
        <ComponentArt:ItemLook LookId="TabLook" LeftIconUrl="~/images/tab_left.gif" RightIconUrl="~/images/tab_right.gif" />
    </ItemLooks>
    <Tabs>
        <ComponentArt:TabStripTab ID="Modes" runat="server" Text="<%$ Resources:Strings, TAB_MODES %>" NavigateUrl="~/Main.aspx" />
        <ComponentArt:TabStripTab ID="Configuration" runat="server" Text="<%$ Resources:Strings, TAB_CONFIGURATION %>" NavigateUrl="~/Configuration.aspx" />
        <ComponentArt:TabStripTab ID="ConfigureDatabase" runat="server" Text="<%$ Resources:Strings, TAB_CONFIGURE_DATABASE %>" NavigateUrl="~/RepositoryWizard.aspx" />
        <ComponentArt:TabStripTab ID="Data" runat="server" Text="<%$ Resources:Strings, TAB_DATA %>" NavigateUrl="~/Import.aspx" />
        <ComponentArt:TabStripTab ID="Permissions" runat="server" Text="<%$ Resources:Strings, TAB_PERMISSIONS %>" NavigateUrl="~/Permissions.aspx" />
    </Tabs>
</ComponentArt:TabStrip>
