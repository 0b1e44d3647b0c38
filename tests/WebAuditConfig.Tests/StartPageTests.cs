/*
 * Checks that the start page routes by stored service state. An empty service is redirected with
 * 302 Found to RepositoryWizard.aspx, and one holding a dataSource is redirected to Main.aspx. An
 * error page opened directly reports that there is no error.
 */
using System.Net;

namespace WebAuditConfig.Tests
{
    [Collection("Site")]
    public class StartPageTests
    {
        private readonly SiteFixture m_site;

        public StartPageTests(SiteFixture site)
        {
            m_site = site;
        }

        [Fact]
        public void StartPageSendsAnEmptyServiceToTheWizard()
        {
            m_site.WriteState("<auditService />");
            // The 302 is only visible if the client does not follow redirects. Comparing the
            // Location header by suffix accepts both relative and absolute targets.
            var response = m_site.Client.GetAsync("Default.aspx").Result;
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/RepositoryWizard.aspx", response.Headers.Location.ToString());
        }

        [Fact]
        public void StartPageSendsAServiceWithADataSourceToMain()
        {
            m_site.WriteState("<auditService><dataSource server=\"FILESRV\" path=\"C:\\Logs\" /></auditService>");
            var response = m_site.Client.GetAsync("Default.aspx").Result;
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/Main.aspx", response.Headers.Location.ToString());
        }

        [Fact]
        public void ErrorPageOpenedDirectlySaysThereIsNoError()
        {
            Assert.Contains("There is no error to report.", m_site.Get("ErrorPage.aspx"));
        }
    }
}
