/*
 * On each load, the page fills its title, the master page header and the master help text from the
 * "Strings" global resources, then hides the master navigator and help button. The help text ends
 * with a help icon linking to the wizard relationship topic, and the link's base depends on the
 * configuration's UseLocalHelp flag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ComponentArt.Web.UI;
using System.Web.Services;

namespace WebAuditConfig
{
    // Basic framework page to host the Repository Wizard Interface
    // See RepositoryWizardUI.ascx.cs for data binding code.
    public partial class RepositoryWizard : ConfigPage
    {
        // Configure Repository Page Load
        // Dynamically sets the title at run time.
        // Generates help links.
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing resource key makes the cast yield null; a null title or header is assigned
            // as is.
            Title = (string)GetGlobalResourceObject("Strings", "TITLE_CONFIGURE_WIZARD");
            ConfigMaster.Header = (string)GetGlobalResourceObject("Strings", "REPOSITORY_WIZARD");
            if (AuditRemoting.Client.GetConfiguration().UseLocalHelp)
            {
                // HELP_LINK_LOCAL_FORMAT receives LocalHelpUrl as {0} and the topic name as {1}.
                // The resulting URL becomes the href of the help icon appended after the text. A
                // null format here makes string.Format throw.
                ConfigMaster.HelpText = (string)GetGlobalResourceObject("Strings", "HELP_TEXT_DATA_SOURCE_SELECTION") + string.Format(" <a href='{0}' target='_blank'><img border=0 src='images/help.png' /></a>",
                    string.Format((string)GetGlobalResourceObject("Strings", "HELP_LINK_LOCAL_FORMAT"), LocalHelpUrl, (string)GetGlobalResourceObject("Strings", "HELP_LINK_WIZARD_RELATIONSHIP")));
            }
            else
            {
                // The same link is built here, but its base comes from the HELP_LINK_DIRECTORY
                // resource instead of LocalHelpUrl.
                ConfigMaster.HelpText = (string)GetGlobalResourceObject("Strings", "HELP_TEXT_DATA_SOURCE_SELECTION") + string.Format(" <a href='{0}' target='_blank'><img border=0 src='images/help.png' /></a>",
                    string.Format((string)GetGlobalResourceObject("Strings", "HELP_LINK_FORMAT"), (string)GetGlobalResourceObject("Strings", "HELP_LINK_DIRECTORY"), (string)GetGlobalResourceObject("Strings", "HELP_LINK_WIZARD_RELATIONSHIP")));
            }
            // With the help button hidden, the icon inside HelpText is the page's help link.
            ConfigMaster.NavigatorVisible = false;
            ConfigMaster.HelpButtonVisible = false;
        }
    }
}
