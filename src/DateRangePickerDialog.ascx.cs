/*
 * Code-behind for a dialog around an edit date range picker with its own select and cancel
 * buttons. Its only method, Page_Load, is empty, so the control has no server-side logic.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebAuditConfig
{
    public class DateRangePickerDialog : System.Web.UI.UserControl
    {
        protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected ComponentArt.Web.UI.Dialog Dialog1;
        protected System.Web.UI.WebControls.Literal Literal1;
        /// <summary>
        /// The picker and buttons use names distinct from those in AddAuditDataDialog, so both
        /// dialogs can sit on the same page.
        /// </summary>
        protected DateRangePicker EditDateRangePicker;
        protected System.Web.UI.HtmlControls.HtmlButton SelectButton2;
        protected System.Web.UI.HtmlControls.HtmlButton CancelButton2;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
