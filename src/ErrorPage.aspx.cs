/*
 * Error page that shows and logs the server's last error. Page_Load reads Server.GetLastError and
 * hands any exception to ReportError, which sets the HTML-encoded message and calls Log. When
 * there is no error, it shows a resource message instead. The static Log walks the inner-exception
 * chain, writes the text to the console and adds an error entry to the Windows event log.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebAuditConfig
{
	public class ErrorPage : System.Web.UI.Page
	{
		/// <summary>
		/// Used as the event log source name for every entry Log writes.
		/// </summary>
		private const string EV_APP_NAME = "Obnevio Audit Trail Configuration";

		protected System.Web.UI.WebControls.Literal ErrorMsg;

		#region EventHandler

		protected void Page_Load(object sender, EventArgs e)
		{
			// specify title
			this.Page.Title = (string)GetGlobalResourceObject("Strings", "ERROR_PAGE_TITLE");

			// Null when no unhandled exception is pending for this request.
			System.Exception exception = Server.GetLastError();

			if (exception != null)
			{
				this.ReportError(exception);
			}
			else
			{
				this.ErrorMessage = (string)GetGlobalResourceObject("Strings", "GET_LAST_ERROR_NULL");
			}
		}

		#endregion

		#region Private Methods

		private void ReportError(System.Exception e)
		{
			// For a RemotingException, the exception's message is inserted as {0} into the
			// SERVICE_NOT_RUNNING text; any other exception shows its own message.
			System.Runtime.Remoting.RemotingException ex = e as System.Runtime.Remoting.RemotingException;
			if (ex != null)
			{
				this.ErrorMessage = string.Format(
					(string)GetGlobalResourceObject("Strings", "SERVICE_NOT_RUNNING"),
					e.Message);
			}
			else
			{
				this.ErrorMessage = e.Message;
			}

			WebAuditConfig.ErrorPage.Log(e);
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Write-only property: setting it stores the HTML-encoded text and makes the literal
		/// visible.
		/// </summary>
		private string ErrorMessage
		{
			set {
				ErrorMsg.Text = Server.HtmlEncode(value);
				ErrorMsg.Visible = true;
			}
		}


		#endregion

		#region Static Members

		public static void Log(System.Exception e)
		{
			System.Text.StringBuilder message = new System.Text.StringBuilder("");
			bool first = true;

			// An exception with one inner exception gives two "message stacktrace" lines, with a
			// localized general-error line between them.
			for (System.Exception ex = e; ex != null; ex = ex.InnerException)
			{
				if (!first)
				{
					message.AppendFormat("{0}:\r\n", lString.localize("ERROR_GENERAL_MSG"));
				}
				first = false;
				message.AppendFormat("{0} {1}\r\n", ex.Message, ex.StackTrace);
			}

			string msg = message.ToString();
			System.Console.WriteLine(msg);

			try
			{
				// Any failure to write the event entry is caught. It then only trips an assertion,
				// and Debug.Assert runs only in DEBUG builds.
				System.Diagnostics.EventLog.WriteEntry(EV_APP_NAME, msg,
					System.Diagnostics.EventLogEntryType.Error);
			}
			catch (System.Exception)
			{
				// Unable to log
				System.Diagnostics.Debug.Assert(false);
			}
		}

		#endregion

	}
}
