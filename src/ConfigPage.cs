/*
 * Base page for the configuration pages. It logs unhandled errors on postback and sends a failing
 * first request to the error page. It also exposes the master page as Site1 and supplies a
 * script-string encoder and the local help folder URL, which both pages and the wizard control
 * use.
 */
using System;
using System.Web;
using System.Text;

namespace WebAuditConfig
{
    /// <summary>
    /// Base page for the configuration web pages
    /// </summary>
    public class ConfigPage : System.Web.UI.Page
    {
        protected override void OnError(EventArgs e)
        {
            if (IsPostBack)
            {
                Exception lastError = Server.GetLastError();
                if (lastError != null)
                    WebAuditConfig.ErrorPage.Log(lastError);
                base.OnError(e);
            }
            else
            {
                // A failure on a first, non-postback request is not logged here; the request is
                // moved to ErrorPage.aspx instead.
                Server.Transfer("ErrorPage.aspx");
            }
        }

        protected Site1 ConfigMaster
        {
            get { return Master as Site1; }
        }

        public static string JSEncode(string s)
        {
            StringBuilder builder = new StringBuilder();
            foreach (char c in s)
            {
                builder.AppendFormat(@"\u{0:x4}", (int)c);
            }
            return builder.ToString();
        }

        public static string GetLocalHelpUrl(HttpServerUtility server)
        {
            string url = App_GlobalResources.Strings.HELP_LINK_LOCAL_DIRECTORY;
            string path = server.MapPath(url);
            // If the localized help folder does not exist on disk, the culture-invariant resource
            // value is returned instead.
            if (System.IO.Directory.Exists(path))
                return url;
            else
                return App_GlobalResources.Strings.ResourceManager.GetString("HELP_LINK_LOCAL_DIRECTORY", System.Globalization.CultureInfo.InvariantCulture);
        }

        protected string LocalHelpUrl
        {
            get { return GetLocalHelpUrl(Server); }
        }
    }
}
