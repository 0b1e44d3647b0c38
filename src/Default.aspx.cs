/*
 * Entry page that only redirects: to RepositoryWizard.aspx when the configuration has neither
 * repositories nor data sources, and to Main.aspx otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AuditRemoting;
using ComponentArt.Web.UI;


namespace WebAuditConfig
{
	public class _Default : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Data sources are fetched only when there are no repositories, because &&
			// short-circuits.
			if (Client.GetConfiguration().GetRepositories().Length == 0 &&
				Client.GetConfiguration().GetDataSources().Length == 0)
				Response.Redirect("RepositoryWizard.aspx");
			else
				Response.Redirect("Main.aspx");
		}
	}
}
