/*
 * User control behind the repository wizard. Page_Load asks the configuration service whether any
 * repository exists, derives the signed-in user's domain and name for client script and the
 * permissions grid, and, for a later repository, pre-fills connection fields and switches between
 * SQL Server and Oracle columns. It builds client templates and seed rows for the folder grid
 * (Grid1), the date-range grid (Grid2) and the permissions grid (Grid3). Client callbacks enter
 * Update, which passes the command name to ProcessCommand for server-side verification. Any
 * exception is returned as a hidden field and logged.
 */
using System;
using System.Web;
using System.Web.UI;
using AuditRemoting;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;
using System.Data;
using System.Web.Script.Serialization;
using ComponentArt.Web.UI;
using System.Web.UI.WebControls;

namespace WebAuditConfig
{
    public partial class RepositoryWizardUI : UserControl
    {
        #region vars
        /// <summary>
        /// Page URL that GetIconScript puts in front of the query string in each permission row's
        /// image source.
        /// </summary>
        string m_iconPath = "TrusteeIcon.aspx";
        /// <summary>
        /// Filled by Page_Load from the request identity before AddCurrentUser reads it; if empty,
        /// no current-user row is seeded.
        /// </summary>
        string name = "";
        string domain = "";
        #endregion

        #region events

        /// <summary>
        /// Starts true and is recomputed only when repositories already exist.
        /// </summary>
        bool isSQL = true;
        bool isFirst= true;
        protected void Page_Load(object sender, EventArgs e)
        {
            IConfig config = Client.GetConfiguration();
            // With no repositories yet, the database configuration panel is shown; otherwise it is
            // hidden and the saved connection is used.
            isFirst = config.GetRepositories().Length == 0;
            databaseConfigPanel.Style.Add(HtmlTextWriterStyle.Display, isFirst ? "": "none");
            //set on item before check event
            Grid3.ClientEvents.ItemBeforeCheckChange = new ClientEvent("onItemBeforeCheckChange");
            
            IPrincipal p = HttpContext.Current.User;
            String s = p.Identity.Name;
            // "CORP\jdoe" splits into "CORP" and "jdoe"; a name without a backslash yields a
            // single element.
            String[] split = s.Split('\\');
            try
            {
                // The domain comes from the directory lookup first. If that throws, it falls back
                // to the part before the backslash.
                domain = Domain.GetCurrentDomain().Name;
            }
            catch (Exception)
            {
                domain = split[0];
            }

            try
            {
                // With no backslash, split[1] is out of range and the name becomes empty. For
                // example, "jdoe" with a failed lookup gives domain "jdoe" and name "".
                name = split[1];
            }
            catch (System.IndexOutOfRangeException)
            {
                name = String.Empty;
            }

            string adjustedDomain = domain;
            // The name is appended only when the identity contained a backslash, so that case
            // yields just "jdoe".
            if (split.Length > 1)
            {
                adjustedDomain = adjustedDomain + "\\" + name;
            }

            // The value is placed in a single-quoted script string, each character escaped, so
            // "CORP" and "jdoe" read CORP\jdoe at run time.
            ScriptPlaceHolder.Text = String.Format("<script language='javascript' type='text/javascript'>var userLoggedInAs = '{0}';</script>", ConfigPage.JSEncode(adjustedDomain));
            
            // The account shown here comes from the service's ServiceLoggedInName, not from the
            // browser identity worked out above.
            WinAuthUserName.Text = String.Format("<i>{0}<br/>{1}: <b>{2}</b></i>", (string)GetGlobalResourceObject("Strings", "WINDOWS_AUTHENTICATION_CHECKED"), (string)GetGlobalResourceObject("Strings", "CURRENTLY_LOGGED_IN_AS"), AuditRemoting.Client.GetConfiguration().ServiceLoggedInName());
            // Drivers are listed before the saved-connection block so the stored Oracle driver can
            // be selected from them.
            PopulateOdbcDriverList();

            if (!isFirst)
            {
                ConnectionInfo info = config.GetConnectionInfo();
                DBMSType databaseType = config.DbmsType;
                // Only TYPE_ANY takes the Oracle path (user name, password and ODBC driver
                // columns); every other DBMS type shows the audit database columns.
                isSQL = databaseType != DBMSType.TYPE_ANY;
                if (isSQL)
                {
                    // An empty display value clears the hiding, so the cell renders normally.
                    mssqlAuditDBHeader.Style.Add(HtmlTextWriterStyle.Display, "");
                    mssqlAuditDB.Style.Add(HtmlTextWriterStyle.Display, "");
                    oraclePasswordHeader.Style.Add(HtmlTextWriterStyle.Display, "none");
                    oraclePasswordColumn.Style.Add(HtmlTextWriterStyle.Display, "none");
                    oracleUserNameHeader.Style.Add(HtmlTextWriterStyle.Display, "none");
                    oracleUserNameColumn.Style.Add(HtmlTextWriterStyle.Display, "none");
                }
                else
                {
                    mssqlAuditDBHeader.Style.Add(HtmlTextWriterStyle.Display, "none");
                    mssqlAuditDB.Style.Add(HtmlTextWriterStyle.Display, "none");
                    oraclePasswordHeader.Style.Add(HtmlTextWriterStyle.Display, "");
                    oraclePasswordColumn.Style.Add(HtmlTextWriterStyle.Display, "");
                    oracleUserNameHeader.Style.Add(HtmlTextWriterStyle.Display, "");
                    oracleUserNameColumn.Style.Add(HtmlTextWriterStyle.Display, "");
                    ddlOracleODBCDriver.SelectedValue = config.GetConnectionInfo().oracleODBCDriver;
                }
                // Saved server, authentication type and database type are copied into the form
                // before the switch below adjusts the type selection.
                txtServerName.Text = info.server;
                ddlAuthenticationType.SelectedValue = info.authType;
                ddlDBType.SelectedValue = info.dbType.ToString();
                // This index overrides the value set just above and depends on the list order in
                // the markup: MSSQL 0, ODBC 1, ANY 2. Other types keep the value selection.
                switch (databaseType)
                {
                    case DBMSType.TYPE_ANY:
                        ddlDBType.SelectedIndex = 2;
                        break;
                    case DBMSType.TYPE_MSSQL:
                        ddlDBType.SelectedIndex = 0;
                        break;
                    case DBMSType.TYPE_ODBC:
                        ddlDBType.SelectedIndex = 1;
                        break;
                    default:
                        break;
                }
            }
            // Registered on every load, including callback requests, so Update runs whenever the
            // client fires Callback1.
            Callback1.Callback += new ComponentArt.Web.UI.CallBack.CallbackEventHandler(Update);
            // Templates are added before the grids bind, because column and template IDs are
            // resolved against them.
            BuildClientTemplates();
            // Seeds the date-range grid with one default row.
            Grid2.DataSource = AddDefaultDateRange();
            Grid2.DataBind();

            lString.alignGrid(Grid2);

            // Templates must exist before the columns that name IDs like IconTemplate and
            // RemoveTemplate are created.
            SetupPermissionClientTemplates();
            SetupPermissionGridColumns();
            // Seeds the permissions grid with the signed-in user, if a name was found.
            Grid3.DataSource = AddCurrentUser();
            Grid3.DataBind();
            lString.alignGrid(Grid3);
        }
        #endregion

