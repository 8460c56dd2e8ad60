namespace FiRe.Tests
{
    using System;
    using System.IO;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.Integration.Enterprise;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.FiRe.Authentication;
    using Xunit;
    using File = System.IO.File;

    public sealed class FiReReportingTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture fixture;

        public FiReReportingTests(RepositoryFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void AServiceActionReportArrivesAtTheRepository()
        {
            var fiReManager = new FiReManager();
            fiReManager.SetConfiguration(new FiReManagerConfiguration(
                new FiReAccessChannel("Local repository", this.fixture.Server.AuthenticationUrl, string.Empty, this.fixture.Server.RepositoryUrl, string.Empty, "SSO", true),
                new Credential(RepositoryFixture.UserName, RepositoryFixture.Password),
                AuthenticationData.Empty,
                Proxies.None));
            var reporting = new FiReReporting(fiReManager, new EnterpriseConverter(ApplicationInfo.CurrentApplicationInfo));

            var report = new FiReReport(
                RepositoryFixture.ProductType, RepositoryFixture.ProductCode, "059Z000", "HW-7", "351234567890123", string.Empty,
                "Refurbish", "USB", string.Empty, 120, 30, 90, "10.2.2", "10.2.3", FirmwareGrading.Upgrade,
                string.Empty, "Normal", "Normal", string.Empty, string.Empty, 4711, "OK", 0, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty);
            reporting.SendAsync(report).Wait(TimeSpan.FromMinutes(1));

            string kept = File.ReadAllText(Assert.Single(Directory.GetFiles(this.fixture.Server.ReportsFolder)));
            Assert.Contains("ReportUpdateStatus4", kept);
            Assert.Contains(RepositoryFixture.ProductCode, kept);
            Assert.Contains("351234567890123", kept);
            Assert.Contains("Upgrade", kept);
        }
    }
}
