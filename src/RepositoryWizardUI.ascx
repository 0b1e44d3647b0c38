<%@ Control Language="C#" Inherits="WebAuditConfig.RepositoryWizardUI" %>
<%@ Register Src="ServerFolderDialog.ascx" TagName="ServerFolderDialog" TagPrefix="uc" %>
<%@ Register Src="AddAuditDataDialog.ascx" TagName="AddAuditDataDialog" TagPrefix="uc" %>
<%@ Register Src="DomainUserPickerDlg.ascx" TagName="DomainUserPickerDlg" TagPrefix="uc" %>
<asp:ScriptManagerProxy ID="ScriptManagerProxy1" runat="server" />
<asp:Literal ID="ScriptPlaceHolder" runat="server" />
<ComponentArt:CallBack ID="Callback1" runat="server" />
<uc:ServerFolderDialog ID="FolderTreeDialog" runat="server" />
<script type="text/javascript">var folderTreeDialog = window['<%= FolderTreeDialog.DialogClientObjectId %>'];</script>
<uc:AddAuditDataDialog ID="AddAuditDataDlg1" runat="server" />
<uc:DomainUserPickerDlg ID="pickerDialog" runat="server" />
<ComponentArt:MultiPage ID="MultiPage1" runat="server">
    <ComponentArt:PageView ID="PageView0" runat="server" />
    <ComponentArt:PageView ID="PageView1" runat="server">
        <h3><asp:Literal ID="Literal8" runat="server" Text="<%$ Resources:Strings, WIZARD_WELCOME %>" /></h3>
        <p><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Strings, WIZARD_INTRO_SOURCES %>" /></p>
        <p><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Strings, WIZARD_INTRO_DATABASE %>" /></p>
        <p><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Strings, WIZARD_INTRO_PERMISSIONS %>" /></p>
    </ComponentArt:PageView>
    <ComponentArt:PageView ID="PageView2" runat="server">
        <h3><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Strings, AUTHENTICATION %>" /></h3>
        <p><asp:Literal ID="WinAuthUserName" runat="server" /></p>
        <p><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Strings, WIZARD_AUTHENTICATION_TEXT %>" /></p>
    </ComponentArt:PageView>
    <ComponentArt:PageView ID="PageView3" runat="server">
        <h3><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:Strings, AUDIT_SOURCES %>" /></h3>
        <ComponentArt:Grid ID="Grid1" runat="server">
            <Levels><ComponentArt:GridLevel /></Levels>
        </ComponentArt:Grid>
        <asp:Button ID="BttnAddFolder" runat="server" Text="<%$ Resources:Strings, Add %>" OnClientClick="folderTreeDialog.show(); return false;" />
    </ComponentArt:PageView>
    <ComponentArt:PageView ID="PageView4" runat="server">
        <h3><%= GetGlobalResourceObject("Strings", "DATABASE_SERVER") %></h3>
        <asp:Panel ID="databaseConfigPanel" runat="server">
            <p><%= GetGlobalResourceObject("Strings", "DATABASE_TYPE") %>
                <asp:DropDownList ID="ddlDBType" runat="server">
                    <asp:ListItem Value="TYPE_MSSQL" Text="<%$ Resources:Strings, DB_TYPE_MSSQL %>" />
                    <asp:ListItem Value="TYPE_ODBC" Text="<%$ Resources:Strings, DB_TYPE_ODBC %>" />
                    <asp:ListItem Value="TYPE_ANY" Text="<%$ Resources:Strings, DB_TYPE_ANY %>" />
                </asp:DropDownList></p>
            <p><%= GetGlobalResourceObject("Strings", "ODBC_DRIVER") %> <asp:DropDownList ID="ddlOracleODBCDriver" runat="server" /></p>
            <p><%= GetGlobalResourceObject("Strings", "SERVER_NAME") %> <asp:TextBox ID="txtServerName" runat="server" /></p>
            <p><%= GetGlobalResourceObject("Strings", "AUTHENTICATION") %>
                <asp:DropDownList ID="ddlAuthenticationType" runat="server">
                    <asp:ListItem Value="True" Text="<%$ Resources:Strings, WINDOWS_AUTHENTICATION %>" />
                    <asp:ListItem Value="False" Text="<%$ Resources:Strings, DATABASE_LOGIN %>" />
                </asp:DropDownList></p>
            <p><%= GetGlobalResourceObject("Strings", "USER_NAME") %> <asp:TextBox ID="txtUserName" runat="server" /></p>
            <p><%= GetGlobalResourceObject("Strings", "PASSWORD") %> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
            <asp:Table ID="OrcaleFirstInfo" runat="server">
                <asp:TableRow>
                    <asp:TableCell ID="oracleUserNameColumnFirst" runat="server" />
                    <asp:TableCell ID="oraclePasswordColumnFirst" runat="server" />
                </asp:TableRow>
            </asp:Table>
        </asp:Panel>
    </ComponentArt:PageView>
    <ComponentArt:PageView ID="PageView5" runat="server">
        <h3><%= GetGlobalResourceObject("Strings", "AUDIT_DATABASE") %></h3>
        <asp:Table runat="server">
            <asp:TableRow>
                <asp:TableCell ID="mssqlAuditDBHeader" runat="server" Text="<%$ Resources:Strings, AUDIT_DATABASE %>" />
                <asp:TableCell ID="oracleUserNameHeader" runat="server" Text="<%$ Resources:Strings, USER_NAME %>" />
                <asp:TableCell ID="oraclePasswordHeader" runat="server" Text="<%$ Resources:Strings, PASSWORD %>" />
            </asp:TableRow>
            <asp:TableRow>
                <asp:TableCell ID="mssqlAuditDB" runat="server">
                    <asp:TextBox ID="newDBTextBox" runat="server" />
                    <asp:DropDownList ID="auditDBList" runat="server" />
                </asp:TableCell>
                <asp:TableCell ID="oracleUserNameColumn" runat="server" />
                <asp:TableCell ID="oraclePasswordColumn" runat="server" />
            </asp:TableRow>
        </asp:Table>
    </ComponentArt:PageView>
    <ComponentArt:PageView ID="PageView6" runat="server">
        <h3><%= GetGlobalResourceObject("Strings", "DATE_RANGES") %></h3>
        <ComponentArt:Grid ID="Grid2" runat="server">
            <Levels><ComponentArt:GridLevel /></Levels>
        </ComponentArt:Grid>
        <asp:Button ID="BttnAddDateRange" runat="server" Text="<%$ Resources:Strings, Add %>" OnClientClick="addDataButtonClick(''); return false;" />
    </ComponentArt:PageView>
    <ComponentArt:PageView ID="PageView7" runat="server">
        <h3><%= GetGlobalResourceObject("Strings", "CONFIGURE_PERMISSIONS") %></h3>
        <ComponentArt:Grid ID="Grid3" runat="server">
            <Levels><ComponentArt:GridLevel /></Levels>
        </ComponentArt:Grid>
        <asp:Button ID="BttnAddPermission" runat="server" Text="<%$ Resources:Strings, Add %>" OnClientClick="userPickerDialog.show(); return false;" />
    </ComponentArt:PageView>
    <ComponentArt:PageView ID="PageView8" runat="server">
        <p><asp:Literal ID="VerifyConfiguration" runat="server" Text="<%$ Resources:Strings, VERIFY_CONFIGURATION %>" /></p>
        <asp:CheckBox ID="chkPostBack" runat="server" />
    </ComponentArt:PageView>
</ComponentArt:MultiPage>
