/*
 * Tests of Import.aspx and the JSON web services it calls. Most tests share the State document:
 * repository R with five date ranges whose log files cover different download cases. PostJson
 * sends a JSON body to a service method, and the answers are compared as the service's "d"-wrapped
 * JSON.
 */
namespace WebAuditConfig.Tests
{
    [Collection("Site")]
    public class ImportTests
    {
        /// <summary>
        /// Range 1 has all files at 100, range 2 all at 0, range 3 has 100 and 0, range 4 has 0 and
        /// 45, and range 5 has 100 and one missing file at -1.
        /// </summary>
        private const string State = "<auditService><repository name=\"Q\" /><repository name=\"R\" percentUsed=\"93.456\">"
            + "<dateRange id=\"1\" type=\"BYAGE\" days=\"30\"><logFile id=\"A\" percent=\"100\" /><logFile id=\"B\" percent=\"100\" /></dateRange>"
            + "<dateRange id=\"2\" type=\"ABSOLUTE\" start=\"2026-01-01\" end=\"2026-01-31\"><logFile id=\"C\" percent=\"0\" /><logFile id=\"D\" percent=\"0\" /></dateRange>"
            + "<dateRange id=\"3\" days=\"7\"><logFile id=\"E\" percent=\"100\" /><logFile id=\"F\" percent=\"0\" /></dateRange>"
            + "<dateRange id=\"4\" days=\"7\"><logFile id=\"G\" percent=\"0\" /><logFile id=\"H\" percent=\"45\" /></dateRange>"
            + "<dateRange id=\"5\" days=\"7\"><logFile id=\"I\" percent=\"100\" /><logFile id=\"J\" percent=\"-1\" missing=\"true\" /></dateRange>"
            + "</repository></auditService>";

        private readonly SiteFixture m_site;

        public ImportTests(SiteFixture site)
        {
            m_site = site;
        }

        [Fact]
        public void ImportPageListsEachRepositoryWithItsRanges()
        {
            // The second name is written with XML entities and parses to a name holding a quote,
            // an ampersand and angle brackets. It tests encoding in script, attribute and text
            // positions.
            m_site.WriteState("<auditService><repository name=\"R\"><dateRange id=\"1\" type=\"BYAGE\" days=\"30\" /><dateRange id=\"2\" type=\"ABSOLUTE\" start=\"2026-01-01\" end=\"2026-01-31\" /></repository>"
                + "<repository name=\"O'Brien &amp; &lt;EU&gt;\" /></auditService>");
            string page = m_site.Get("Import.aspx");
            string[] names = { "R", "O'Brien & <EU>" };
            for (int row = 0; row < names.Length; row++)
            {
                // Names inside script arguments are expected in their JSEncode form. The
                // percentCapacity element suffix is the row index, counting from 0 in list order.
                string name = SiteFixture.JSEncode(names[row]);
                Assert.Contains($"addDataButtonClick(&#39;{name}&#39;)", page);
                Assert.Contains($"UpdatePercentCapacity('{name}', 'ctl00_ContentPlaceHolder1_DataDisplayGrid_percentCapacity_{row}')", page);
                Assert.Contains($"CreateDatabaseExpander(false,'{name}')", page);
            }
            // Rows alternate between RowClass and AlternatingRowClass, starting with RowClass.
            Assert.Contains("<tr class=\"RowClass\" nowrap=\"true\" id=\"R\"", page);
            // a name with a quote and markup is encoded wherever it is written
            Assert.Contains("<tr class=\"AlternatingRowClass\" nowrap=\"true\" id=\"O&#39;Brien &amp; &lt;EU>\"", page);
            Assert.Contains("class=\"DataSourceItem\">O&#39;Brien &amp; &lt;EU&gt;</span>", page);
            // The raw apostrophe must not appear anywhere on the page, in script or in markup.
            Assert.DoesNotContain("O'Brien", page);
            // Each range row names its repository and range id in data attributes and starts
            // hidden. A BYAGE range of 30 days reads "Last 30 days".
            Assert.Contains("<tr data-repository=\"R\" data-range=\"1\" style=\"display:none;\">", page);
            Assert.Contains("Last 30 days</td>", page);
            Assert.Contains("<tr data-repository=\"R\" data-range=\"2\"", page);
            // The second repository has no date ranges, so no range row may carry its name.
            Assert.DoesNotContain("data-repository=\"O", page);
        }

