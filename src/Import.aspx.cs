/*
 * Page hosting the audit data grid and the add-data dialog. On load it sets the page title and the
 * master page's header, help text, help topic and help link. The help link uses the local format
 * with LocalHelpUrl when UseLocalHelp is set, and the directory format otherwise; both point at
 * the date-ranges help target.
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
	public class Import : ConfigPage
	{
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected AuditDataDisplayGrid DataDisplayGrid;
		protected AddAuditDataDialog AddAuditDataDlg1;

		protected void Page_Load(object sender, EventArgs e)
		{
            // The browser title comes from TITLE_DATA_TAB, while the master header uses
            // ImportPageTitle.
            this.Title = (string)GetGlobalResourceObject("Strings", "TITLE_DATA_TAB");
            this.ConfigMaster.Header = (string)GetGlobalResourceObject("Strings", "ImportPageTitle");
            this.ConfigMaster.HelpText = (string)GetGlobalResourceObject("Strings", "HELP_TEXT_DATA");
            this.ConfigMaster.HelpTopicID = (int)Site1.DocumentationTopics.AuditDataTimeFrames;
			if (Client.GetConfiguration().UseLocalHelp)
			{
				this.ConfigMaster.HelpLink = string.Format(
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_LOCAL_FORMAT"),
					this.LocalHelpUrl,
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_DATE_RANGES")
				);

			}
			else
			{
				this.ConfigMaster.HelpLink = string.Format(
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_FORMAT"),
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_DIRECTORY"),
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_DATE_RANGES")
				);
			}
		}

	}
}
