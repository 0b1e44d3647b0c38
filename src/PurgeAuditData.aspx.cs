/*
 * Page that lists each repository with its automatic-delete flag and retention time in a
 * ComponentArt grid. It rebuilds a DataTable from the configuration on every load, postbacks
 * included.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ComponentArt.Web.UI;
using AuditRemoting;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Net.Sockets;

namespace WebAuditConfig
{
	public class Purge : System.Web.UI.Page
	{
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected ComponentArt.Web.UI.Grid Grid1;
		protected ComponentArt.Web.UI.ClientTemplate RetentionTemplate;
		protected ComponentArt.Web.UI.ClientTemplate EditTemplate;
		protected ComponentArt.Web.UI.ClientTemplate EditCommandTemplate;
		protected ComponentArt.Web.UI.GridServerTemplate RetentionTimeTemplate;

		protected void Page_Load(object sender, EventArgs e)
		{
			// populate the grid
			this.PopulateRepositories();
		}

		private void PopulateRepositories()
		{
			DataTable repositories = new DataTable();
			// The grid binds to the data by these column names.
			repositories.Columns.Add("RepositoryName", typeof(string));
			repositories.Columns.Add("AutomaticallyDelete", typeof(bool));
			repositories.Columns.Add("RetentionTime", typeof(int));

            foreach (ConfigInfo info in Client.GetConfiguration().GetRepositories())
            {
                // Values are added in column order: name, flag, retention time. Each must convert
                // to string, bool and int respectively.
                repositories.Rows.Add(info.LfInfo.RepositoryName, info.AutomaticallyDelete, info.RetentionTime);
            }


			this.Grid1.DataSource = repositories;
			this.Grid1.DataBind();
		}
	}
}
