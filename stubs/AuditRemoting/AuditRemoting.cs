// Stand-in for the audit service's client library. In the product the audit service is a
// Windows service reached by .NET Remoting; this stand-in answers every call from the XML state
// file named by the environment variable AUDIT_SERVICE_STATE.
//
// The file is read again on every call, so a change to it shows on the next request. A missing
// variable or a missing file is treated as a service that cannot be reached.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Xml.Linq;

namespace AuditRemoting
{
    /// <summary>
    /// Entry point the callers use to get the service objects. The objects hold no state of their
    /// own; each member call reads the state file.
    /// </summary>
    public static class Client
    {
        // The returned object also implements IRemotableConfig, which the wizard casts to.
        public static IConfig GetConfiguration()
        {
            return new ConfigService();
        }

        public static IImportStatus GetImportStatus()
        {
            return new ImportStatusService();
        }

        public static IReportConfig GetReportConfiguration()
        {
            return new ReportConfigService();
        }

        public static IActiveDirectory GetActiveDirectory()
        {
            return new ActiveDirectoryService();
        }
    }

    /// <summary>
    /// Reads the state file and the attributes in it. Missing attributes give false, 0 or "".
    /// </summary>
    internal static class ServiceState
    {
        public const string StateVariable = "AUDIT_SERVICE_STATE";

        public static XElement Load()
        {
            string path = Environment.GetEnvironmentVariable(StateVariable);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                throw new RemotingException(string.Format(
                    "The audit service could not be reached: its state file '{0}' was not found.", path));
            }
            return XDocument.Load(path).Root;
        }

        public static string Text(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? "" : attribute.Value;
        }

        // "true", "True" and "1" are true; anything else, or no attribute, is false.
        public static bool Flag(XElement element, string name)
        {
            string value = Text(element, name).Trim();
            if (value == "1")
                return true;
            bool result;
            return bool.TryParse(value, out result) && result;
        }

