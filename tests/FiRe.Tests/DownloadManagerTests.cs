namespace FiRe.Tests
{
    using System.IO;
    using System.Threading;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.FiRe.Authentication;
    using Xunit;
    using File = System.IO.File;

    public sealed class DownloadManagerTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture fixture;

        public DownloadManagerTests(RepositoryFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void DownloadsAVariantPackageWithProgress()
        {
            var fiReManager = new FiReManager();
            fiReManager.SetConfiguration(new FiReManagerConfiguration(
                new FiReAccessChannel("Local repository", this.fixture.Server.AuthenticationUrl, string.Empty, this.fixture.Server.RepositoryUrl, string.Empty, "SSO", true),
                new Credential(RepositoryFixture.UserName, RepositoryFixture.Password),
                AuthenticationData.Empty,
                Proxies.None));
            var downloadManager = new DownloadManager(fiReManager, ApplicationInfo.CurrentApplicationInfo);
            var completed = new ManualResetEvent(false);
            DownloadTask result = null;
            long lastBytesReceived = 0;
            downloadManager.DownloadProgressChanged += (sender, e) => lastBytesReceived = e.Task.BytesReceived;
            downloadManager.DownloadCompleted += (sender, e) =>
            {
                result = e.Task;
                completed.Set();
            };
            string target = Path.Combine(this.fixture.Folder, "downloaded");

            downloadManager.StartDownload(new VariantPackageDownloadTask(
                RepositoryFixture.ProductType, RepositoryFixture.ProductCode, "10.2.3", true, true, target));

            Assert.True(completed.WaitOne(60000));
            Assert.Null(result.Error);
            Assert.Equal(DownloadTaskState.Completed, result.State);
            Assert.True(lastBytesReceived >= 300000);
            string source = Path.Combine(this.fixture.Folder, RepositoryFixture.ProductType, RepositoryFixture.ProductCode);
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "content", "firmware.bin")), File.ReadAllBytes(Path.Combine(target, "content", "firmware.bin")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "059Z001.vpl")), File.ReadAllBytes(Path.Combine(target, "059Z001.vpl")));
        }
    }
}
