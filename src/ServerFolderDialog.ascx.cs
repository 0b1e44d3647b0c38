/*
 * The dialog's client object id is exposed to the hosting code, and two strings the host can set
 * for client-side select and cancel handlers are stored. Loading does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using ComponentArt.Web.UI;

namespace WebAuditConfig
{
    public partial class ServerFolderDialog : System.Web.UI.UserControl
    {
        /// <summary>
        /// Both fields stay null until the host sets them.
        /// </summary>
        string m_clientOnCancel;
        string m_clientOnSelect;

        public string DialogClientObjectId
        {
            // Read on every access from Dialog1, nothing cached.
            get { return Dialog1.ClientObjectId; }
        }

        public string clientOnSelect
        {
            get { return m_clientOnSelect; } 
            set { m_clientOnSelect = value; }
        }

        public string clientOnCancel
        {
            get { return m_clientOnCancel; }
            set { m_clientOnCancel = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
