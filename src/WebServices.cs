/*
 * Script-callable web service for polling a repository's database capacity as display text.
 */
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;
using AuditRemoting;
using ComponentArt.Web.UI;

namespace WebAuditConfig
{
	[WebService(Namespace = "http://tempuri.org/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ScriptService]
	[System.ComponentModel.ToolboxItem(false)]
	public class WebServices : System.Web.Services.WebService
	{
		#region PollingData Web Methods

		[WebMethod]
		public string GetPercentCapacity(string reposName)
		{
			double result = 0;
			// When GetPercentUsed succeeds, its out value fills {0} of the DBMS_Capacity resource,
			// with a leading space. When it fails, the method returns null.
			if (AuditRemoting.Client.GetImportStatus().GetPercentUsed(reposName, out result))
			{
				return string.Format(" " +
					(string)HttpContext.GetGlobalResourceObject("Strings", "DBMS_Capacity"), result);
			}
			else
				return null;
		}
		#endregion
	}
}
