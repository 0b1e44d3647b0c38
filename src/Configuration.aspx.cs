/*
 * Page for configuring repositories. On load it fills the master page's title, header, help text,
 * help topic and help link from the global "Strings" resources. The help link uses a local-help
 * format with LocalHelpUrl when the configuration's UseLocalHelp flag is set, and a
 * directory-based format otherwise; both point at the repositories help target. When child
 * controls are created, it shows the master's wizard text only if the repository grid has no rows.
 */
using System;
using System.Configuration;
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
    public class Configuration : ConfigPage
	{
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected AuditSourceListCtrl RepositoryGrid;
		protected System.Web.UI.WebControls.Button BttnAddRepo;
		protected System.Web.UI.WebControls.Button BttnAddFolder;
		protected RepoPickCtrl RepoPickDlg;
		protected ServerFolderDialog FolderTreeDialog;

		protected void Page_Load(object sender, EventArgs e)
		{
			// specify strings for the configurationmaster page
            this.Title = (string)GetGlobalResourceObject("Strings", "ConfigPageTitle");
            this.ConfigMaster.Header = (string)GetGlobalResourceObject("Strings", "ConfigPageTitle");
            this.ConfigMaster.HelpText = (string)GetGlobalResourceObject("Strings", "HELP_TEXT_CONFIGURE");
            this.ConfigMaster.HelpTopicID = (int)Site1.DocumentationTopics.ConfigureRepositories;
            // Cleared here; whether it is shown is decided separately in CreateChildControls.
            this.ConfigMaster.WizardText = "";
			if (Client.GetConfiguration().UseLocalHelp)
			{
				this.ConfigMaster.HelpLink = string.Format(
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_LOCAL_FORMAT"),
					this.LocalHelpUrl,
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_REPOSITORIES")
				);

			}
			else
			{
				this.ConfigMaster.HelpLink = string.Format(
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_FORMAT"),
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_DIRECTORY"),
					(string)GetGlobalResourceObject("Strings", "HELP_LINK_REPOSITORIES")
				);
			}
		}

		protected override void CreateChildControls()
		{
			// Runs the base first so the declared child controls exist before
			// RepositoryGrid.GridRowCount is read.
			base.CreateChildControls();

			// show wizard text if there are no repositories
			this.ConfigMaster.WizardTextVisible = (this.RepositoryGrid.GridRowCount == 0);
		}
	}
}
