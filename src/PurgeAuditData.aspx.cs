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
			DataTable sampleData = new DataTable();
			sampleData.Columns.Add("RepositoryName", typeof(string));
			sampleData.Columns.Add("AutomaticallyDelete", typeof(bool));
			sampleData.Columns.Add("RetentionTime", typeof(int));

            foreach (ConfigInfo info in Client.GetConfiguration().GetRepositories())
            {
                sampleData.Rows.Add(info.LfInfo.RepositoryName, info.AutomaticallyDelete, info.RetentionTime);
            }


			this.Grid1.DataSource = sampleData;
			this.Grid1.DataBind();
		}
	}
}
