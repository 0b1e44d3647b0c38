/*
 * Tests of Configuration.aspx and its master page, run against the shared site fixture. Each test
 * hands the fixture an auditService XML document (or removes it), then fetches or posts back the
 * page and matches pieces of its markup. Several tests first collapse every whitespace run to one
 * space with Regex.Replace, so the expected HTML is written with single spaces. PostBack builds a
 * postback form from the hidden inputs of a fresh GET, then overrides the fields a test names.
 * Because the class is in the xUnit "Site" collection, it never runs in parallel with the other
 * classes that rewrite the same state.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace WebAuditConfig.Tests
{
    [Collection("Site")]
    public class ConfigurationTests
    {
        /// <summary>
        /// Prefix of the form field names of the folder tree inside the folder dialog. Appending
        /// "SelectedFolderInput" or "FolderTree" gives the exact names that are posted.
        /// </summary>
        private const string Tree = "ctl00$ContentPlaceHolder1$FolderTreeDialog$MyServerFolderTree$";

        private readonly SiteFixture m_site;

        public ConfigurationTests(SiteFixture site)
        {
            m_site = site;
        }

        [Fact]
        public void ConfigurationListsTheRepositoriesAndFolders()
        {
            m_site.WriteState("<auditService><repository name=\"Finance\" /><repository name=\"Operations\" />"
                + "<dataSource server=\"FILESRV\" path=\"D:\\Logs\" /></auditService>");
            string page = Regex.Replace(m_site.Get("Configuration.aspx"), @"\s+", " ");
            // This is the table the Grid stub renders when its first level has columns: a header
            // row of th cells, then one row per bound item. Each td gets align="left" from the
            // default TextAlign.Left, lowercased. The repositories have no server, so their second
            // cell is empty, and the data source row follows them.
            Assert.Contains("<tr> <th>Audit source</th><th>Server</th> </tr><tr> <td align=\"left\">Finance</td><td align=\"left\"></td> </tr><tr> "
                + "<td align=\"left\">Operations</td><td align=\"left\"></td> </tr><tr> <td align=\"left\">D:\\Logs</td><td align=\"left\">FILESRV</td> </tr> </table>", page);
            // each button shows a dialog that the page defines
            Assert.Contains("onclick=\"ctl00_ContentPlaceHolder1_RepoPickDlg_CompArtLoginDialog.show(); return false;\"", page);
            Assert.Contains("window['ctl00_ContentPlaceHolder1_RepoPickDlg_CompArtLoginDialog'] =", page);
            Assert.Contains("onclick=\"ctl00_ContentPlaceHolder1_FolderTreeDialog_Dialog1.show(); return false;\"", page);
            Assert.Contains("window['ctl00_ContentPlaceHolder1_FolderTreeDialog_Dialog1'] =", page);
        }

        [Fact]
        public void MasterWarnsAtNinetyPercentAndFollowsTheHelpSetting()
        {
            // Alpha at 89.99 must give no warning while Beta at 90 must, so 90 itself is included.
            // The XML's &lt;EU&gt; parses to "<EU>", and the page is expected to encode it again.
            // The value 90 is expected as "90.00%", two decimals.
            m_site.WriteState("<auditService useLocalHelp=\"true\"><repository name=\"Alpha\" percentUsed=\"89.99\" />"
                + "<repository name=\"Beta &lt;EU&gt;\" percentUsed=\"90\" /></auditService>");
            string page = m_site.Get("Configuration.aspx");
            Assert.Contains("The audit database of Beta &lt;EU&gt; is 90.00% full.<br/>Remove old audit data", page);
            Assert.Contains("<a href='help/default.htm#database_usage' target='_blank'>", page);
            Assert.DoesNotContain("Alpha is", page);
            // With useLocalHelp="true" the help link is the relative local one.
            Assert.Contains("href=\"help/default.htm#repositories\"", page);
            // The report link is expected to be visible here. The second state, which has no
            // repository and no useLocalHelp, expects it hidden.
            Assert.Contains("id=\"ctl00_runReport\" href=\"/WebAuditReport/Default.aspx\" style=\"display:;\"", page);
            // The expected version is read from the built assembly's file version, so the test
            // needs no update when the version changes.
            string version = FileVersionInfo.GetVersionInfo(Path.Combine(SiteFixture.Root, "src/bin/WebAuditConfig.dll")).FileVersion;
            Assert.Contains("Audit Trail Configuration<br />Version " + version + "</p>", page);

            // With only a data source, the warning div must be empty and the help link must switch
            // to the remote help site.
            m_site.WriteState("<auditService><dataSource server=\"FILESRV\" path=\"D:\\Logs\" /></auditService>");
            page = Regex.Replace(m_site.Get("Configuration.aspx"), @"\s+", " ");
            Assert.Contains("<div class=\"Warning\"> </div>", page);
            Assert.Contains("href=\"https://help.example.com/auditconfig/default.htm#repositories\"", page);
            Assert.Contains("id=\"ctl00_runReport\" href=\"/WebAuditReport/Default.aspx\" style=\"display:none;\"", page);
        }

        [Fact]
        public void FolderBrowserSelectsAPostedPathWithItsFoldersLoaded()
        {
            m_site.WriteState("<auditService><repository name=\"Finance\" /></auditService>");
            // Each run gets a fresh temporary folder holding two subfolders. Selecting Logs can
            // then be checked against its sibling Other being listed in the tree.
            string folder = Directory.CreateTempSubdirectory("folders").FullName;
            Directory.CreateDirectory(folder + "/Logs");
            Directory.CreateDirectory(folder + "/Other");
            try
            {
                // the Unix form, and the tree's own form from the root drive "/"
                foreach (string path in new[] { folder + "/Logs", "/" + (folder + "/Logs").Replace('/', '\\') })
                {
                    // Posts the path through the tree's SelectedFolderInput field, together with
                    // all hidden fields of the page.
                    string page = PostBack((Tree + "SelectedFolderInput", path));
                    // A regex is used because the onclick content is not fixed. Only the selected
                    // node's id, class and text "Logs" are checked.
                    Assert.Matches("id=\"ctl00_ContentPlaceHolder1_FolderTreeDialog_MyServerFolderTree_FolderTree_selectedNodeAnchor\" onclick=\"[^\"]*\" class=\"ServerTreeAnchor\">Logs</a>", page);
                    // The sibling folder must appear with its select call, which shows the
                    // parent's folders were loaded. &#39; is the HTML-encoded single quote.
                    Assert.Contains($"_Select(this, &#39;{folder}/Other&#39;);", page);
                }
                // folders loaded on demand: expanding the drive "/" posts back
                Assert.Contains($"__doPostBack(&#39;{Tree}FolderTree&#39;,&#39;ec|0_0&#39;)", m_site.Get("Configuration.aspx"));
                // Posts the same target and "ec|0_0" argument that the page's __doPostBack
                // carries, which expands the root drive.
                string root = PostBack(("__EVENTTARGET", Tree + "FolderTree"), ("__EVENTARGUMENT", "ec|0_0"));
                // Expects a tmp folder directly under "/", so this assertion holds only on a host
                // that has /tmp.
                Assert.Contains("_Select(this, &#39;/tmp&#39;);\" class=\"ServerTreeAnchor\">tmp</a>", root);
            }
            finally
            {
                // Runs even when an assertion fails. Deleting recursively removes both subfolders
                // with the temporary folder.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ConfigurationWithoutTheServiceShowsTheErrorPage()
        {
            // With no state the page must show the error text and must not contain SourceGrid at
            // all.
            m_site.RemoveState();
            string page = m_site.Get("Configuration.aspx");
            Assert.Contains("The audit service is not running or cannot be reached.", page);
            Assert.DoesNotContain("SourceGrid", page);
        }

        /// <summary>Posts Configuration.aspx back with its hidden fields and the given ones.</summary>
        private string PostBack(params (string Name, string Value)[] fields)
        {
            // A fresh GET supplies current hidden values, such as view state, for the page to
            // accept the post.
            string page = m_site.Get("Configuration.aspx");
            // The pattern only matches hidden inputs written in the order type, name, id, value.
            // ToDictionary throws if two hidden inputs share a name.
            Dictionary<string, string> form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            // A given field replaces the hidden value of the same name or adds a new one. If the
            // same name is given twice, the later value wins.
            foreach (var field in fields)
                form[field.Name] = field.Value;
            return m_site.Post("Configuration.aspx", form.Select(f => (f.Key, f.Value)).ToArray());
        }
    }
}