        [Fact]
        public void DownloadStateFollowsTheRulesOfItsItems()
        {
            m_site.WriteState(State);
            // Index i is the expected answer for date range id i. Id 0 is not in State and gives
            // 0. Range 1 (all 100) gives 3, range 2 (all 0) gives 2, ranges 3 and 4 (mixed) give
            // 1, and range 5 (100 plus a missing file) gives 3 with HasGaps true.
            string[] expected = { "0,\"HasGaps\":false", "3,\"HasGaps\":false", "2,\"HasGaps\":false", "1,\"HasGaps\":false", "1,\"HasGaps\":false", "3,\"HasGaps\":true" };
            for (int range = 0; range < expected.Length; range++)
                Assert.Equal("{\"d\":{\"State\":" + expected[range] + "}}",
                    m_site.PostJson("DataRangeDownloadState.asmx/GetDataRangeDownloadState", "{\"Repository\":\"R\",\"dateRangeId\":\"" + range + "\"}"));
        }

        [Fact]
        public void DownloadedPercentageOfAFileOrTheErrorForAnUnknownOne()
        {
            m_site.WriteState(State);
            // File H of range 4 is at 45 percent in State.
            Assert.Equal("{\"d\":45}", m_site.PostJson("PercentageDownloaded.asmx/GetDownloadedPercentage", "{\"Repository\":\"R\",\"LogFileID\":\"H\",\"dataRangeID\":\"4\"}"));
            // File X is in no range, so the answer must carry the service's error text instead of
            // a number.
            Assert.Contains("The log file no longer exists.", m_site.PostJson("PercentageDownloaded.asmx/GetDownloadedPercentage", "{\"Repository\":\"R\",\"LogFileID\":\"X\",\"dataRangeID\":\"4\"}"));
        }

        [Fact]
        public void ItemsInDateRangeAreTheRangesFiles()
        {
            m_site.WriteState(State);
            // In range 5, file I (present, 100) comes back with LogType 0, and the missing file J
            // comes back with PercentLoaded -1 and LogType 1.
            string items = m_site.PostJson("ItemsInDateRange.asmx/GetItemsInDateRange", "{\"dateRangeId\":\"5\",\"Repository\":\"R\"}");
            Assert.Contains("{\"ParentID\":\"5\",\"Repository\":\"R\",\"lfi\":{\"LogFileId\":\"I\",\"PercentLoaded\":100,\"LogType\":0}}", items);
            Assert.Contains("{\"LogFileId\":\"J\",\"PercentLoaded\":-1,\"LogType\":1}", items);
            // An unknown range id gives an empty list, not an error.
            Assert.Equal("{\"d\":[]}", m_site.PostJson("ItemsInDateRange.asmx/GetItemsInDateRange", "{\"dateRangeId\":\"0\",\"Repository\":\"R\"}"));
        }

        [Fact]
        public void PercentCapacityIsTheCapacityTextOrNull()
        {
            m_site.WriteState(State);
            // 93.456 percent is shown rounded to two decimals, "93.46%". An unknown repository
            // gives null.
            Assert.Equal("{\"d\":\" (93.46% of the audit database used)\"}", m_site.PostJson("WebServices.asmx/GetPercentCapacity", "{\"reposName\":\"R\"}"));
            Assert.Equal("{\"d\":null}", m_site.PostJson("WebServices.asmx/GetPercentCapacity", "{\"reposName\":\"X\"}"));
        }
    }
}
