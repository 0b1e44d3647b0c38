using System;
using System.Web.UI;

namespace WebAuditConfig
{
    /// <summary>
    /// Shows the permissions of one repository, loaded by LoadGrid.
    /// </summary>
    public class PermissionsConfigCtrl : System.Web.UI.UserControl
    {
        protected ComponentArt.Web.UI.Grid PermissionsGrid;

        private string m_repoSource;

        /// <summary>
        /// Client ID of the list the repository is chosen from.
        /// </summary>
        public string RepoSource
        {
            get { return m_repoSource; }
            set { m_repoSource = value; }
        }

        public void LoadGrid(string repository)
        {
            PermissionsGrid.DataSource = AuditRemoting.Client.GetReportConfiguration().GetPermissions(repository);
            PermissionsGrid.DataBind();
            lString.alignGrid(PermissionsGrid);
        }
    }
}
