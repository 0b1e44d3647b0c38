/*
 * Builds a table of audit repositories on every page load from the remoting client's
 * configuration. Each repository gets one visible row with its name and an add-data link, followed
 * directly by one hidden row per date range. Rows are appended to the mygrid container in
 * repository order. For each repository it also registers two client startup scripts: one sets up
 * the expander, and one fills in the capacity text next to the name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ComponentArt.Web.UI;
using AuditRemoting;

namespace WebAuditConfig
{
    public class AuditDataDisplayGrid : System.Web.UI.UserControl
    {
        protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl mygrid;
        protected DateRangePickerDialog DateRangePickerDlg1;

        /// <summary>
        /// Eight non-breaking-space entities that indent the text of each date range row under its
        /// repository.
        /// </summary>
        public string SPACER = "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the rows are rebuilt from the current
            // configuration each time.
            PopulateDataRanges();
        }

        /// <summary>
        /// Compares repository names exactly and case-sensitively and returns the first match.
        /// Returns null when no repository has that name.
        /// </summary>
        static ConfigInfo FindRepositoryFromConfigInfoArray(IConfig config, string Repository)
        {
            foreach (ConfigInfo info in config.GetRepositories())
            {
                if (info.LfInfo.RepositoryName == Repository) {
                    return info;
                }
            }
            return null;
        }

        private void PopulateDataRanges()
        {
            IConfig config = Client.GetConfiguration();

            ConfigInfo[] arrInfo = config.GetRepositories();

            // Counts the repositories handled so far. It picks the alternating row style and keeps
            // control IDs and script keys unique.
            int iRows = 0;

            // Used only to pass true to each expander script when there is exactly one repository;
            // otherwise false is passed.
            int repositoryCount = arrInfo.Length;
            foreach (ConfigInfo cInfo in arrInfo)
            {
                ObnevioInfo info = cInfo.LfInfo;

                DataRange[] arrRange = cInfo.GetDateRanges();

                // Create the static rows
                TableRow row = new TableRow();
                // The first repository (iRows 0) gets RowClass, the second AlternatingRowClass,
                // the third RowClass again.
                row.CssClass = iRows % 2 == 0 ? "RowClass" : "AlternatingRowClass";
                row.Attributes.Add("nowrap", "true");
                row.Style["height"] = "20px";
                row.Attributes.Add("id", HttpUtility.HtmlAttributeEncode(info.RepositoryName));

                TableCell firstCell = new TableCell();
                HtmlGenericControl divControl = new HtmlGenericControl("div");
                HtmlGenericControl spanPlus = new HtmlGenericControl("span");
                // The span's id is the repository name followed by "plus"; for example, "Sales"
                // gives "Salesplus".
                spanPlus.Attributes.Add("id", info.RepositoryName + "plus");

                divControl.Controls.Add(spanPlus);

                HtmlGenericControl spanControl = new HtmlGenericControl("span");
                spanControl.Attributes.Add("class", "DataSourceItem");
                spanControl.InnerText = info.RepositoryName;
                // Built from the row counter, so each repository's span gets a distinct server ID.
                // Its ClientID is later passed to UpdatePercentCapacity.
                spanControl.ID = "percentCapacity_" + iRows;
                divControl.Controls.Add(spanControl);

                firstCell.Controls.Add(divControl);
                row.Cells.Add(firstCell);

                // The visible row has four cells: name, empty, add-data link, empty.
                TableCell emptyCell1 = new TableCell();
                row.Controls.Add(emptyCell1);

                TableCell addDataCell = new TableCell();
                row.Controls.Add(addDataCell);

                // add anchor to allow add data
                HtmlGenericControl aNewData = new HtmlGenericControl("a");
                aNewData.Attributes["href"] = "#";
                aNewData.InnerText = (string)GetGlobalResourceObject("Strings", "ADD_DATA");
                // Passes the JS-encoded repository name to addDataButtonClick. Returning false
                // stops the browser from following the "#" href.
                aNewData.Attributes["onclick"] = String.Format(
                "addDataButtonClick('{0}'); return false;",
                ConfigPage.JSEncode(info.RepositoryName)
                );
                addDataCell.Controls.Add(aNewData);

                TableCell emptyCell3 = new TableCell();
                row.Controls.Add(emptyCell3);

                // add row
                this.mygrid.Controls.Add(row);

                // add a hidden row per date range, with a cell for its state
                foreach (DataRange range in arrRange)
                {
                    // Each range row carries its repository name and range Id as data attributes
                    // and starts hidden with display:none.
                    TableRow rangeRow = new TableRow();
                    rangeRow.Attributes.Add("data-repository", info.RepositoryName);
                    rangeRow.Attributes.Add("data-range", range.Id);
                    rangeRow.Style["display"] = "none";
                    rangeRow.Cells.Add(new TableCell());
                    // A BYAGE range shows the LAST and DAYS resource strings around its day count;
                    // with Days 30 that is "<LAST> 30 <DAYS>". Any other range shows its short
                    // start and end dates joined by " - ". Text is written unencoded, so SPACER's
                    // entities render as spaces.
                    rangeRow.Cells[0].Text = SPACER + (range.RangeType == RangeType.BYAGE
                        ? String.Format("{0} {1} {2}", (string)GetGlobalResourceObject("Strings", "LAST"), range.Days, (string)GetGlobalResourceObject("Strings", "DAYS"))
                        : range.DateStart.ToShortDateString() + " - " + range.DateEnd.ToShortDateString());
                    rangeRow.Cells.Add(new TableCell());
                    this.mygrid.Controls.Add(rangeRow);
                }

                // Incremented before the scripts are registered, so the first repository uses keys
                // "myScript01" and "capacityScript1". Keys must differ per repository because
                // ClientScript ignores a second startup script registered with the same type and
                // key.
                iRows += 1;

                Page.ClientScript.RegisterStartupScript(GetType(), "myScript0" + iRows,
                    "<script language=JavaScript>CreateDatabaseExpander(" + ((repositoryCount == 1) ?  "true": "false") + ",'" 
                    + ConfigPage.JSEncode(info.RepositoryName) + "')</script>");

                // By this point the row has been added to mygrid, so spanControl sits in the
                // page's control tree when its ClientID is read.
                Page.ClientScript.RegisterStartupScript(GetType(), "capacityScript" + iRows,
                    String.Format("<script language=JavaScript>UpdatePercentCapacity('{0}', '{1}')</script>",
                    ConfigPage.JSEncode(info.RepositoryName), spanControl.ClientID));
            }
        }
    }
}
