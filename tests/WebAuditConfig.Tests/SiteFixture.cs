/*
 * Starts the web site as a child process on a free loopback port and gives tests an HTTP client
 * for it. The constructor copies the sample state file into a fresh temporary folder and can also
 * seed a registry key there, then starts the host with both paths in its environment. It blocks
 * until the site answers, so a test never sees a site that is still starting. Dispose stops the
 * process and deletes the folder, which also removes any state a test wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace WebAuditConfig.Tests
{
    /// <summary>
    /// Runs the README's start command on a free port, with a state file and a Mono registry of
    /// its own, and talks HTTP to it as the user CORP\jdoe.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly string Root = FindRoot();

        private readonly Process m_host;
        /// <summary>
        /// Field initializers run before the constructor body, so this folder exists before
        /// StatePath and the registry key are placed inside it.
        /// </summary>
        private readonly string m_folder = Directory.CreateTempSubdirectory("webauditconfig").FullName;

        public SiteFixture() : this(null)
        {
        }

        /// <param name="odbcDriver">An ODBC driver to list in the host's registry before it starts.</param>
        protected SiteFixture(string odbcDriver)
        {
            StatePath = Path.Combine(m_folder, "state.xml");
            File.Copy(Path.Combine(Root, "stubs/AuditRemoting/sample-state.xml"), StatePath);
            if (odbcDriver != null)
            {
                string key = Path.Combine(m_folder, "registry/LocalMachine/software/odbc/odbcinst.ini/odbc drivers");
                Directory.CreateDirectory(key);
                File.WriteAllText(Path.Combine(key, "values.xml"), $"<values><value name=\"{odbcDriver}\" type=\"string\">Installed</value></values>");
            }

            // Binding to port 0 makes the system choose a free port; the listener is stopped right
            // away so the host can bind that port instead.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            ProcessStartInfo start = new ProcessStartInfo("bash", $"{Path.Combine(Root, "stubs/host/start")} {port}");
            start.Environment["AUDIT_SERVICE_STATE"] = StatePath;
            start.Environment["MONO_REGISTRY_PATH"] = Path.Combine(m_folder, "registry");
            start.RedirectStandardOutput = start.RedirectStandardError = true;
            m_host = Process.Start(start);
            // The pipes are drained and the text thrown away; if redirected output were never
            // read, a full pipe buffer could stall the host.
            m_host.OutputDataReceived += (s, e) => { };
            m_host.ErrorDataReceived += (s, e) => { };
            m_host.BeginOutputReadLine();
            m_host.BeginErrorReadLine();

            // Redirects are not followed, so a test sees the redirect response itself rather than
            // the page it points to.
            Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromMinutes(2) };
            // The host turns the user name in this Basic header into the request's user, so every
            // request runs as that domain account.
            Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(@"CORP\jdoe:password")));
            // Polls about every half second. The filter lets an exception escape once i reaches
            // 120 (about a minute) or as soon as the host has exited.
            for (int i = 0; ; i++)
            {
                try
                {
                    Client.GetAsync("ErrorPage.aspx").Result.EnsureSuccessStatusCode();
                    break;
                }
                catch (Exception) when (i < 120 && !m_host.HasExited)
                {
                    Thread.Sleep(500);
                }
            }
        }

        public HttpClient Client { get; }

        public string StatePath { get; }

        /// <summary>Replaces the service's state, which it reads on every call.</summary>
        public void WriteState(string xml)
        {
            File.WriteAllText(StatePath, xml);
        }

        public void RemoveState()
        {
            File.Delete(StatePath);
        }

        public string Get(string url)
        {
            HttpResponseMessage response = Client.GetAsync(url).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            // The body is passed as the failure message, so a failed request shows the site's
            // error text.
            Assert.True(response.IsSuccessStatusCode, body);
            return body;
        }

        /// <summary>Posts form fields, each a name and a value, and answers the body.</summary>
        public string Post(string url, params (string Name, string Value)[] fields)
        {
            StringBuilder body = new StringBuilder();
            foreach (var field in fields)
                body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Name)).Append('=').Append(Uri.EscapeDataString(field.Value));
            HttpResponseMessage response = Client.PostAsync(url, new StringContent(body.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, text);
            return text;
        }

        /// <summary>Posts a JSON body to a script service method and answers the JSON text.</summary>
        public string PostJson(string url, string json)
        {
            // Unlike Get and Post, this does not check the status, so a test can read the body of
            // an error response too.
            HttpResponseMessage response = Client.PostAsync(url, new StringContent(json, Encoding.UTF8, "application/json")).Result;
            return response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The client ID of the page's CallBack control whose ID is id.</summary>
        public static string CallBackId(string page, string id)
        {
            // Matches the script that CallBack.Render writes. If nothing matches, the group's
            // value is an empty string.
            return Regex.Match(page, @"window\['(\w*_" + id + @")'\] = \{ callback").Groups[1].Value;
        }

        /// <summary>The text as the site writes it into a script string: each character escaped.</summary>
        public static string JSEncode(string text)
        {
            return string.Concat(text.Select(c => $"\\u{(int)c:x4}"));
        }

        public void Dispose()
        {
            Client.Dispose();
            if (!m_host.HasExited)
            {
                Process.Start("kill", $"-TERM {m_host.Id}").WaitForExit();
                m_host.WaitForExit(10000);
            }
            Directory.Delete(m_folder, true);
        }

        private static string FindRoot()
        {
            string folder = AppContext.BaseDirectory;
            // Walks up the parent folders. If none holds the solution file, the folder becomes
            // null and Path.Combine throws.
            while (!File.Exists(Path.Combine(folder, "WebAuditConfig.sln")))
                folder = Path.GetDirectoryName(folder);
            return folder;
        }
    }

    /// <summary>
    /// xUnit creates one SiteFixture for every test class in the "Site" collection, so those
    /// classes share one host and one state file.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
