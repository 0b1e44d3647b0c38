/*
 * User control for searching a directory domain for users and groups and picking one entry from a
 * ComponentArt grid. On the first request it fills the domain drop-down. On every load it wires
 * the grid's callback and builds the client templates for the icon column and the pager. The
 * client sends four callback parameters: search text, domain, include users and include groups.
 * The handler runs the search through the remoting client's active directory service, binds the
 * results to a DataTable and renders the grid as the callback response.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Security.AccessControl;
using System.Text;
using ComponentArt.Web.UI;
using AuditRemoting;

using System.DirectoryServices;



using DirectoryEntry = System.DirectoryServices.DirectoryEntry;

namespace WebAuditConfig
{
	public class DomainUserPicker
      : System.Web.UI.UserControl
	{
		/// <summary>
		/// Used as objectCategory and objectClass values when the LDAP filter strings are built.
		/// </summary>
		private const string user = "user";
		private const string group = "group";
		private const string computer = "computer";
		/// <summary>
		/// With anywhere, the search text gets a leading "*" as well as the trailing one;
		/// startsWith adds only the trailing "*".
		/// </summary>
		private enum SearchMode { anywhere, startsWith };

		protected System.Web.UI.HtmlControls.HtmlGenericControl LblSearch;
		protected System.Web.UI.WebControls.TextBox TextBoxSearch;
		protected System.Web.UI.WebControls.Button BttnSearch;
		protected System.Web.UI.WebControls.CheckBox cbIncludeUsers;
		protected System.Web.UI.WebControls.CheckBox cbIncludeGroups;
		protected System.Web.UI.HtmlControls.HtmlGenericControl LblSearchDomain;
		protected System.Web.UI.WebControls.DropDownList DDSearchDomain;
		protected ComponentArt.Web.UI.CallBack userGridCallback;
		protected ComponentArt.Web.UI.Grid userGrid;

		/// <summary>
		/// Icon page used by default; GetIconScript builds each row's image URL from it.
		/// </summary>
		private string m_iconPath = "TrusteeIcon.aspx";
		public string IconPath
		{
			get { return this.m_iconPath; }
			set { this.m_iconPath = value; }
		}

		/// <summary>
		/// Passes straight through to the inner grid; DomainUserPickerDlg sets it to 9.
		/// </summary>
		public int PageSize
		{
			get { return this.userGrid.PageSize; }
			set { this.userGrid.PageSize = value; }
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			lString.alignGrid(this.userGrid);
			// The domain list is bound only on the first request; on postbacks the drop-down keeps
			// its items from view state.
			if (Page.IsPostBack == false)
			{
				this.DDSearchDomain.DataSource = this.DomainsDataSource();
				this.DDSearchDomain.DataBind();
			}

			// Add call back event handler. 
			this.userGridCallback.Callback += new ComponentArt.Web.UI.CallBack.CallbackEventHandler(this.userGridCallback_Callback);

			// Replace client event handlers from CallBack control with client methods defined in this page.
			this.userGridCallback.ClientEvents.BeforeCallback = new ClientEvent(this.userGridCallback.ClientObjectId + "_" + "beforeCallback");

			this.userGridCallback.ClientEvents.CallbackComplete = new ComponentArt.Web.UI.ClientEvent(this.userGridCallback.ClientObjectId + "_" + "callbackComplete");

			// The template is a one-row table: an image cell sized 26 by 20 pixels, then a cell
			// showing the display name and the login name in parentheses. The "## ... ##" parts
			// are evaluated on the client for each data item.
			ClientTemplate iconTemplate = new ClientTemplate();
			iconTemplate.ID = "IconTemplate";

			StringBuilder sb = new StringBuilder();
			sb.AppendLine("<table cellspacing=\"0\" cellpadding=\"2\" border=\"0\">");
			sb.AppendLine("<tr>");

			sb.AppendLine(String.Format("<td style=\"width: 26px; height: 20px; padding-{0}: 0px; padding-{1}: 4px;\" align=\"center\">", lString.htmlLeft, lString.htmlRight));
			sb.AppendLine(String.Format("<img src=\" {0} \" alt=\"\" /></td>",
			  GetIconScript()));

			sb.AppendLine("<td>");

			sb.AppendLine("<div style=\"padding-top:4px;text-overflow:clip;overflow:hidden;width:100%;height:14px;\">");
			sb.AppendLine("## DataItem.GetMember('DisplayName').Value ## ");

			sb.Append("(" + lString.lrmOrRlm);
			sb.Append("## DataItem.GetMember('LoginName').Value ##");
			sb.Append(")" + lString.lrmOrRlm);
			sb.AppendLine("</div>");

			sb.AppendLine("</td>");

			// End row
			sb.AppendLine("</tr>");
			sb.AppendLine("</table>");

			iconTemplate.Text = sb.ToString();
			this.userGrid.ClientTemplates.Add(iconTemplate);

			this.AddPagerTemplate();
		}
		private void AddPagerTemplate()
		{
			//Create a Custom Client Template
			ClientTemplate pagerInfoCt = new ClientTemplate();
			//Give the Client Template an ID
			pagerInfoCt.ID = "PagerInfoTemplate";
			// PAGER_TEXT is a format taking {0} the one-based current page, {1} the page count and
			// {2} the record count. On the first of three pages, {0} shows 1 and {1} shows 3, both
			// in bold.
			pagerInfoCt.Text = string.Format(
				(string)GetGlobalResourceObject("Strings", "PAGER_TEXT"),
				"<b>## Parent.CurrentPageIndex + 1 ##</b>",
				"<b>## Parent.PageCount ##</b>",
				"## Parent.RecordCount ##"
			);
			this.userGrid.ClientTemplates.Add(pagerInfoCt);
			//Assign Client Template to PagerInfoClientTemplateID
			this.userGrid.PagerInfoClientTemplateId = pagerInfoCt.ID;
		}
		/// <summary>
		/// With the default IconPath the result is
		/// "TrusteeIcon.aspx?trusteeType=TRUSTEE_DOMAIN&amp;isUser=...&amp;isDisabled=...". Each
		/// row's isUser and isDisabled members are turned into 'true' or 'false' on the client.
		/// </summary>
		protected string GetIconScript()
		{
			return String.Format(
				"{0}?trusteeType={1}&isUser={2}&isDisabled={3}",
				IconPath,
				"TRUSTEE_DOMAIN",
				"## DataItem.GetMember('isUser').Value ? 'true': 'false' ##",
				"## DataItem.GetMember('isDisabled').Value ? 'true': 'false' ##"
				);
		}

		/// <summary>
		/// Does nothing unless exactly four parameters arrive. Convert.ToBoolean accepts only
		/// "true" or "false" (any case, surrounding spaces allowed) and throws FormatException on
		/// other text.
		/// </summary>
		private void userGridCallback_Callback(object sender, CallBackEventArgs e)
		{
			string searchString = null;
			string sDomain = null;
			string sSearchUsers = null;
			bool bSearchUsers = false;
			string sSearchGroups = null;
			bool bSearchGroups = false;

			if (e.Parameters.Length == 4)
			{
				searchString = e.Parameters[0];
				sDomain = e.Parameters[1];
				sSearchUsers = e.Parameters[2];
				bSearchUsers = Convert.ToBoolean(sSearchUsers);
				sSearchGroups = e.Parameters[3];
				bSearchGroups = Convert.ToBoolean(sSearchGroups);

				// Fill in the table			
				this.FillUsers(searchString, sDomain, bSearchUsers, bSearchGroups);
				// The callback response is the freshly bound grid's rendered HTML.
				this.userGrid.RenderControl(e.Output);
			}
		}

		private void FillUsers(
		   string searchString, 
		   string domainString,
		   bool searchUsers,
		   bool searchGroups
		)
		{
			// When neither users nor groups are requested, returns before anything is bound.
			if (false == searchUsers && false == searchGroups)
				return;

			DirectoryEntry de = new DirectoryEntry("LDAP://" + domainString);

			DirectorySearcher ds = new DirectorySearcher(de);
			
			SearchMode mode =SearchMode.anywhere;

			if (true == searchUsers && true == searchGroups)
			{
				ds.Filter = String.Format(
					"(&" +
						"(|" +
							"(objectCategory={0})" +
							"(objectClass={1})" +
						")" +
						"(|" +
						  "(anr={3}{2}{4})" +
						  "(cn={3}{2}{4})" +
						  "(displayName={3}{2}{4})" +
						  "(samaccountname={3}{2}{4})" +
						")" +
					")",
					user,
					group,
					searchString,
					(mode == SearchMode.anywhere) ? "*" : "",
					"*"
				);
			}
			else if (true == searchUsers || true == searchGroups)
			{
				string category = searchUsers ? user : group;
				ds.Filter = String.Format(
					"(&" +
						"(objectCategory={0})" +
						"(|" +
						  "(anr={2}{1}{3})" +
						  "(cn={2}{1}{3})" +
						  "(displayName={2}{1}{3})" +
						  "(samaccountname={2}{1}{3})" +
						")" +
					")",
					category,
					searchString,
					(mode == SearchMode.anywhere) ? "*" : "",
					"*"
				);
			}

			// The column names match the members the client templates read: DisplayName,
			// LoginName, isUser and isDisabled.
			DataTable dt = new DataTable();
			DataColumn colTrusteeID = new DataColumn("TrusteeID", typeof(String));
			DataColumn colKey = new DataColumn("key", typeof(String));
			DataColumn colPath = new DataColumn("Path", typeof(String));
			DataColumn colDN = new DataColumn("DN", typeof(String));
			DataColumn colDisplayName = new DataColumn("DisplayName", typeof(String));
			DataColumn colName = new DataColumn("Name", typeof(String));
			DataColumn colLoginName = new DataColumn("LoginName", typeof(String));
			DataColumn colIsUser = new DataColumn("isUser", typeof(bool));
			DataColumn colIsDisabled = new DataColumn("isDisabled", typeof(bool));

			dt.Columns.Add(colTrusteeID);
			dt.Columns.Add(colKey);
			dt.Columns.Add(colPath);
			dt.Columns.Add(colDN);
			dt.Columns.Add(colDisplayName);
			dt.Columns.Add(colName);
			dt.Columns.Add(colLoginName);
			dt.Columns.Add(colIsUser);
			dt.Columns.Add(colIsDisabled);

			// The search itself is delegated to the remoting active directory service, using the
			// same domain, flags and text.
			List<Dictionary<String, Object>> domainUsers =
				Client.GetActiveDirectory().SearchByString(
					domainString, searchUsers, searchGroups, searchString
				);

			foreach (Dictionary<String, Object> user in domainUsers)
			{
				DataRow row = dt.NewRow();
				// Each dictionary key fills the column of the same name. A key with no such column
				// makes the DataRow indexer throw ArgumentException, and each value must convert
				// to that column's type.
				foreach (KeyValuePair<String, Object> pair in user)
				{
					row[pair.Key] = pair.Value;
				}
				dt.Rows.Add(row);
			}

			// The grid is read-only and allows only a single selection.
			this.userGrid.AllowEditing = false;
			this.userGrid.AllowMultipleSelect = false;
			this.userGrid.DataSource = dt;
			this.userGrid.DataBind();

			// Selects the first result when there is one; an empty result leaves nothing selected.
			if (dt.Rows.Count > 0)
				this.userGrid.Select(this.userGrid.Items[0]);
		}

		/// <summary>
		/// Returns the domain names from the remoting active directory service, which become the
		/// drop-down items.
		/// </summary>
		private List<String> DomainsDataSource()
		{
			return Client.GetActiveDirectory().GetDomainList();
		}
	}
}
