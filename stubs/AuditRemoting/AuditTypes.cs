// Stand-in for the audit service's client library. In the product the audit service is a
// Windows service reached by .NET Remoting; this stand-in answers every call from the XML state
// file named by the environment variable AUDIT_SERVICE_STATE.
//
// This file holds the interfaces, the data classes and the enums that the callers use.

using System;
using System.Collections.Generic;

namespace AuditRemoting
{
    public enum LogFileInfoType
    {
        AUDIT_LOG_TYPE,
        MISSING_LOG_TYPE
    }

    public enum ImportStatus
    {
        NONE,
        INPROGRESS,
        STOPPED,
        COMPLETE
    }

    public enum RangeType
    {
        BYAGE,
        ABSOLUTE
    }

    // The order matters: the wizard's database type list is laid out MSSQL, ODBC, ANY.
    public enum DBMSType
    {
        TYPE_MSSQL,
        TYPE_ODBC,
        TYPE_ANY
    }

    public interface IConfig
    {
        bool UseLocalHelp { get; }
        ConfigInfo[] GetRepositories();
        DataSourceInfo[] GetDataSources();
        Dictionary<string, double> PercentUsedList();
        ConnectionInfo GetConnectionInfo();
        DBMSType DbmsType { get; }
        string ServiceLoggedInName();
        bool isRepositoryInfoValid(string dbName, string serverName, string username, string password, bool overwrite);
        void VerifyDatabaseServerConnectionInfo(string server, string dbType, string username, string odbcDsn, string password, string authentication);
    }

    public interface IRemotableConfig
    {
        void VerifyConnectionInfo(string dsn, string server, string username, string password, string odbcDriver, string userTablespace, string tempTablespace, bool isWinAuth);
        bool IsAuditDatabaseAllowed(string password, string newDbName, string server, string dsn, string username, string odbcDriver, string userTablespace, bool isWinAuth);
    }

    public interface IImportStatus
    {
        List<LogFileInfo> GetLoadedFiles(string repository, string dateRangeId);
        bool GetPercentUsed(string repository, out double percent);
    }

    public interface IReportConfig
    {
        List<ConfigInfo> GetAllRepositories();
        List<TrusteePermission> GetPermissions(string repository);
    }

    public interface IActiveDirectory
    {
        List<string> GetDomainList();
        List<Dictionary<string, object>> SearchByString(string domain, bool users, bool groups, string text);
    }

    [Serializable]
    public class ObnevioInfo
    {
        private string m_repositoryName;

        public ObnevioInfo(string repositoryName)
        {
            m_repositoryName = repositoryName;
        }

        public string RepositoryName
        {
            get { return m_repositoryName; }
        }
    }

    /// <summary>
    /// One configured repository, as it was in the state file when the list was asked for.
    /// </summary>
    [Serializable]
    public class ConfigInfo
    {
        private ObnevioInfo m_lfInfo;
        private DataRange[] m_dateRanges;
        private bool m_automaticallyDelete;
        private int m_retentionTime;

        public ConfigInfo(ObnevioInfo lfInfo, DataRange[] dateRanges, bool automaticallyDelete, int retentionTime)
        {
            m_lfInfo = lfInfo;
            m_dateRanges = dateRanges ?? new DataRange[0];
            m_automaticallyDelete = automaticallyDelete;
            m_retentionTime = retentionTime;
        }

        public ObnevioInfo LfInfo
        {
            get { return m_lfInfo; }
        }

        public bool AutomaticallyDelete
        {
            get { return m_automaticallyDelete; }
        }

        // Retention time in days.
        public int RetentionTime
        {
            get { return m_retentionTime; }
        }

        // A copy is handed out so a caller cannot change the list held here.
        public DataRange[] GetDateRanges()
        {
            return (DataRange[])m_dateRanges.Clone();
        }
    }

    /// <summary>
    /// A BYAGE range covers the last Days days. An ABSOLUTE range runs from DateStart to DateEnd.
    /// </summary>
    [Serializable]
    public class DataRange
    {
        private string m_id;
        private RangeType m_rangeType;
        private int m_days;
        private DateTime m_dateStart;
        private DateTime m_dateEnd;

        public DataRange(string id, RangeType rangeType, int days, DateTime dateStart, DateTime dateEnd)
        {
            m_id = id;
            m_rangeType = rangeType;
            m_days = days;
            m_dateStart = dateStart;
            m_dateEnd = dateEnd;
        }

        public string Id
        {
            get { return m_id; }
        }

        public RangeType RangeType
        {
            get { return m_rangeType; }
        }

        public int Days
        {
            get { return m_days; }
        }

        public DateTime DateStart
        {
            get { return m_dateStart; }
        }

        public DateTime DateEnd
        {
            get { return m_dateEnd; }
        }
    }

    /// <summary>
    /// An audit-log folder the service reads from.
    /// </summary>
    [Serializable]
    public class DataSourceInfo
    {
        private string m_serverName;
        private string m_path;

        public DataSourceInfo(string serverName, string path)
        {
            m_serverName = serverName;
            m_path = path;
        }

        public string ServerName
        {
            get { return m_serverName; }
        }

        public string Path
        {
            get { return m_path; }
        }
    }

    /// <summary>
    /// The stored audit-database connection. The fields are lower-case and public because the
    /// callers read them that way. authType is the text "True" for Windows authentication and
    /// "False" for a SQL login.
    /// </summary>
    [Serializable]
    public class ConnectionInfo
    {
        public string server;
        public string authType;
        public DBMSType dbType;
        public string oracleODBCDriver;
    }

    /// <summary>
    /// The fields are public because the callers send this class to the browser through
    /// JavaScriptSerializer. PercentLoaded is -1 where the service has no figure.
    /// </summary>
    [Serializable]
    public class LogFileInfo
    {
        public string LogFileId;
        public int PercentLoaded;
        public LogFileInfoType LogType;
    }

    /// <summary>
    /// One permission entry of a repository. TrusteeType is "TRUSTEE_DOMAIN" for a domain account
    /// and "TRUSTEE_LF" for an account of the repository itself.
    /// </summary>
    [Serializable]
    public class TrusteePermission
    {
        private string m_trustee;
        private string m_domain;
        private bool m_isUser;
        private bool m_isDisabled;
        private bool m_allow;
        private bool m_deny;
        private string m_trusteeType;

        public TrusteePermission(string trustee, string domain, bool isUser, bool isDisabled, bool allow, bool deny, string trusteeType)
        {
            m_trustee = trustee;
            m_domain = domain;
            m_isUser = isUser;
            m_isDisabled = isDisabled;
            m_allow = allow;
            m_deny = deny;
            m_trusteeType = trusteeType;
        }

        public string Trustee
        {
            get { return m_trustee; }
        }

        public string Domain
        {
            get { return m_domain; }
        }

        public bool isUser
        {
            get { return m_isUser; }
        }

        public bool isDisabled
        {
            get { return m_isDisabled; }
        }

        public bool Allow
        {
            get { return m_allow; }
        }

        public bool Deny
        {
            get { return m_deny; }
        }

        public string TrusteeType
        {
            get { return m_trusteeType; }
        }
    }
}
