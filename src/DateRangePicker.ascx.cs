using System;
using System.Web.UI;

namespace WebAuditConfig
{
    /// <summary>
    /// Picks a date range: either the last number of days, or from one date to another.
    /// </summary>
    public class DateRangePicker : System.Web.UI.UserControl
    {
    }
}
