/*
 * Code-behind for a dialog wrapping a DomainUserPicker with select and cancel buttons; on each
 * load it sets the picker's page size.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebAuditConfig
{
    public class DomainUserPickerDlg : System.Web.UI.UserControl
    {
        protected ComponentArt.Web.UI.Dialog Dialog1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected DomainUserPicker userPicker;
        protected System.Web.UI.HtmlControls.HtmlButton SelectButton2;
        protected System.Web.UI.HtmlControls.HtmlButton CancelButton2;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Goes through DomainUserPicker.PageSize to the inner grid, so the dialog lists nine
            // users or groups per page.
            this.userPicker.PageSize = 9;
        }
    }
}
