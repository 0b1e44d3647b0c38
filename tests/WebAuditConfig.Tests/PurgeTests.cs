/*
 * Checks that PurgeAuditData.aspx lists each repository with its automatic deletion flag, drawn by
 * the Grid stub as a disabled checkbox, and its retention days. Whitespace is collapsed first.
 */
using System.Text.RegularExpressions;

namespace WebAuditConfig.Tests
{
    [Collection("Site")]
    public class PurgeTests
    {
        private readonly SiteFixture m_site;

        public PurgeTests(SiteFixture site)
        {
            m_site = site;
        }

        [Fact]
        public void PurgePageShowsEachRepositoryWithItsRetention()
        {
            m_site.WriteState("<auditService><repository name=\"Finance\" autoDelete=\"true\" retentionDays=\"90\" />"
                + "<repository name=\"Operations\" autoDelete=\"false\" retentionDays=\"365\" /></auditService>");
            string page = Regex.Replace(m_site.Get("PurgeAuditData.aspx"), @"\s+", " ");
            Assert.Contains("<th>Repository</th><th>Delete automatically</th><th>Retention time (days)</th>", page);
            // autoDelete true renders a checked box, and false renders it unchecked.
            Assert.Contains("<td align=\"left\">Finance</td><td align=\"left\"><input type=\"checkbox\" disabled=\"disabled\" checked=\"checked\" /></td><td align=\"left\">90</td>", page);
            Assert.Contains("<td align=\"left\">Operations</td><td align=\"left\"><input type=\"checkbox\" disabled=\"disabled\" /></td><td align=\"left\">365</td>", page);
        }
    }
}
