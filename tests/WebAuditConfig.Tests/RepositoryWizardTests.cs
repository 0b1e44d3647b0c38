/*
 * Exercises the repository wizard page over HTTP through a shared site fixture. Each test writes
 * an XML service state with WriteState, then fetches or posts to RepositoryWizard.aspx and checks
 * the returned markup. Page collapses whitespace so that markup assertions ignore layout, and
 * Display reads a control's inline display style from that collapsed text. Callback tests first
 * read a callback ID from a fetched page, then post it along with ordered parameters. A second
 * fixture subclass is built with a driver name string and serves its own class of Oracle layout
 * tests.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

namespace WebAuditConfig.Tests
{
    /// <summary>
    /// Test classes in the "Site" collection share one SiteFixture and xUnit does not run them in
    /// parallel, so each test writes its own state before it requests a page.
    /// </summary>
    [Collection("Site")]
    public class RepositoryWizardTests
    {
        private readonly SiteFixture m_site;

        public RepositoryWizardTests(SiteFixture site)
        {
            m_site = site;
        }

        /// <summary>
        /// Collapses every whitespace run to a single space, so an expected fragment such as
        /// "&lt;/th&gt; &lt;/tr&gt;&lt;tr&gt; &lt;td" matches no matter how the markup is broken
        /// across lines.
        /// </summary>
        internal static string Page(SiteFixture site)
        {
            return Regex.Replace(site.Get("RepositoryWizard.aspx"), @"\s+", " ");
        }

        // The display style a control with the ID ending in name is rendered with.
        internal static string Display(string page, string name)
        {
            // For id="x_databaseConfigPanel" style="display:none;" this returns "none". When the
            // id matches but no style follows, the optional group is empty and the result is "",
            // meaning the control is visible. When no such id exists, the result is null.
            Match match = Regex.Match(page, "id=\"[^\"]*_" + name + "\"(?: style=\"display:([^;]*);\")?");
            return match.Success ? match.Groups[1].Value : null;
        }

        [Fact]
        public void FirstSetUpShowsTheDatabasePanelTheSignedInUserAndTheDefaultRange()
        {
            // An empty service element is the first-setup case.
            m_site.WriteState("<auditService />");
            // signed in as a user whose name holds an apostrophe
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "RepositoryWizard.aspx");
            // The request is built by hand rather than through Get so that a Basic Authorization
            // header can be attached.
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(@"CORP\o'neil:x")));
            string page = Regex.Replace(m_site.Client.SendAsync(request).Result.Content.ReadAsStringAsync().Result, @"\s+", " ");
            Assert.Equal("", Display(page, "databaseConfigPanel"));
            Assert.Contains("the permissions. <a href='https://help.example.com/auditconfig/default.htm#wizard' target='_blank'>", page);
            // The same user name is expected JavaScript-encoded inside single quotes here, and
            // HTML-encoded without its domain prefix in the table below.
            Assert.Contains("var userLoggedInAs = '" + SiteFixture.JSEncode(@"CORP\o'neil") + "';", page);
            Assert.Contains("<td align=\"left\">o&#39;neil</td><td align=\"left\"><input type=\"checkbox\" disabled=\"disabled\" checked=\"checked\" /></td>", page);
            Assert.Contains("<th>RangeType</th><th>DateStart</th><th>DateEnd</th> </tr><tr> <td align=\"left\">0</td><td align=\"left\">30</td><td align=\"left\">NOW</td>", page);
            // The banner must show the test process's own account name after any prefix, not the
            // user sent in the header.
            Assert.Matches(@"currently logged in as: <b>[^<]*\\" + Environment.UserName + "</b>", page);
            Assert.Contains("ddlOracleODBCDriver\"> <option value=\"\">No Oracle ODBC drivers are installed</option> </select>", page);
        }

        [Fact]
        public void ConfiguredServiceShowsItsStoredConnectionInTheSqlLayout()
        {
            // Each pass rewrites the state, so the second page reflects only TYPE_ODBC.
            foreach (string type in new[] { "TYPE_MSSQL", "TYPE_ODBC" })
            {
                m_site.WriteState($"<auditService><connection server=\"SQLAUDIT01\" authType=\"True\" dbType=\"{type}\" /><repository name=\"Finance\" /></auditService>");
                string page = Page(m_site);
                // A stored connection hides the database panel, shows the SQL header and hides the
                // Oracle user column.
                Assert.Equal("none", Display(page, "databaseConfigPanel"));
                Assert.Equal("", Display(page, "mssqlAuditDBHeader"));
                Assert.Equal("none", Display(page, "oracleUserNameColumn"));
                Assert.Contains("value=\"SQLAUDIT01\"", page);
                Assert.Contains($"<option selected=\"selected\" value=\"{type}\">", page);
                Assert.Contains("<option selected=\"selected\" value=\"True\">", page);
            }
        }

        [Fact]
        public void CallbacksAnswerNothingOrTheServiceRefusalInTheHiddenField()
        {
            // The state holds one repository with a user, one SQL server, and an Oracle-style
            // server that already contains the database AUDITREPO.
            m_site.WriteState("<auditService><repositoryServer name=\"REPO01\"><repository name=\"Legal\"><user name=\"legaladmin\" password=\"Secret2\" /></repository></repositoryServer>"
                + "<databaseServer name=\"SQLAUDIT01\" type=\"TYPE_MSSQL\"><login name=\"auditsvc\" password=\"Passw0rd\" /></databaseServer>"
                + "<databaseServer name=\"ORA01\" type=\"TYPE_ANY\" dsn=\"ORA\"><login name=\"owner\" password=\"0racle\" /><database name=\"AUDITREPO\" /></databaseServer></auditService>");
            string id = SiteFixture.CallBackId(Page(m_site), "Callback1");
            // The first CallBackParam names the operation, and the rest follow in order as
            // repeated fields.
            Func<string[], string> callback = values => m_site.Post("RepositoryWizard.aspx",
                new[] { ("CallBackId", id) }.Concat(values.Select(v => ("CallBackParam", v))).ToArray());
            string refusal = "<input type=\"hidden\" id=\"audSrcHiddenField\" name=\"audSrcHiddenField\" value=\"";

            // With the sixth value "True", a wrong password still returns nothing. Only with
            // "False" does the same wrong password produce the refusal below.
            Assert.Equal("", callback(new[] { "verifyRepositoryAuthentication", "Legal", "REPO01", "legaladmin", "wrong", "True", "false", "true" }));
            Assert.Equal("", callback(new[] { "verifyRepositoryAuthentication", "Legal", "REPO01", "legaladmin", "Secret2", "False", "false", "true" }));
            Assert.Equal(refusal + "The user name or password is not valid for repository &#39;Legal&#39;.\" />",
                callback(new[] { "verifyRepositoryAuthentication", "Legal", "REPO01", "legaladmin", "wrong", "False", "false", "true" }));

            // NEWDB does not exist on ORA01, so the call passes. AUDITREPO does exist, so the next
            // call is refused.
            Assert.Equal("", callback(new[] { "verifyDBAuth", "ORA", "ORA01", "owner", "0racle", "Oracle in X", "USERS", "TEMP", "false", "NEWDB" }));
            Assert.Equal(refusal + "An audit database named AUDITREPO already exists on this server.\" />",
                callback(new[] { "verifyDBAuth", "ORA", "ORA01", "owner", "0racle", "Oracle in X", "USERS", "TEMP", "false", "AUDITREPO" }));

            Assert.Equal("", callback(new[] { "verifyDBServerConnection", "SQLAUDIT01", "TYPE_MSSQL", "auditsvc", "Passw0rd", "False", "" }));
            Assert.Equal(refusal + "Login failed for user &#39;auditsvc&#39; on database server &#39;SQLAUDIT01&#39;.\" />",
                callback(new[] { "verifyDBServerConnection", "SQLAUDIT01", "TYPE_MSSQL", "auditsvc", "wrong", "False", "" }));

            // A call with missing parameters still answers with a refusal in the hidden field
            // rather than failing the request.
            Assert.StartsWith(refusal, callback(new[] { "verifyDBAuth", "ORA" }));
        }
    }

    /// <summary>
    /// Registered through IClassFixture, so its site is separate from the shared "Site" collection
    /// fixture.
    /// </summary>
    public class OracleSiteFixture : SiteFixture
    {
        public OracleSiteFixture() : base("Oracle in OraClient19Home1") { }
    }

    public class RepositoryWizardOracleTests : IClassFixture<OracleSiteFixture>
    {
        private readonly SiteFixture m_site;

        public RepositoryWizardOracleTests(OracleSiteFixture site)
        {
            m_site = site;
        }

        [Fact]
        public void ConfiguredOracleServiceShowsTheOracleLayoutAndItsDriver()
        {
            m_site.WriteState("<auditService><connection server=\"ORA01\" authType=\"False\" dbType=\"TYPE_ANY\" oracleODBCDriver=\"Oracle in OraClient19Home1\" /><repository name=\"Finance\" /></auditService>");
            string page = RepositoryWizardTests.Page(m_site);
            Assert.Equal("none", RepositoryWizardTests.Display(page, "mssqlAuditDB"));
            Assert.Equal("", RepositoryWizardTests.Display(page, "oraclePasswordHeader"));
            Assert.Contains("<option selected=\"selected\" value=\"Oracle in OraClient19Home1\">", page);
            Assert.Contains("<option selected=\"selected\" value=\"TYPE_ANY\">", page);
        }
    }
}