        public static int Number(XElement element, string name)
        {
            int result;
            if (int.TryParse(Text(element, name).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            return 0;
        }

        public static bool TryDecimal(XElement element, string name, out double result)
        {
            return double.TryParse(Text(element, name).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
        }

        public static DateTime Date(XElement element, string name)
        {
            DateTime result;
            if (DateTime.TryParse(Text(element, name).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;
            return DateTime.MinValue;
        }

        public static T Choice<T>(XElement element, string name, T fallback) where T : struct
        {
            T result;
            if (Enum.TryParse(Text(element, name).Trim(), true, out result) && Enum.IsDefined(typeof(T), result))
                return result;
            return fallback;
        }

        public static bool SameName(string left, string right)
        {
            return string.Equals(left ?? "", right ?? "", StringComparison.OrdinalIgnoreCase);
        }

        // The first child element of the given kind whose attribute matches, ignoring case.
        public static XElement Find(XElement parent, string elementName, string attributeName, string value)
        {
            return parent.Elements(elementName).FirstOrDefault(e => SameName(Text(e, attributeName), value));
        }

        public static XElement FindRepository(XElement root, string repository)
        {
            return Find(root, "repository", "name", repository);
        }

        public static List<ConfigInfo> Repositories(XElement root)
        {
            List<ConfigInfo> list = new List<ConfigInfo>();
            foreach (XElement repository in root.Elements("repository"))
            {
                List<DataRange> ranges = new List<DataRange>();
                foreach (XElement range in repository.Elements("dateRange"))
                {
                    ranges.Add(new DataRange(
                        Text(range, "id"),
                        Choice(range, "type", RangeType.BYAGE),
                        Number(range, "days"),
                        Date(range, "start"),
                        Date(range, "end")));
                }
                list.Add(new ConfigInfo(
                    new ObnevioInfo(Text(repository, "name")),
                    ranges.ToArray(),
                    Flag(repository, "autoDelete"),
                    Number(repository, "retentionDays")));
            }
            return list;
        }

        // A login matches on its name, ignoring case, and on its password exactly.
        public static bool HasLogin(XElement parent, string elementName, string username, string password)
        {
            return parent.Elements(elementName).Any(e =>
                SameName(Text(e, "name"), username) && Text(e, "password") == (password ?? ""));
        }
    }

    internal sealed class ConfigService : IConfig, IRemotableConfig
    {
        public bool UseLocalHelp
        {
            get { return ServiceState.Flag(ServiceState.Load(), "useLocalHelp"); }
        }

        public DBMSType DbmsType
        {
            get
            {
                XElement connection = ServiceState.Load().Element("connection");
                if (connection == null)
                    return DBMSType.TYPE_MSSQL;
                return ServiceState.Choice(connection, "dbType", DBMSType.TYPE_MSSQL);
            }
        }

        public ConfigInfo[] GetRepositories()
        {
            return ServiceState.Repositories(ServiceState.Load()).ToArray();
        }

        public DataSourceInfo[] GetDataSources()
        {
            List<DataSourceInfo> list = new List<DataSourceInfo>();
            foreach (XElement source in ServiceState.Load().Elements("dataSource"))
            {
                list.Add(new DataSourceInfo(ServiceState.Text(source, "server"), ServiceState.Text(source, "path")));
            }
            return list.ToArray();
        }

        // Only repositories that report a figure are listed.
        public Dictionary<string, double> PercentUsedList()
        {
            Dictionary<string, double> list = new Dictionary<string, double>();
            foreach (XElement repository in ServiceState.Load().Elements("repository"))
            {
                double percent;
                if (ServiceState.TryDecimal(repository, "percentUsed", out percent))
                    list[ServiceState.Text(repository, "name")] = percent;
            }
            return list;
        }

        public ConnectionInfo GetConnectionInfo()
        {
            XElement connection = ServiceState.Load().Element("connection");
            if (connection == null)
                return null;

            ConnectionInfo info = new ConnectionInfo();
            info.server = ServiceState.Text(connection, "server");
            info.authType = ServiceState.Text(connection, "authType");
            info.dbType = ServiceState.Choice(connection, "dbType", DBMSType.TYPE_MSSQL);
            info.oracleODBCDriver = ServiceState.Text(connection, "oracleODBCDriver");
            return info;
        }

        // The service runs as the account of this process.
        public string ServiceLoggedInName()
        {
            ServiceState.Load();
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>
        /// Empty credentials stand for the service's Windows account and are accepted. Each
        /// refusal throws with a message that says what failed.
        /// </summary>
        public bool isRepositoryInfoValid(string dbName, string serverName, string username, string password, bool overwrite)
        {
            XElement root = ServiceState.Load();

            XElement server = ServiceState.Find(root, "repositoryServer", "name", serverName);
            if (server == null)
                throw new Exception(string.Format("Repository server '{0}' was not found.", serverName));

            XElement repository = ServiceState.Find(server, "repository", "name", dbName);
            if (repository == null)
                throw new Exception(string.Format("Repository '{0}' was not found on server '{1}'.", dbName, serverName));

            bool windowsAccount = string.IsNullOrEmpty(username) && string.IsNullOrEmpty(password);
            if (!windowsAccount && !ServiceState.HasLogin(repository, "user", username, password))
                throw new Exception(string.Format("The user name or password is not valid for repository '{0}'.", dbName));

            if (!overwrite && ServiceState.FindRepository(root, dbName) != null)
                throw new Exception(string.Format("Repository '{0}' is already configured.", dbName));

            return true;
        }

        /// <summary>
        /// dbType is the name of a DBMSType value. An ODBC server may also be found by its DSN.
        /// authentication "True" means Windows authentication, which is accepted.
        /// </summary>
        public void VerifyDatabaseServerConnectionInfo(string server, string dbType, string username, string odbcDsn, string password, string authentication)
        {
            XElement root = ServiceState.Load();

            DBMSType type = (DBMSType)Enum.Parse(typeof(DBMSType), dbType);

            XElement databaseServer = root.Elements("databaseServer").FirstOrDefault(e =>
                ServiceState.Choice(e, "type", DBMSType.TYPE_MSSQL) == type &&
                (ServiceState.SameName(ServiceState.Text(e, "name"), server) ||
                 (type == DBMSType.TYPE_ODBC && !string.IsNullOrEmpty(odbcDsn) &&
                  ServiceState.SameName(ServiceState.Text(e, "dsn"), odbcDsn))));
            if (databaseServer == null)
                throw new Exception(string.Format("Database server '{0}' of type {1} was not found.", server, type));

            if (!Convert.ToBoolean(authentication) && !ServiceState.HasLogin(databaseServer, "login", username, password))
                throw new Exception(string.Format("Login failed for user '{0}' on database server '{1}'.", username, ServiceState.Text(databaseServer, "name")));
        }

        /// <summary>
        /// The Oracle path: the server is found by its DSN. Windows authentication is accepted.
        /// </summary>
        public void VerifyConnectionInfo(string dsn, string server, string username, string password, string odbcDriver, string userTablespace, string tempTablespace, bool isWinAuth)
        {
            XElement root = ServiceState.Load();

            XElement databaseServer = string.IsNullOrEmpty(dsn) ? null : ServiceState.Find(root, "databaseServer", "dsn", dsn);
            if (databaseServer == null)
                throw new Exception(string.Format("Data source '{0}' was not found.", dsn));

            if (!isWinAuth && !ServiceState.HasLogin(databaseServer, "login", username, password))
                throw new Exception(string.Format("Login failed for user '{0}' on data source '{1}'.", username, dsn));
        }

        /// <summary>
        /// The new audit database is refused only when the server already holds one of that
        /// name. A server that is not known gives true.
        /// </summary>
        public bool IsAuditDatabaseAllowed(string password, string newDbName, string server, string dsn, string username, string odbcDriver, string userTablespace, bool isWinAuth)
        {
            XElement root = ServiceState.Load();

            XElement databaseServer = string.IsNullOrEmpty(dsn)
                ? ServiceState.Find(root, "databaseServer", "name", server)
                : ServiceState.Find(root, "databaseServer", "dsn", dsn);
            if (databaseServer == null)
                return true;

            return ServiceState.Find(databaseServer, "database", "name", newDbName) == null;
        }
    }

    internal sealed class ImportStatusService : IImportStatus
    {
        public List<LogFileInfo> GetLoadedFiles(string repository, string dateRangeId)
        {
            XElement root = ServiceState.Load();

            XElement repositoryElement = ServiceState.FindRepository(root, repository);
            if (repositoryElement == null)
                throw new Exception(string.Format("Repository '{0}' was not found.", repository));

            XElement range = repositoryElement.Elements("dateRange").FirstOrDefault(e => ServiceState.Text(e, "id") == (dateRangeId ?? ""));
            if (range == null)
                throw new Exception(string.Format("Date range '{0}' was not found in repository '{1}'.", dateRangeId, repository));

            List<LogFileInfo> files = new List<LogFileInfo>();
            foreach (XElement logFile in range.Elements("logFile"))
            {
                LogFileInfo info = new LogFileInfo();
                info.LogFileId = ServiceState.Text(logFile, "id");
                info.PercentLoaded = ServiceState.Number(logFile, "percent");
                info.LogType = ServiceState.Flag(logFile, "missing") ? LogFileInfoType.MISSING_LOG_TYPE : LogFileInfoType.AUDIT_LOG_TYPE;
                files.Add(info);
            }
            return files;
        }

        public bool GetPercentUsed(string repository, out double percent)
        {
            XElement repositoryElement = ServiceState.FindRepository(ServiceState.Load(), repository);
            if (repositoryElement != null && ServiceState.TryDecimal(repositoryElement, "percentUsed", out percent))
                return true;

            percent = 0;
            return false;
        }
    }

    internal sealed class ReportConfigService : IReportConfig
    {
        public List<ConfigInfo> GetAllRepositories()
        {
            return ServiceState.Repositories(ServiceState.Load());
        }

        // A repository that is not configured has no permissions.
        public List<TrusteePermission> GetPermissions(string repository)
        {
            List<TrusteePermission> list = new List<TrusteePermission>();
            XElement repositoryElement = ServiceState.FindRepository(ServiceState.Load(), repository);
            if (repositoryElement == null)
                return list;

            foreach (XElement permission in repositoryElement.Elements("permission"))
            {
                list.Add(new TrusteePermission(
                    ServiceState.Text(permission, "trustee"),
                    ServiceState.Text(permission, "domain"),
                    ServiceState.Flag(permission, "isUser"),
                    ServiceState.Flag(permission, "isDisabled"),
                    ServiceState.Flag(permission, "allow"),
                    ServiceState.Flag(permission, "deny"),
                    ServiceState.Text(permission, "trusteeType")));
            }
            return list;
        }
    }

    internal sealed class ActiveDirectoryService : IActiveDirectory
    {
        public List<string> GetDomainList()
        {
            List<string> list = new List<string>();
            foreach (XElement domain in ServiceState.Load().Elements("domain"))
            {
                list.Add(ServiceState.Text(domain, "name"));
            }
            return list;
        }

        /// <summary>
        /// Users and groups of the domain, in file order, whose login or display name contains
        /// the text, ignoring case. Empty text matches every entry.
        /// </summary>
        public List<Dictionary<string, object>> SearchByString(string domain, bool users, bool groups, string text)
        {
            XElement domainElement = ServiceState.Find(ServiceState.Load(), "domain", "name", domain);
            if (domainElement == null)
                throw new Exception(string.Format("Domain '{0}' was not found.", domain));

            string domainName = ServiceState.Text(domainElement, "name");
            string search = text ?? "";
            List<Dictionary<string, object>> results = new List<Dictionary<string, object>>();

            foreach (XElement entry in domainElement.Elements())
            {
                bool isUser = entry.Name.LocalName == "user";
                bool isGroup = entry.Name.LocalName == "group";
                if (!(isUser && users) && !(isGroup && groups))
                    continue;

                string login = ServiceState.Text(entry, "login");
                string displayName = ServiceState.Text(entry, "name");
                if (!Contains(login, search) && !Contains(displayName, search))
                    continue;

                // The common name falls back to the login when the entry has no display name.
                string commonName = displayName.Length > 0 ? displayName : login;
                string trusteeId = domainName + "\\" + login;
                string dn = "CN=" + commonName;

                Dictionary<string, object> result = new Dictionary<string, object>();
                result["TrusteeID"] = trusteeId;
                result["key"] = trusteeId;
                result["Path"] = "LDAP://" + domainName + "/" + dn;
                result["DN"] = dn;
                result["DisplayName"] = commonName;
                result["Name"] = commonName;
                result["LoginName"] = login;
                result["isUser"] = isUser;
                result["isDisabled"] = ServiceState.Flag(entry, "disabled");
                results.Add(result);
            }
            return results;
        }

        private static bool Contains(string value, string search)
        {
            return search.Length == 0 || value.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
