/*
 * Code-behind for the pages of an ASP.NET Web Forms audit configuration site, plus the About box
 * of the report site. The master page asks the audit server, through
 * AuditRemoting.Client.GetConfiguration, for its help setting, its repositories and their disk
 * use. It then warns about nearly full repositories and hides the run-report link when there are
 * none. The folder picker lists the web server's drives, reads a folder's subfolders only when its
 * node is expanded, and has each node call a client function named <ClientID>_Select with its
 * path. Setting SelectedPath walks the tree to select a folder, a script web service returns the
 * log files loaded for a date range, and static helpers localize text and swap left and right for
 * right-to-left cultures.
 */
namespace WebAuditConfig
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using ComponentArt.Web.UI;
    using System.Diagnostics;
    using System.IO;
    using System.Resources;
    using System.Reflection;
    using System.Web.Script.Serialization;

    /// <summary>
    /// Master page for content pages. They reach its header, error text, help and navigator through
    /// the wrapper properties below, and each load recomputes the repository warnings from the
    /// server.
    /// </summary>
    public class Site1 : System.Web.UI.MasterPage
    {
        protected System.Web.UI.WebControls.Literal ScriptPlaceHolder;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal RepositorySizeLiteral;
        protected System.Web.UI.WebControls.Literal RepositorySizeHelpButton;
        protected System.Web.UI.WebControls.Literal ErrorMsg;
        protected NavControl Nav1;
        protected System.Web.UI.WebControls.Literal AboutTxt;
        protected System.Web.UI.WebControls.HyperLink runReport;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.Literal HeaderControl;
        protected HelpControl HelpControl;
        protected System.Web.UI.WebControls.HyperLink HelpHyperLink;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected WebAuditReport.About AboutDlg;

        public enum DocumentationTopics
        {
            ConfigureRepositories,
            AuditDataTimeFrames
        }

        /// <summary>
        /// File version of the assembly that holds lString, read once when the class is first used;
        /// the About box formats it into its text.
        /// </summary>
        public static string Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(lString).Assembly.Location).FileVersion;

        protected void Page_Load(object sender, EventArgs e)
        {
            updateRepositoriesStatus();
            HelpHyperLink.Attributes.Add("alt", "Help");
            HelpHyperLink.Attributes.Add("target", "_blank"); 
            // Exposes the server's UseLocalHelp setting to page script as a global JavaScript
            // variable, written as the literal true or false.
            ScriptPlaceHolder.Text = string.Format("<script language='javascript' type='text/javascript'>var useLocalHelp = {0};</script>", AuditRemoting.Client.GetConfiguration().UseLocalHelp ? "true" : "false");
            try
            {
                Dictionary<string, double> list = AuditRemoting.Client.GetConfiguration().PercentUsedList();
                // Literal text is kept in view state, so both are cleared before the += below;
                // otherwise warnings from an earlier request would pile up on each postback.
                RepositorySizeLiteral.Text = string.Empty;
                RepositorySizeHelpButton.Text = string.Empty;
                foreach (var entry in list)
                {
                    // Only repositories at 90 percent or more are listed, one per line. An entry
                    // ("Main", 93.456) puts the HTML-encoded name and "93.46" into the
                    // DATABASE_USED pattern, while 89.99 adds nothing.
                    if (entry.Value >= 90)
                        RepositorySizeLiteral.Text += string.Format((string)GetGlobalResourceObject("Strings", "DATABASE_USED") + "<br/>", HttpUtility.HtmlEncode(entry.Key), entry.Value.ToString("0.00"));
                }
                // The text is non-empty only when some repository crossed the threshold, and only
                // then are the general warning and the help icon added.
                if (RepositorySizeLiteral.Text != string.Empty)
                {
                    RepositorySizeLiteral.Text += (string)GetGlobalResourceObject("Strings", "DATABASE_FULL_WARNING");

                    if (AuditRemoting.Client.GetConfiguration().UseLocalHelp)
                    {
                        // The icon links to the local help address with the database-usage topic
                        // as the URL fragment; the else branch builds the same link from the help
                        // address stored in the resources.
                        RepositorySizeHelpButton.Text = string.Format("<a href='{0}#{1}' target='_blank'><img border=0 src='images/help.png' /></a><br/>", ConfigPage.GetLocalHelpUrl(Server), (string)GetGlobalResourceObject("Strings", "HELP_LINK_DATABASE_USAGE"));
                    }
                    else
                    {
                        RepositorySizeHelpButton.Text = string.Format("<a href='{0}#{1}' target='_blank'><img border=0 src='images/help.png' /></a><br/>", (string)GetGlobalResourceObject("Strings", "HELP_LINK_DIRECTORY"), (string)GetGlobalResourceObject("Strings", "HELP_LINK_DATABASE_USAGE"));
                    }
                }
            }
            catch (Exception)
            {
                // an exception means we can't connect to the server. Don't do anything here. We'll just not show the message.
            }
        }

        /// <summary>
        /// This and the following properties are thin wrappers that let content pages read or set
        /// the master page's child controls directly.
        /// </summary>
        public string ErrorMessage
        {
            get { return ErrorMsg.Text; }
            set { ErrorMsg.Text = value; }
        }

        public bool HelpButtonVisible
        {
            set { HelpHyperLink.Visible = value; }
        }

        public string Header
        {
            get { return HeaderControl.Text; }
            set { HeaderControl.Text = value; }
        }

        public string HelpText
        {
            get { return HelpControl.HelpText; }
            set { HelpControl.HelpText = value; }
        }

        public int HelpTopicID
        {
            get { return HelpControl.HelpTopicID; }
            set { HelpControl.HelpTopicID = value; }
        }

        public string HelpLink
        {
            set { HelpHyperLink.NavigateUrl = value; }
        }

        public bool NavigatorVisible
        {
            get { return Nav1.Visible; }
            set { Nav1.Visible = value; }
        }

        public string WizardText
        {
            get { return "Wizard!"; }
            set { }
        }

        public bool WizardTextVisible
        {
            get { return true; }
            set { }
        }

        public void updateRepositoriesStatus()
        {
            AuditRemoting.IConfig configInterface = AuditRemoting.Client.GetConfiguration();
            // An empty repository list hides the run-report link with display:none while leaving
            // it in the markup; any other count clears the style, so the link shows with its
            // default display.
            runReport.Style.Add("display", configInterface.GetRepositories().Length == 0 ? "none" : "");
        }
        /// <summary>
        /// Hands out the link itself so content pages can change its target or text.
        /// </summary>
        public HyperLink RunReportControl()
        {
            return runReport;
        }
    }

    /// <summary>
    /// Folder picker for the web server's own file system, shown as a TreeView with one machine
    /// node and one child per drive; subfolders are read from disk only when a node is expanded.
    /// </summary>
    public class ServerFolderTree : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl MainDiv;
        protected System.Web.UI.WebControls.TreeView FolderTree;
        protected System.Web.UI.HtmlControls.HtmlInputText SelectedFolderInput;
        /// <summary>
        /// Hidden input that carries the name of a client function across postbacks; it is set
        /// through HideDropdownsFunctionName.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HideDropdownsFunction;

        public event EventHandler Select;
        public event EventHandler Cancel;

        /// <summary>
        /// The setter reapplies the selection at once, so the tree must already hold the machine
        /// node that InitializeTree adds, because LoadPath reads FolderTree.Nodes[0].
        /// </summary>
        public string SelectedPath
        {
            get { return SelectedFolderInput.Value; }
            set
            {
                SelectedFolderInput.Value = value;
                LoadSelectedPath();
            }
        }

        public string HideDropdownsFunctionName
        {
            get { return HideDropdownsFunction.Value; }
            set { HideDropdownsFunction.Value = value; }
        }

        public string ServerName
        {
            //dont want to use the namespace for machine name like computername.domain.com
            get { return System.Environment.MachineName; }
        }

        /// <summary>
        /// Builds the machine root node with one child node per logical drive.
        /// </summary>
        public void InitializeTree()
        {
            // Clearing first lets the tree be rebuilt on each request without duplicate drive
            // nodes.
            FolderTree.Nodes.Clear();
            string machineName = System.Environment.MachineName;
            //construct the root node for machine
            TreeNode rootNode = new TreeNode(machineName, ".");
            rootNode.SelectAction = TreeNodeSelectAction.Expand;
            rootNode.Expanded = true;
            FolderTree.Nodes.Add(rootNode);

            //add logical drive and the child nodes
            foreach (string driveName in System.Environment.GetLogicalDrives())
            {
                // GetLogicalDrives gives names such as "C:\"; dropping the backslash gives "C:",
                // the value LoadPath matches against the upper-cased first path segment.
                string formattedDriveName = driveName.Replace(@"\", "");
                // Clicking a drive calls the client function named after this control's ClientID
                // plus "_Select" and passes the drive name, e.g. Tree1_Select(this, 'C:').
                string onClickJSFunction = this.ClientID + "_Select(this, '" + formattedDriveName + "');";
                string completeText = String.Format("<a href=\"#\" onclick=\"{0}\" class=\"ServerTreeAnchor\">{1}</a>", onClickJSFunction, formattedDriveName);
                TreeNode childNode = new TreeNode(completeText, formattedDriveName);
                childNode.PopulateOnDemand = true;
                childNode.Expanded = false;
                childNode.SelectAction = TreeNodeSelectAction.Expand;
                // DriveInfo is built from the drive letter alone, e.g. "C", and GetTreeIconPath
                // picks the icon from its drive type.
                childNode.ImageUrl = GetTreeIconPath(new DriveInfo(formattedDriveName.Substring(0, 1)));
                childNode.NavigateUrl = "javascript:" + onClickJSFunction;
                rootNode.ChildNodes.Add(childNode);
            }
        }
        public void LoadSelectedPath()
        {
            //unselect selected node
            if (FolderTree.SelectedNode != null)
            {
                // LoadPath writes an id attribute into the selected node's anchor. Removing it
                // from the old node before a new selection keeps that id on one anchor only.
                FolderTree.SelectedNode.Text = FolderTree.SelectedNode.Text.Replace("id=\"" + FolderTree.ClientID + "_selectedNodeAnchor\" ", "");
                FolderTree.SelectedNode.Selected = false;
            }

            string path = SelectedFolderInput.Value;
            // An empty path leaves the tree with no selected node.
            if (SelectedFolderInput.Value.Length > 0)
                this.LoadPath(path);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a client callback the tree is left as it is. Every other request, postbacks
            // included, rebuilds it from the drives and reapplies the selected path.
            if (!Page.IsCallback)
            {
                InitializeTree();
                LoadSelectedPath();

            }
        }
        /// <summary>
        /// Add nodes for the specified path to the tree and mark the selected node.
        /// </summary>
        /// <param name="path"></param>
        protected void LoadPath(string path)
        {
            // "C:\Windows\System32" splits into "C:", "Windows" and "System32". A trailing
            // backslash, as in "C:\", adds an empty segment that matches no child, so no node ends
            // up selected.
            // A path from the root drive "/", such as "/tmp/logs", is walked as "/", "tmp", "logs".
            if (path.Length > 1 && path.StartsWith("/"))
                path = "/\\" + path.Replace('/', '\\').TrimStart('\\');
            string[] folderPaths = path.Split('\\');
            // Only the drive segment is upper-cased, so "c:\Windows" finds the "C:" node, while
            // later segments must match case exactly.
            string driveName = folderPaths[0].ToUpper();
            TreeNode driveNode = null;

            //find the drive node corresponding to the drive letter
            var rootNode = FolderTree.Nodes[0];
            foreach (TreeNode node in rootNode.ChildNodes)
            {
                // There is no break, so if values repeat, the last matching drive node wins.
                if (node.Value == driveName)
                    driveNode = node;
            }

            //if root letter itself doesnt exist
            string onClickJSFunction;
            if (driveNode == null)
            {
                // A drive not listed by GetLogicalDrives, e.g. "Z:", gets its own node so the walk
                // can still try it. Its click passes 'Z:\\' in script, which the browser reads as
                // "Z:\".
                onClickJSFunction = this.ClientID + "_Select(this, '" + JsStringArg(driveName) + "\\\\');";
                driveNode = new TreeNode("<a href=\"#\" onclick=\"" + HttpUtility.HtmlAttributeEncode(onClickJSFunction) + "\" class=\"ServerTreeAnchor\">" + HttpUtility.HtmlEncode(driveName) + "</a>", driveName);
                driveNode.PopulateOnDemand = true;
                driveNode.Expanded = false;
                driveNode.SelectAction = TreeNodeSelectAction.Expand;
                driveNode.NavigateUrl = "javascript:" + onClickJSFunction;
                rootNode.ChildNodes.Add(driveNode);
            }

            //load folder node
            TreeNode currentNode = driveNode;
            // Segment 0 is the drive, so the walk starts at 1; "C:\Windows\System32" ends on the
            // System32 node if every level is found.
            for (int i = 1; i < folderPaths.Length && currentNode != null; i++)
            {
                TreeNode nextNode = null;
                // Expanding a PopulateOnDemand node raises TreeNodePopulate, which fills
                // ChildNodes so the next path segment can be matched. If no child value equals the
                // segment (case-sensitive), currentNode becomes null, the walk stops, and nothing is
                // selected.
                currentNode.Expand();
                foreach (TreeNode node in currentNode.ChildNodes)
                {
                    if (node.Value == folderPaths[i])
                    {
                        nextNode = node;
                        break;
                    }
                }
                currentNode = nextNode;
            }
            if (currentNode != null)
            {
                // Substring(2) drops the root "." and one separator, e.g. "./C:/Windows" becomes
                // "C:/Windows", and the tree's separators become the file system's, "C:\Windows",
                // the form that LoadPath splits when the folder is posted back.
                onClickJSFunction = this.ClientID + "_Select(this, '" + JsStringArg(currentNode.ValuePath.Substring(2).Replace(FolderTree.PathSeparator, Path.DirectorySeparatorChar)) + "');";
                string value = currentNode.Value;
                currentNode.Text = "<a href=\"#\" id=\"" + FolderTree.ClientID + "_selectedNodeAnchor\" onclick=\"" + HttpUtility.HtmlAttributeEncode(onClickJSFunction) + "\" class=\"ServerTreeAnchor\">" + HttpUtility.HtmlEncode(value) + "</a>";
                // A folder with no subfolders is marked for population again, so a later expand
                // reads the disk once more.
                if (currentNode.ChildNodes.Count == 0)
                    currentNode.PopulateOnDemand = true;
                currentNode.Expanded = false;

                //mark the selected node
                currentNode.Select();
            }
        }
        /// <summary>
        /// lets take a foldernetTree for instance that we will have some 
        /// nodes save to the server. everytime that we expand a node we
        /// want to add to that node, all nodesbelow that node, and then expand
        /// it. by default the tree is set up to sho whether you have folders
        /// under a node or not. We will re-expand a node when its clicked but
        /// have the node expanded to what it already is
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FolderTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
        {
            // For "./C:/Windows", trimming the leading "." and then the separator leaves
            // "C:/Windows", which DirectoryInfo accepts with forward slashes on Windows.
            string path = e.Node.ValuePath;
            path = path.TrimStart(new char[] { '.' });
            path = path.TrimStart(new char[] { FolderTree.PathSeparator });
            // A root drive that is a separator itself, "/" here, would give "/\tmp", which reads as
            // a UNC path: only one separator is kept.
            path = path.Replace("/" + FolderTree.PathSeparator, "/");
            // A bare drive such as "C:" would mean the current directory on that drive, so a
            // backslash is added to read the drive root "C:\".
            if (path.EndsWith(":"))
                path += "\\";
            try
            {
                DirectoryInfo objDirectoryInfo = new DirectoryInfo(path);
                // Only direct subfolders are read. Each new child is itself populate-on-demand, so
                // deeper levels load one expand at a time.
                DirectoryInfo[] childDirectoryInfoArray = objDirectoryInfo.GetDirectories();

                foreach (DirectoryInfo childDirectoryInfo in childDirectoryInfoArray)
                {
                    string filePath = childDirectoryInfo.FullName;
                    string onClickJSFunction = this.ClientID + "_Select(this, '" + JsStringArg(filePath) + "');";
                    // The node value is the folder name alone, the segment LoadPath compares,
                    // while the click passes the escaped absolute FullName.
                    TreeNode childNode = new TreeNode("<a href=\"#\" onclick=\"" + HttpUtility.HtmlAttributeEncode(onClickJSFunction) + "\" class=\"ServerTreeAnchor\">" + HttpUtility.HtmlEncode(childDirectoryInfo.Name) + "</a>", childDirectoryInfo.Name);
                    childNode.PopulateOnDemand = true;
                    childNode.Expanded = false;
                    childNode.SelectAction = TreeNodeSelectAction.Expand;
                    // Repeats the escaping of JsStringArg inline for the navigate URL.
                    childNode.NavigateUrl = "javascript:" + this.ClientID + "_Select(this, '" + filePath.Replace(@"\", @"\\").Replace("'", "\\'") + "');";
                    e.Node.ChildNodes.Add(childNode);
                }
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                //the user tried to click on a drive that has no data in it for network
                //keep to disable any exceptions that might occur
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Escapes text for a single-quoted JavaScript string. Backslashes are doubled before
        /// quotes are escaped, because the reverse order would double the backslash added for each
        /// quote: "C:\Bob's" becomes "C:\\Bob\'s".
        /// </summary>
        private static string JsStringArg(string text)
        {
            return text.Replace(@"\", @"\\").Replace("'", "\\'");
        }
        /// <summary>
        /// The control itself, not the clicked button, is passed as sender, and nothing is raised
        /// when no handler is attached.
        /// </summary>
        protected void SelectButton_ServerClick(object sender, EventArgs e)
        {
            if (Select != null)
                Select(this, e);
        }
        protected void CancelButton_ServerClick(object sender, EventArgs e)
        {
            if (Cancel != null)
                Cancel(this, e);
        }
        /// <summary>
        /// Returns an empty string for null and for drive types with no icon here, such as Ram,
        /// NoRootDirectory or Unknown.
        /// </summary>
        protected string GetTreeIconPath(DriveInfo driveInfo)
        {
            string iconPath = "";
            if (driveInfo == null)
            {
                return iconPath;
            }

            switch (driveInfo.DriveType)
            {
                case DriveType.CDRom:
                    iconPath = "images/folderbrowser/cdrom.png";
                    break;
                case DriveType.Fixed:
                    iconPath = "images/folderbrowser/fixed.png";
                    break;
                case DriveType.Network:
                    iconPath = "images/folderbrowser/network.png";
                    break;
                case DriveType.Removable:
                    iconPath = "images/folderbrowser/removable.png";
                    break;
                default:
                    break;
            }
            return iconPath;
        }
    }

    /// <summary>
    /// Dialog control whose two buttons get localized captions and call OkClick and CancelClick on
    /// a client object named by the control's ClientID.
    /// </summary>
    public class RepoPickCtrl : System.Web.UI.UserControl
    {
        protected ComponentArt.Web.UI.Dialog CompArtLoginDialog;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.Literal Literal2;
        protected System.Web.UI.WebControls.Literal Literal3;
        protected System.Web.UI.WebControls.Literal Literal4;
        protected System.Web.UI.WebControls.Literal Literal5;
        protected System.Web.UI.WebControls.Literal Literal6;
        protected System.Web.UI.WebControls.Literal Literal7;
        protected System.Web.UI.WebControls.Literal Literal8;
        protected System.Web.UI.HtmlControls.HtmlInputButton LoginButton;
        protected System.Web.UI.HtmlControls.HtmlInputButton CancelButton;

        /// <summary>
        /// Held only in a field, so OnOkFunction is not kept between requests and must be set on
        /// each one.
        /// </summary>
        private string m_okFunction;

        public string OnOkFunction
        {
            get { return m_okFunction; }
            set { m_okFunction = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            LoginButton.Attributes["value"] = (string)GetGlobalResourceObject("Strings", "Add");
            LoginButton.Attributes["onclick"] = this.ClientID + ".OkClick();";
            CancelButton.Attributes["value"] = (string)GetGlobalResourceObject("Strings", "CANCEL");
            CancelButton.Attributes["onclick"] = this.ClientID + ".CancelClick();";
        }
    }

    /// <summary>
    /// One row returned by the date-range service: the date range and repository that were asked
    /// for, plus the loaded log file's details.
    /// </summary>
    public class EachItemInDateRange
    {
        public string ParentID;
        public string Repository;
        public AuditRemoting.LogFileInfo lfi;
    }

    /// <summary>
    /// ScriptService lets page script call this service and get JSON back, so each returned item is
    /// serialized from its public fields.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class ItemsInDateRange : System.Web.Services.WebService
    {
        /// <summary>
        /// Wraps each file that the import status reports for the repository and date range. On any
        /// failure the exception goes to ErrorPage.Log and the items gathered so far are returned,
        /// possibly an empty array.
        /// </summary>
        [WebMethod]
        public EachItemInDateRange[] GetItemsInDateRange(string dateRangeId, string Repository)
        {
            List<EachItemInDateRange> list = new List<EachItemInDateRange>();
            AuditRemoting.IImportStatus importStatus = AuditRemoting.Client.GetImportStatus();
            try
            {
                List<AuditRemoting.LogFileInfo> files = importStatus.GetLoadedFiles(Repository, dateRangeId);
                foreach (AuditRemoting.LogFileInfo lfi in files)
                {
                    EachItemInDateRange diritem = new EachItemInDateRange();
                    diritem.ParentID = dateRangeId;
                    diritem.Repository = Repository;
                    diritem.lfi = lfi;
                    list.Add(diritem);
                }
            }
            catch (Exception ex)
            {
                ErrorPage.Log(ex);
            }

            return list.ToArray();
        }
    }

    /// <summary>
    /// Localization and right-to-left layout helpers.
    /// </summary>
    public static class lString
    {
        /// <summary>
        /// Created once per application domain over the "Resources.Strings" resources of the
        /// App_GlobalResources assembly; GetString returns the value for the current UI culture.
        /// </summary>
        private static ResourceManager localizer = new ResourceManager("Resources.Strings", Assembly.Load("App_GlobalResources"));
        public static string localize(string key)
        {
            // Makes key lookup case-insensitive; it is set again on each call.
            localizer.IgnoreCase = true;
            return localizer.GetString(key);
        }
        /// <summary>
        /// Under right-to-left, left-aligned columns become right-aligned and right-aligned ones
        /// left, and other alignments stay. A second call on the same grid swaps them back, so call
        /// it once per grid.
        /// </summary>
        public static void alignGrid(ComponentArt.Web.UI.Grid grid)
        {
            foreach (ComponentArt.Web.UI.GridLevel level in grid.Levels)
            {
                foreach (ComponentArt.Web.UI.GridColumn column in level.Columns)
                {
                    if (column.Align == ComponentArt.Web.UI.TextAlign.Left)
                    {
                        column.Align = gridLeftAlign;
                    }
                    else if (column.Align == ComponentArt.Web.UI.TextAlign.Right)
                    {
                        column.Align = gridRightAlign;
                    }
                }
            }
        }
        public static string culture
        {
            get { return System.Globalization.CultureInfo.CurrentCulture.Name; }
        }
        /// <summary>
        /// The resource named "ltr" holds the direction word for the current UI culture, and isRTL
        /// compares it with "rtl" exactly. A missing resource gives null, which counts as
        /// left-to-right.
        /// </summary>
        public static string htmlDir
        {
            get { return localizer.GetString("ltr"); }
        }
        /// <summary>
        /// Swaps the side names: with right-to-left, htmlRight is "Left" and htmlLeft is "Right".
        /// </summary>
        public static string htmlRight
        {
            get { return isRTL ? "Left" : "Right"; }
        }
        public static string htmlLeft
        {
            get { return isRTL ? "Right" : "Left"; }
        }
        public static ComponentArt.Web.UI.TextAlign gridLeftAlign
        {
            get { return isRTL ?ComponentArt.Web.UI.TextAlign.Right :ComponentArt.Web.UI.TextAlign.Left; }
        }
        public static ComponentArt.Web.UI.TextAlign gridRightAlign
        {
            get { return isRTL ?ComponentArt.Web.UI.TextAlign.Left :ComponentArt.Web.UI.TextAlign.Right; }
        }
        /// <summary>
        /// HTML entity for the right-to-left or left-to-right mark that matches the page direction.
        /// </summary>
        public static string lrmOrRlm
        {
            get { return isRTL ? "&rlm;" : "&lrm;"; }
        }
        public static bool isRTL
        {
            get { return htmlDir == "rtl"; }
        }
    }
}

namespace WebAuditReport
{
    using System;

    /// <summary>
    /// About box: its OK button closes the dialog in the browser, and AboutHtml supplies the text
    /// with the version filled in.
    /// </summary>
    public class About : System.Web.UI.UserControl
    {
        protected ComponentArt.Web.UI.Dialog Dialog1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.HtmlControls.HtmlButton OkButton;

        public string DialogID
        {
            get { return Dialog1.ClientID; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The close call uses the dialog's ClientID, so it finds the dialog even when the
            // control sits inside a naming container.
            OkButton.Attributes["onclick"] = Dialog1.ClientID + ".close();";
        }

        protected string AboutHtml
        {
            // ABOUT_CONTENTS is a format pattern that receives Site1.Version. Windows line breaks
            // are then turned into <br /> tags so the resource's lines show in HTML.
            get { return string.Format(WebAuditConfig.App_GlobalResources.Strings.ABOUT_CONTENTS, WebAuditConfig.Site1.Version).Replace("\r\n", "<br />"); }
        }
    }
}
