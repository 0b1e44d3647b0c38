/*
 * Script-callable web service that folds the load state of every item in a repository's date range
 * into one ImportStatus and a flag for missing logs. Each item may move the running state, so the
 * result depends on the mix of items rather than on any single one.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using AuditRemoting;
using System.Data.OleDb;
using System.Web.Script.Services;

namespace WebAuditConfig
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [ScriptService]
    [GenerateScriptType(typeof(ImportStatus))]
    public class DataRangeDownloadState : System.Web.Services.WebService
    {
        public class Status
        {
            public ImportStatus State;
            public bool HasGaps;
        }

        [WebMethod]
        public Status GetDataRangeDownloadState(string Repository, string dateRangeId)
        {
            ItemsInDateRange dr = new ItemsInDateRange();
            EachItemInDateRange[] items = dr.GetItemsInDateRange(dateRangeId, Repository);

            DataRangeDownloadState.Status status = new DataRangeDownloadState.Status();
            status.State = ImportStatus.NONE;
            status.HasGaps = false;

            foreach (EachItemInDateRange item in items)
            {
                // An item loaded strictly between 0 and 100 percent sets INPROGRESS, and no later
                // branch changes INPROGRESS. Missing-log items only set HasGaps, and items at -1
                // are skipped.
                if (item.lfi.PercentLoaded > 0 && item.lfi.PercentLoaded < 100)
                    status.State = ImportStatus.INPROGRESS;
                else if (item.lfi.LogType == LogFileInfoType.MISSING_LOG_TYPE)
                    status.HasGaps = true;
                else if (item.lfi.PercentLoaded != -1)
                    if (item.lfi.PercentLoaded == 0)
                    {
                        // A mix of unloaded and loaded items ends as INPROGRESS. For example,
                        // items at 100 then 0 go NONE→COMPLETE→INPROGRESS, while only zeros end as
                        // STOPPED.
                        if (status.State == ImportStatus.COMPLETE)
                            status.State = ImportStatus.INPROGRESS;
                        else if (status.State == ImportStatus.NONE)
                            status.State = ImportStatus.STOPPED;
                    }
                    else
                    {
                        // Any other value, such as 100, counts as loaded: STOPPED becomes
                        // INPROGRESS and NONE becomes COMPLETE.
                        if (status.State == ImportStatus.STOPPED)
                            status.State = ImportStatus.INPROGRESS;
                        else if (status.State == ImportStatus.NONE)
                            status.State = ImportStatus.COMPLETE;
                    }
            }
            // An empty item list returns NONE with HasGaps false.
            return status;
        }

    }
}
