using System.Linq;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.PapiSelftest;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiSelftestTests
    {
        private const string SelfTests = "papi.selftests = 1:Display:TA_SELFTEST_PASSED, 26:Battery temperature:TA_SELFTEST_FAILED, 31:FM radio:TA_TEST_NOTSUPPORTED";

        // Reading the phone's self tests lists them; running all of them sorts each result into its
        // group and reports the run as failed.
        [Fact]
        public void SelftestRunsThePhonesTestsAndShowsEachResult()
        {
            var reports = new ActionReporting();
            ActionReport report = null;
            reports.ReportSent += (sender, e) => report = e.Report;
            using (var session = new PapiPhoneSession("papi.productstate = Local", SelfTests))
            using (var form = new Form())
            using (var view = Show(session, form, "<ProductConfiguration/>", reports))
            {
                Find<Button>(view, "readTestsButton").PerformClick();
                Assert.Equal(new[] { "Display", "Battery temperature", "FM radio" }, Find<ListBox>(view, "availableTestsListBox").Items.Cast<string>());

                Find<Button>(view, "runAllButton").PerformClick();

                Assert.True(PapiPhoneSession.Until(() => Find<Panel>(view, "resultsPanel").Visible));
                Assert.Equal(new[] { "Display\tPassed" }, Find<ListBox>(view, "passedListBox").Items.Cast<string>());
                Assert.Equal(new[] { "Battery temperature\tTest failed." }, Find<ListBox>(view, "failedListBox").Items.Cast<string>());
                Assert.Equal(new[] { "FM radio\tNot supported." }, Find<ListBox>(view, "notSupportedListBox").Items.Cast<string>());
                Assert.Equal("Failed", report.Text);
            }
        }

        // Running the chosen tests with none chosen runs nothing.
        [Fact]
        public void RunningTheChosenTestsWithNoneChosenRunsNothing()
        {
            using (var session = new PapiPhoneSession(SelfTests))
            using (var form = new Form())
            using (var view = Show(session, form, "<ProductConfiguration/>"))
            {
                Find<Button>(view, "readTestsButton").PerformClick();

                Find<Button>(view, "runSelectedButton").PerformClick();

                Assert.False(Find<Panel>(view, "resultsPanel").Visible);
                Assert.True(Find<ListBox>(view, "availableTestsListBox").Visible);
            }
        }

        // The data package's tests come first; a test without a name there takes the phone's name,
        // and a test that the phone doesn't have fails with the phone's error.
        [Fact]
        public void TestsOfTheDataPackageRunWithThePhonesNamesAndErrors()
        {
            var configuration = Configuration(Order("1A", 1), Order("40", 2));
            using (var session = new PapiPhoneSession(SelfTests))
            using (var form = new Form())
            using (var view = Show(session, form, configuration))
            {
                Find<Button>(view, "readTestsButton").PerformClick();
                Assert.Equal(new[] { "Battery temperature", "Camera" }, Find<ListBox>(view, "availableTestsListBox").Items.Cast<string>());

                Find<Button>(view, "runAllButton").PerformClick();

                Assert.True(PapiPhoneSession.Until(() => Find<Panel>(view, "resultsPanel").Visible));
                Assert.Equal(new[] { "Battery temperature\tTest failed.", "Camera\tThe product has no self test 64" }, Find<ListBox>(view, "failedListBox").Items.Cast<string>());
            }
        }

        // The data package's tests are listed by their running numbers, whatever the order of the nodes.
        [Fact]
        public void TestsOfTheDataPackageAreListedInTheirRunningOrder()
        {
            var configuration = Configuration(Order("40", 2), Order("1A", 1));
            using (var session = new PapiPhoneSession(SelfTests))
            using (var form = new Form())
            using (var view = Show(session, form, configuration))
            {
                Find<Button>(view, "readTestsButton").PerformClick();

                Assert.Equal(new[] { "Battery temperature", "Camera" }, Find<ListBox>(view, "availableTestsListBox").Items.Cast<string>());
            }
        }

        // Reading again when the phone lists no tests any more leaves none of the earlier ones shown.
        [Fact]
        public void ReadingNoTestsEmptiesTheListOfTests()
        {
            using (var session = new PapiPhoneSession(SelfTests))
            using (var form = new Form())
            using (var view = Show(session, form, "<ProductConfiguration/>"))
            {
                Find<Button>(view, "readTestsButton").PerformClick();
                StandInPhone.Set("papi.selftests", string.Empty);

                Find<Button>(view, "readTestsButton").PerformClick();

                Assert.Empty(Find<ListBox>(view, "availableTestsListBox").Items);
            }
        }

        // A product configuration whose self tests run in the given order (Order nodes, kept in the
        // given node order); 1A has no name of its own and 40 is named Camera.
        private static string Configuration(params string[] order)
        {
            return "<ProductConfiguration><SelfTestConfiguration>"
                + "<SelfTestsOrder>" + string.Concat(order) + "</SelfTestsOrder>"
                + "<SelfTestsInformation>" + Information("1A", string.Empty) + Information("40", "Camera") + "</SelfTestsInformation>"
                + "</SelfTestConfiguration></ProductConfiguration>";
        }

        private static string Order(string id, int runningNumber)
        {
            return "<SelfTest><SelfTestID>" + id + "</SelfTestID><RunningNumber>" + runningNumber + "</RunningNumber></SelfTest>";
        }

        private static string Information(string id, string name)
        {
            return "<SelfTest><SelfTestID>" + id + "</SelfTestID><Name>" + name + "</Name><ExplainResults/><TestPurpose/><TestMethod/><RecommendedAction/></SelfTest>";
        }

        private static PapiSelftestView Show(PapiPhoneSession session, Form form, string productConfiguration, IActionReporting reports = null)
        {
            session.SelectDataPackage(productConfiguration);
            var preferences = new Preferences(ApplicationInfo.FromAssembly(typeof(PapiSelftestTests).Assembly));
            var view = new PapiSelftestView(session.Papi, session.DataPackage, reports ?? new ActionReporting(), preferences, session.ModeManager);
            form.Controls.Add(view);
            form.Show();
            ((IActivatable)view).Activate();
            return view;
        }

        private static T Find<T>(Control view, string name) where T : Control
        {
            return (T)view.Controls.Find(name, true).Single();
        }
    }
}
