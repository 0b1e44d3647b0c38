/*
 * Code-behind for a dialog that holds a date range picker with select and cancel buttons; it
 * declares only the protected control fields and no methods, so it adds no server-side behavior of
 * its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace WebAuditConfig
{
    public class AddAuditDataDialog : System.Web.UI.UserControl
    {
        protected System.Web.UI.ScriptManagerProxy ScriptManagerProxy1;
        protected ComponentArt.Web.UI.Dialog Dialog1;
        protected System.Web.UI.WebControls.Literal Literal1;
        /// <summary>
        /// The picker's own type is declared elsewhere in this program; this control only holds the
        /// reference.
        /// </summary>
        protected DateRangePicker SampleDateRangePicker;
        protected System.Web.UI.HtmlControls.HtmlButton SelectButton;
        protected System.Web.UI.HtmlControls.HtmlButton CancelButton;
    }
}
