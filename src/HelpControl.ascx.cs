/*
 * User control that writes a script tag into its literal for the help script, whose path is read
 * from the HELP_SCRIPT_PATH global resource. It also stores a help text (empty by default) and a
 * topic ID (1 by default) that the host sets.
 */
using System;
using System.Web.UI;

namespace WebAuditConfig
{
    public partial class HelpControl : UserControl
    {
        #region properties

        string m_helpText = "";

        int m_helpId = 1;

        public string HelpText
        {
            get { return this.m_helpText; }
            set { this.m_helpText = value; }
        }

        public int HelpTopicID
        {
            get { return this.m_helpId; }
            set { this.m_helpId = value; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        private string GetHelpPath()
        {
            return (string)GetGlobalResourceObject("Strings", "HELP_SCRIPT_PATH"); 
        }

        #region override
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // The tag is set after base.CreateChildControls, once the designer's ScriptPlaceHolder
            // literal is available to the control tree.
            ScriptPlaceHolder.Text = String.Format("<script language=javascript src=\"{0}\"></script>", GetHelpPath());
        }
        #endregion
    }
}
