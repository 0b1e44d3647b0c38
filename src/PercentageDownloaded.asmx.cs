/*
 * Script-callable web service that reports how much of one log file in a repository's date range
 * has loaded. It finds the repository by exact name, scans that repository's loaded files for the
 * range, and returns the first file whose id matches, converted to an int. Otherwise it throws a
 * localized error.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.Script.Services;
using AuditRemoting;


namespace WebAuditConfig
{
	/// <summary>
	/// Reports how far a log file of an audit data range has been loaded.
	/// </summary>
	/// 
	[WebService(Namespace = "http://tempuri.org/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ScriptService]
	[ToolboxItem(false)]
	public class PercentageDownloaded : System.Web.Services.WebService
	{
		[WebMethod]
		public int GetDownloadedPercentage(string Repository, string LogFileID, string dataRangeID)
		{
			// An empty LogFileID skips the search and goes straight to the exception.
			if (LogFileID != "")
			{

				IConfig config = AuditRemoting.Client.GetConfiguration();

				IImportStatus impStatus = AuditRemoting.Client.GetImportStatus();
				ConfigInfo[] arrInfo = config.GetRepositories();
				foreach (ConfigInfo cInfo in arrInfo)
				{
					ObnevioInfo info = cInfo.LfInfo;
					if (info.RepositoryName != Repository)
						continue;

					foreach (LogFileInfo logInfo in impStatus.GetLoadedFiles(info.RepositoryName, dataRangeID))
					{
						if (logInfo.LogFileId == LogFileID)
						{
							// The first matching file wins.
							return Convert.ToInt32(logInfo.PercentLoaded);
						}
					}
				}
			}

			// Reached when the id is empty, or the repository or file is not found.
			throw new Exception(lString.localize("ERROR_DONT_EXIST_ANYMORE"));
		}
	}
}
