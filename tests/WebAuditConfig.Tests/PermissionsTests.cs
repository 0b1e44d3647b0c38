/*
 * Tests of Permissions.aspx, its two callbacks and TrusteeIcon.aspx. Callbacks are posted as a
 * CallBackId read from the page plus one or more CallBackParam values, and their answers are
 * tables rendered by the Grid stub. TrusteeIcon answers are compared byte for byte with the icon
 * files in the source tree.
 */
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace WebAuditConfig.Tests
{
    [Collection("Site")]
    public class PermissionsTests
    {
        private readonly SiteFixture m_site;

        public PermissionsTests(SiteFixture site)
        {
            m_site = site;
        }

        /// <summary>
        /// Returns the opening tag of the first element whose id ends with the given text, such as
        /// "AddBttn" matching a prefixed control id. The id is used as a regex fragment, and the
        /// result is an empty string when nothing matches.
        /// </summary>
        private static string Tag(string page, string id)
        {
            return Regex.Match(page, "<[^>]*id=\"[^\"]*" + id + "\"[^>]*>").Value;
        }

        [Fact]
        public void PermissionsPageListsRepositoriesOrShowsTheError()
        {
            m_site.WriteState("<auditService><repository name=\"R\" /><repository name=\"S\" /></auditService>");
            string page = m_site.Get("Permissions.aspx");
            Assert.Contains("<option value=\"R\">R</option>", page);
            Assert.Contains("<option value=\"S\">S</option>", page);
            // With repositories listed, neither button may be disabled.
            Assert.DoesNotContain("disabled", Tag(page, "AddBttn"));
            Assert.DoesNotContain("disabled", Tag(page, "RemoveBttn"));
            Assert.DoesNotContain("No repositories are configured.", page);

            // An empty service state must give an empty repository list, both buttons disabled and
            // the message.
            m_site.WriteState("<auditService />");
            page = m_site.Get("Permissions.aspx");
            Assert.Matches("id=\"\\w*RepositoryList\"[^>]*>\\s*</select>", page);
            Assert.Contains("disabled=\"disabled\"", Tag(page, "AddBttn"));
            Assert.Contains("disabled=\"disabled\"", Tag(page, "RemoveBttn"));
            Assert.Contains(">No repositories are configured.", page);
        }

        [Fact]
        public void PermissionsCallbackAnswersTheChosenRepositorysTrustees()
        {
            m_site.WriteState("<auditService><repository name=\"R\">"
                + "<permission trustee=\"jdoe\" domain=\"CORP\" isUser=\"true\" allow=\"true\" deny=\"false\" trusteeType=\"TRUSTEE_DOMAIN\" /></repository>"
                + "<repository name=\"S\"><permission trustee=\"Viewers\" isUser=\"false\" allow=\"false\" deny=\"true\" trusteeType=\"TRUSTEE_LF\" /></repository></auditService>");
            // The callback's id is read from the fetched page, so the post reaches the
            // PermissionsCallback control.
            string id = SiteFixture.CallBackId(m_site.Get("Permissions.aspx"), "PermissionsCallback");
            // The parameter "S" picks the second repository, so only its trustee may be returned.
            string grid = m_site.Post("Permissions.aspx", ("CallBackId", id), ("CallBackParam", "S"));
            Assert.StartsWith("<table id=\"", grid);
            Assert.Contains("<th>Trustee</th><th>Allow</th><th>Deny</th>", grid);
            // The Grid stub draws CheckBox columns as disabled checkboxes, checked only when the
            // value is the boolean true. So allow false stays unchecked and deny true is checked.
            Assert.Contains("<td align=\"left\">Viewers</td><td align=\"left\"><input type=\"checkbox\" disabled=\"disabled\" /></td><td align=\"left\"><input type=\"checkbox\" disabled=\"disabled\" checked=\"checked\" /></td>", grid);
            Assert.DoesNotContain("jdoe", grid);
        }

        [Fact]
        public void UserPickerListsDomainsAndSearchesUsersAndGroups()
        {
            m_site.WriteState("<auditService><domain name=\"CORP\"><user login=\"jdoe\" name=\"John Doe\" /><user login=\"mlee\" name=\"Maria Lee\" />"
                + "<group login=\"Auditors\" name=\"Audit Team\" /></domain><domain name=\"LAB\"><user login=\"jane\" name=\"Jane Roe\" /></domain></auditService>");
            string page = m_site.Get("Permissions.aspx");
            // Domains must be listed in document order.
            Assert.Matches("<option value=\"CORP\">CORP</option>\\s*<option value=\"LAB\">LAB</option>", page);
            string id = SiteFixture.CallBackId(page, "userGridCallback");
            // Posts five CallBackParam values in order: an empty one, the domain, the users flag
            // and the groups flag. All whitespace is stripped from the answer, so expected names
            // appear without spaces.
            string Search(string users, string groups) => Regex.Replace(m_site.Post("Permissions.aspx", ("CallBackId", id), ("CallBackParam", ""),
                ("CallBackParam", "CORP"), ("CallBackParam", users), ("CallBackParam", groups)), @"\s+", "");
            // Only users of the chosen domain come back, the other domain's user never does, and
            // the first row is marked SelectedRow.
            Assert.Contains("<trclass=\"SelectedRow\"><tdalign=\"left\">JohnDoe</td></tr><tr><tdalign=\"left\">MariaLee</td></tr></table>", Search("true", "false"));
            Assert.Contains("<trclass=\"SelectedRow\"><tdalign=\"left\">AuditTeam</td></tr></table>", Search("false", "true"));
            // With both flags on, users are listed before groups.
            Assert.Contains("<trclass=\"SelectedRow\"><tdalign=\"left\">JohnDoe</td></tr><tr><tdalign=\"left\">MariaLee</td></tr><tr><tdalign=\"left\">AuditTeam</td></tr></table>", Search("true", "true"));
            // With neither flag the grid has only its header row.
            Assert.EndsWith("<tr><th>Trustee</th></tr></table>", Search("false", "false"));
        }

        [Fact]
        public void TrusteeIconServesTheIconOfEachTrusteeType()
        {
            m_site.WriteState("<auditService />");
            // Each pair is a query string and the expected icon. "True" with a capital letter is
            // accepted like "true". A disabled user, a group and a TRUSTEE_LF trustee each have
            // their own icon.
            foreach (var (query, icon) in new[] { ("TRUSTEE_DOMAIN&isUser=true&isDisabled=false", "user"), ("TRUSTEE_DOMAIN&isUser=True&isDisabled=true", "user_disabled"),
                ("TRUSTEE_DOMAIN&isUser=false", "group"), ("TRUSTEE_LF&isUser=true", "lfuser") })
            {
                var response = m_site.Client.GetAsync("TrusteeIcon.aspx?trusteeType=" + query).Result;
                Assert.Equal("image/gif", response.Content.Headers.ContentType.MediaType);
                Assert.Equal(File.ReadAllBytes(Path.Combine(SiteFixture.Root, "src", "images", "icons", icon + ".gif")), response.Content.ReadAsByteArrayAsync().Result);
            }
            // An unknown trustee type gives an empty body.
            Assert.Equal("", m_site.Get("TrusteeIcon.aspx?trusteeType=OTHER&isUser=true"));
            // An isUser value that is neither true nor false gives a server error status.
            Assert.Equal(HttpStatusCode.InternalServerError, m_site.Client.GetAsync("TrusteeIcon.aspx?trusteeType=TRUSTEE_DOMAIN&isUser=yes").Result.StatusCode);
        }
    }
}
