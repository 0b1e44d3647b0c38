/*
 * Fills the source grid with one row per configured repository, its server name left empty,
 * followed by one row per audit-log folder with its server.
 */
using System;
using System.Data;
using System.Web.UI;
using AuditRemoting;

namespace WebAuditConfig
{
    /// <summary>
    /// Lists the audit sources of the service: each repository and each audit-log folder.
    /// </summary>
    public class AuditSourceListCtrl : System.Web.UI.UserControl
    {
        protected ComponentArt.Web.UI.Grid SourceGrid;

        public int GridRowCount
        {
            get { return SourceGrid.Items.Count; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the table is rebuilt and rebound from
            // a fresh configuration each time.
            IConfig config = Client.GetConfiguration();
            DataTable dt = new DataTable();
            dt.Columns.Add("Source", typeof(string));
            dt.Columns.Add("ServerName", typeof(string));
            foreach (ConfigInfo info in config.GetRepositories())
                dt.Rows.Add(info.LfInfo.RepositoryName, "");
            foreach (DataSourceInfo folder in config.GetDataSources())
                dt.Rows.Add(folder.Path, folder.ServerName);

            SourceGrid.DataSource = dt;
            SourceGrid.DataBind();
            lString.alignGrid(SourceGrid);
        }
    }
}