        /// <summary>
        /// Builds a one-table DataSet whose eight column names match the DataField values in
        /// SetupPermissionGridColumns. It adds one row only when a user name was found: the user as
        /// a domain trustee, allowed, not denied and not disabled.
        /// </summary>
        private DataSet AddCurrentUser()
        {
            DataSet ds = new DataSet();
            System.Data.DataTable dt = new System.Data.DataTable("Level1");

            DataColumn col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Trustee";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Domain";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Boolean");
            col.ColumnName = "isDisabled";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Boolean");
            col.ColumnName = "isUser";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Boolean");
            col.ColumnName = "Allow";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Boolean");
            col.ColumnName = "Deny";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Boolean");
            col.ColumnName = "Remove";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "TrusteeType";
            dt.Columns.Add(col);

            // An identity without a backslash left name empty, so the table is returned with no
            // rows.
            if (name != String.Empty)
            {
                DataRow row = dt.NewRow();
                row["Trustee"] = name;
                row["Domain"] = domain;
                row["isDisabled"] = false;
                row["isUser"] = true;
                row["Allow"] = true;
                row["Deny"] = false;
                row["Remove"] = false;
                row["TrusteeType"] = "TRUSTEE_DOMAIN";
                dt.Rows.Add(row);
            }
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Returns one "by age" row whose display template renders as the LAST resource, then 30,
        /// then the DAYS resource. DateStart and DateEnd are given no type, so they hold the
        /// strings "30" and "NOW".
        /// </summary>
        private DataSet AddDefaultDateRange()
        {
            DataSet ds = new DataSet();
            System.Data.DataTable dt = new System.Data.DataTable("Level1");
            DataColumn col = new DataColumn();
            col.DataType = System.Type.GetType("System.Int32");
            col.ColumnName = "RangeType";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "DateStart";
            dt.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "DateEnd";
            dt.Columns.Add(col);

            DataRow row = dt.NewRow();
            row["RangeType"] = Convert.ToInt32(RangeType.BYAGE);
            row["DateStart"] = 30;
            row["DateEnd"] = "NOW";
            dt.Rows.Add(row);
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Adds client templates whose ## ... ## parts are script expressions evaluated for each
        /// grid item. Grid1 gets the folder display and remove link; Grid2 gets the date-range
        /// display and remove link.
        /// </summary>
        private void BuildClientTemplates()
        {
            // define the editing template for level1 items 
            ClientTemplate editTemplate = new ClientTemplate();
            editTemplate.ID = "Level1EditTemplate";
            editTemplate.Text =
                String.Format("<a href=\"#\" onclick=\"deleteRow(\'## DataItem.ClientId ##\');return false;\"> {0}</a>", (string)GetGlobalResourceObject("Strings", "Remove"));

            Grid1.ClientTemplates.Add(editTemplate);

            // define the display template for level1 items (just the original text)
            ClientTemplate displayTemplate = new ClientTemplate();
            displayTemplate.ID = "Level1DisplayTemplate";
            // Renders folder icon, path, then the server name in capitals inside a span whose
            // direction comes from lString.htmlDir. For example, server "srv" and path "D:\Logs"
            // show D:\Logs (SRV).
            string imageScript = "String.format(\"{0} {2} (<span dir={3}>{1}</span>)\",'<img src=\"images/Folder.gif\" />',DataItem.GetMember('ServerName').get_value().toUpperCase(),DataItem.GetMember('Path').get_value(),\"" + lString.htmlDir + "\")";
            string display = string.Format("## ({0}) ##", imageScript);
            displayTemplate.Text = display;
            Grid1.ClientTemplates.Add(displayTemplate);

            // define the editing template for level1 items 
            ClientTemplate dateRangeEditTemplate = new ClientTemplate();
            // Reuses the Grid1 IDs; this template is added to Grid2's own template collection.
            dateRangeEditTemplate.ID = "Level1EditTemplate";
            dateRangeEditTemplate.Text =
                String.Format("<a href=\"#\" onclick=\"deleteDateRangeRow(\'## DataItem.ClientId ##\');return false;\"> {0}</a>", (string)GetGlobalResourceObject("Strings", "Remove"));

            Grid2.ClientTemplates.Add(dateRangeEditTemplate);

            // define the display template for level1 items (just the original text)
            ClientTemplate dateRangeDisplayTemplate = new ClientTemplate();

            dateRangeDisplayTemplate.ID = "Level1DisplayTemplate";
            // Compares each item's RangeType with the integer value of ABSOLUTE, emitted at render
            // time.
            string rt = String.Format("DataItem.GetMember('RangeType').get_value() == {0}", ((int)RangeType.ABSOLUTE).ToString());
            // Absolute ranges show both dates in the client's short-date format joined by "to".
            string absolute = "String.format(\"{0} to {1}\", DataItem.GetMember('DateStart').get_value().localeFormat('d'),DataItem.GetMember('DateEnd').get_value().localeFormat('d'))";
            string bylast = "String.format(\"" + (string)GetGlobalResourceObject("Strings", "LAST") + " {0} " + (string)GetGlobalResourceObject("Strings", "DAYS") + "\", DataItem.GetMember('DateStart').get_value())";
            // The client chooses, per item, between the absolute text and the "last n days" text.
            string displayText = String.Format(" ## {0} ? {1} : {2} ##", rt, absolute, bylast);
            dateRangeDisplayTemplate.Text = displayText;

            Grid2.ClientTemplates.Add(dateRangeDisplayTemplate);
        }

        private void SetupPermissionClientTemplates()
        {
            ClientTemplate iconTemplate = new ClientTemplate();
            iconTemplate.ID = "IconTemplate";
            // The image source is the icon URL built by GetIconScript, and the trustee name
            // follows the image.
            iconTemplate.Text = String.Format("<img src=\" ## {0} ## \"> ## DataItem.getMember(\"Trustee\").get_value() ##", GetIconScript());
            Grid3.ClientTemplates.Add(iconTemplate);

            // define the editing template for level1 items 
            ClientTemplate removeTemplate = new ClientTemplate();
            removeTemplate.ID = "RemoveTemplate";
            removeTemplate.Text =
                String.Format("<a href=\"#\" onclick=\"deletePermissionRow(\'## DataItem.ClientId ##\');return false;\"> {0}</a>", (string)GetGlobalResourceObject("Strings", "Remove"));

            Grid3.ClientTemplates.Add(removeTemplate);
        }

        /// <summary>
        /// Replaces level 0's columns with eight in a fixed order. The hidden Domain, isDisabled,
        /// isUser and TrusteeType columns keep those values on client items so the templates and
        /// client script can read them.
        /// </summary>
        private void SetupPermissionGridColumns()
        {
            GridLevel sGL = Grid3.Levels[0];
            sGL.Columns.Clear();

            GridColumn sGC = new GridColumn();
            sGC.DataField = "Trustee";
            sGC.HeadingText = lString.localize("TRUSTEE");
            sGC.Visible = true;
            // Draws this cell through the icon template added in SetupPermissionClientTemplates.
            sGC.DataCellClientTemplateId = "IconTemplate";
            sGL.Columns.Add(sGC);

            sGC = new GridColumn();
            sGC.DataField = "Domain";
            sGC.HeadingText = lString.localize("DOMAIN");
            sGC.Visible = false;
            sGL.Columns.Add(sGC);

            sGC = new GridColumn();
            sGC.DataField = "isDisabled";
            sGC.HeadingText = "";
            sGC.Visible = false;
            sGL.Columns.Add(sGC);

            sGC = new GridColumn();
            sGC.DataField = "isUser";
            sGC.HeadingText = "";
            sGC.Visible = false;
            sGL.Columns.Add(sGC);

            sGC = new GridColumn();
            sGC.DataField = "Allow";
            sGC.HeadingText = lString.localize("ALLOW");
            sGC.Visible = true;
            sGC.ColumnType = ComponentArt.Web.UI.GridColumnType.CheckBox;
            sGL.Columns.Add(sGC);

            sGC = new GridColumn();
            sGC.DataField = "Deny";
            sGC.HeadingText = lString.localize("DENY");
            sGC.Visible = true;
            sGC.ColumnType = ComponentArt.Web.UI.GridColumnType.CheckBox;
            sGL.Columns.Add(sGC);

            sGC = new GridColumn();
            sGC.DataField = "TrusteeType";
            sGC.HeadingText = "";
            sGC.Visible = false;
            sGL.Columns.Add(sGC);

            sGC = new GridColumn();
            sGC.DataField = "Remove";
            sGC.HeadingText = lString.localize("REMOVE");
            sGC.Visible = true;
            sGC.DataCellClientTemplateId = "RemoveTemplate";
            sGL.Columns.Add(sGC);
        }

        private string GetIconScript()
        {
            // Produces a script expression, not a URL. For a domain user it evaluates to
            // TrusteeIcon.aspx?trusteeType=TRUSTEE_DOMAIN&isUser=true, and with no isDisabled
            // value that page picks the plain user icon.
            return string.Format("'{0}?' + 'trusteeType=' + (DataItem.getMember('TrusteeType').get_value()) + '&isUser=' + (DataItem.getMember('isUser').get_value())", m_iconPath);
        }

        private void PopulateOdbcDriverList()
        {
            bool addedDriver = false;
            // Each driver name is used as both text and value, so the saved driver name can be
            // selected directly.
            foreach (string driver in new OracleDrivers())
            {
                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem(driver, driver);
                ddlOracleODBCDriver.Items.Add(li);
                addedDriver = true;
            }
            // With no drivers found, a single resource-text item with an empty value is added, so
            // the list is never empty.
            if (!addedDriver)
            {
                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem((string)GetGlobalResourceObject("Strings", "NO_ORACLE_DRIVERS"), "");
                ddlOracleODBCDriver.Items.Add(li);
            }
        }

        #region callbackHandler
        /// <summary>
        /// Callbacks without parameters are ignored. The first parameter names the command, and the
        /// others are positional and depend on it.
        /// </summary>
        private void Update(object sender, ComponentArt.Web.UI.CallBackEventArgs args)
        {
            if (args.Parameters.Length > 0)
            {
                string type = args.Parameters[0];
                try
                {
                    ProcessCommand(args, type);
                }
                catch (Exception e)
                {
                    // On failure, the exception message is rendered as hidden field
                    // audSrcHiddenField in the callback output for client script to read; success
                    // renders nothing.
                    HiddenField hf1 = new HiddenField();
                    hf1.ID = "audSrcHiddenField";
                    hf1.Value = e.Message;
                    hf1.RenderControl(args.Output);

                    ErrorPage.Log(e);
                }
            }
        }

        private void ProcessCommand(ComponentArt.Web.UI.CallBackEventArgs args, string type)
        {           
            // Unknown command names fall through and do nothing. A malformed boolean parameter
            // throws FormatException, which Update returns to the client.
            switch (type)
            {
                case "verifyRepositoryAuthentication":  
                    {
                        String dbName = args.Parameters[1];
                        String serverName = args.Parameters[2];
                        String username = args.Parameters[3];
                        String password = args.Parameters[4];
                        String authType = args.Parameters[5];
                        Boolean overwrite = Convert.ToBoolean(args.Parameters[6]);

                        bool isNew = Convert.ToBoolean(args.Parameters[7]);

                        // Parameter 5 is the Windows-authentication flag. When it is true, empty
                        // user name and password strings are sent instead of the supplied ones.
                        bool isWinAuth = Convert.ToBoolean(authType);
                        if (isWinAuth)
                        {
                            Client.GetConfiguration().isRepositoryInfoValid(dbName, serverName, "", "", overwrite);
                        }
                        else
                        {
                            Client.GetConfiguration().isRepositoryInfoValid(dbName, serverName, username, password, overwrite);
                        }
                    }
                    break;
                case "verifyDBAuth": {
                        string oracleDSN = args.Parameters[1]; // database name
                        string oracleServer = args.Parameters[2]; // server name
                        string oracleUsername = args.Parameters[3]; // username
                        string oraclePassword = args.Parameters[4]; // password
                        string oracleODBCDriver = args.Parameters[5]; // oracle odbc driver to use
                        string oracleUserTablespace = args.Parameters[6]; // user tablespaces
                        string oracleTempTablespace = args.Parameters[7]; // temp tablespaces
                        bool isWinAuth = Convert.ToBoolean(args.Parameters[8]);
                        string newDbName = args.Parameters[9]; // new audit repository to be created
                        IRemotableConfig configService = (IRemotableConfig)Client.GetConfiguration();
                        // The database must be allowed before connection details are checked. A
                        // refusal becomes an AUDIT_DB_ALREADY_EXISTS message naming the new
                        // database, and Update returns it.
                        if (!configService.IsAuditDatabaseAllowed(oraclePassword, newDbName, oracleServer, oracleDSN,
                            oracleUsername, oracleODBCDriver, oracleUserTablespace, isWinAuth))
                        {
                            throw new Exception(string.Format((string)GetGlobalResourceObject("Strings", "AUDIT_DB_ALREADY_EXISTS"),
                                newDbName));
                        }

                        configService.VerifyConnectionInfo(oracleDSN, oracleServer, oracleUsername, oraclePassword, oracleODBCDriver,
                            oracleUserTablespace, oracleTempTablespace, isWinAuth);
                    }
                    break;
                case "verifyDBServerConnection":
                    {
                        string server = args.Parameters[1];
                        string dbType = args.Parameters[2];
                        string username = args.Parameters[3];
                        string password = args.Parameters[4];
                        string authentication = args.Parameters[5];
                        string odbcDsn = args.Parameters[6];
                        // The service call takes the DSN before the password, unlike the
                        // callback's parameter order.
                        Client.GetConfiguration().VerifyDatabaseServerConnectionInfo(server, dbType, username, odbcDsn, password, authentication);
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        protected static string Serialize(string s)
        {
            // Returns a quoted JSON string literal, so a"b becomes "a\"b" including the outer
            // quotes.
            return new JavaScriptSerializer().Serialize(s);
        }

        protected string LocalHelpUrl
        {
            // Repeats the ConfigPage help-folder check, because this control does not derive from
            // ConfigPage.
            get { return ConfigPage.GetLocalHelpUrl(Server); }
        }
    }
}
