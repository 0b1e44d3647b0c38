/*
 * Permissions page. On every load it fills the master page's title, header and help link and lists
 * each repository by name in a drop-down. It also wires a callback that loads the permissions
 * control's grid for a client-supplied parameter and renders that control as the whole callback
 * response.
 */
using System;
using System.Collections.Generic;
using ComponentArt.Web.UI;

using AuditRemoting;

namespace WebAuditConfig
{
    public partial class Permissions : ConfigPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Title = (string)GetGlobalResourceObject("Strings", "TITLE_CONFIGURE_SECURITY");
            ConfigMaster.Header = (string)GetGlobalResourceObject("Strings", "CONFIGURE_PERMISSIONS");
            ConfigMaster.HelpText = (string)GetGlobalResourceObject("Strings", "HELP_TEXT_PERMISSIONS");
            ConfigMaster.HelpTopicID = 5;
            // Local help fills the format with the folder URL from GetLocalHelpUrl; otherwise the
            // remote help directory resource is used. Both use the same permissions page resource.
            if (Client.GetConfiguration().UseLocalHelp)
                ConfigMaster.HelpLink = string.Format((string)GetGlobalResourceObject("Strings", "HELP_LINK_LOCAL_FORMAT"), LocalHelpUrl, (string)GetGlobalResourceObject("Strings", "HELP_LINK_PERMISSIONS"));
            else
                ConfigMaster.HelpLink = string.Format((string)GetGlobalResourceObject("Strings", "HELP_LINK_FORMAT"), (string)GetGlobalResourceObject("Strings", "HELP_LINK_DIRECTORY"), (string)GetGlobalResourceObject("Strings", "HELP_LINK_PERMISSIONS"));

            IReportConfig remoteConfig = AuditRemoting.Client.GetReportConfiguration();
            List<ConfigInfo> reportSettings = remoteConfig.GetAllRepositories();
            foreach (ConfigInfo config in reportSettings)
            {
                // Text and value are both the repository name, so the selected value is the name
                // itself.
                RepositoryList.Items.Add(new System.Web.UI.WebControls.ListItem(
                    config.LfInfo.RepositoryName, config.LfInfo.RepositoryName));
            }

            // One chained assignment: with zero repositories both buttons are disabled and
            // ErrorText is shown. With one or more, the buttons are enabled and the text is
            // hidden.
            ErrorText.Visible = !(AddBttn.Enabled = RemoveBttn.Enabled = 
                RepositoryList.Items.Count > 0);
                

            // The control receives the list's rendered client ID so its script can locate the
            // select element.
            permCtrl.RepoSource = RepositoryList.ClientID;
            PermissionsCallback.Callback += PermissionsCallback_Callback;
        }

        private void PermissionsCallback_Callback(object sender, ComponentArt.Web.UI.CallBackEventArgs eventArgs)
        {
            // The raw callback parameter goes to LoadGrid, and the freshly rendered control
            // becomes the callback output.
            permCtrl.LoadGrid(eventArgs.Parameter);
            permCtrl.RenderControl(eventArgs.Output);
        }
    }
}
