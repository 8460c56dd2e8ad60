// The firmware download plug-in (205) driven the way its view drives it: the user types a product
// code and presses Check online, then presses Download for the firmware found; the files come from
// the repository replacement into the download folder of the preferences.
namespace FiRe.Tests
{
    using System;
    using System.IO;
    using System.Threading;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.FiReIntegration;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.CareSuite.PlugIns.FirmwareDownload;
    using Nokia.CareSuite.PlugIns.ProductInformation;
    using Nokia.CareSuite.Preferences;
using TestSupport;
    using Xunit;
    using File = System.IO.File;

    public sealed class FirmwareDownloadTests : IClassFixture<RepositoryFixture>
    {
        private readonly RepositoryFixture fixture;

        public FirmwareDownloadTests(RepositoryFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void DownloadsTheFirmwareThatTheUserPicks()
        {
            // As the shell's RunInternal and the view's Initialize join them, signed in.
            var fiReManager = new FiReManager();
            fiReManager.SetConfiguration(new FiReManagerConfiguration(
                new FiReAccessChannel("Local repository", this.fixture.Server.AuthenticationUrl, string.Empty, this.fixture.Server.RepositoryUrl, string.Empty, "SSO", true),
                new Credential(RepositoryFixture.UserName, RepositoryFixture.Password),
                this.fixture.SignIn().AuthenticationData,
                Proxies.None));
            var fiRe = new Nokia.CareSuite.PlugIns.FiRe.FiRe(fiReManager, new FiReConverter());
            var downloader = new FirmwareDownloader(new DownloadManager(fiReManager, ApplicationInfo.CurrentApplicationInfo), fiRe);
            string target = Path.Combine(this.fixture.Folder, "firmware-download");
            var model = new FirmwareDownloadModel(
                new ApplicationNetworkMode(), new ProductInformation(), new SelectedConnection(), CreatePreferences(target), fiRe, downloader, new WebHelper());
            var view = new UserView();
            var presenter = new FirmwareDownloadPresenter(view, model);
            var completed = new ManualResetEvent(false);
            FirmwareDownloadCompletedEventArgs result = null;
            downloader.DownloadCompleted += (sender, e) =>
            {
                result = e;
                completed.Set();
            };
            presenter.Activate();

            presenter.HandleProductCodeTextChanged(RepositoryFixture.ProductCode);
            presenter.HandleCheckAvailability(RepositoryFixture.ProductCode);
            Assert.True(view.FirmwareFound.WaitOne(60000));
            Assert.True(view.Error == null, view.Error);
            Assert.Equal(RepositoryFixture.ProductType, view.FirmwareInfo.ProductType);
            presenter.HandleDownloadClick(view.FirmwareInfo.ProductType, RepositoryFixture.ProductCode, view.FirmwareInfo.SoftwareVersion, true);

            Assert.True(completed.WaitOne(60000));
            Assert.Null(result.VariantPackageDownloadException);
            Assert.False(result.IsCanceled);
            string source = Path.Combine(this.fixture.Folder, RepositoryFixture.ProductType, RepositoryFixture.ProductCode);
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "content", "firmware.bin")), File.ReadAllBytes(Path.Combine(target, "content", "firmware.bin")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "059Z001.vpl")), File.ReadAllBytes(Path.Combine(target, "059Z001.vpl")));
            presenter.Deactivate();
        }

        /// <summary>
        /// The project's Preferences with the application preferences in one file (the test runner
        /// has no entry assembly), holding the download folder.
        /// </summary>
        private static IPreferences CreatePreferences(string downloadFolder)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='FiRe.Tests'></Preferences>");
            var preferences = new ApplicationPreferencesInFile(new Preferences(ApplicationInfo.CurrentApplicationInfo), path);
            preferences.GetApplicationPreferenceAccessor().Write("DataPackagesDownloadPath", downloadFolder);
            return preferences;
        }

        /// <summary>
        /// Shows the presenter's answers as the view would; tells when the firmware info is shown.
        /// </summary>
        private sealed class UserView : IFirmwareDownloadView
        {
            public readonly ManualResetEvent FirmwareFound = new ManualResetEvent(false);

            public FirmwareInfo FirmwareInfo { get; private set; }

            public void SetFirmwareInfo(FirmwareInfo firmwareInfo)
            {
                this.FirmwareInfo = firmwareInfo;
                this.FirmwareFound.Set();
            }

            public string Error { get; private set; }

            public void ShowError(string message)
            {
                this.Error = message;
                this.FirmwareFound.Set();
            }

            public void DisableCheckAvailability() { }
            public void EnableCheckAvailability() { }
            public void EnableDownloadAvailability() { }
            public void DisableDownloadAvailability() { }
            public void SetProgressIndicator(bool show) { }
            public void SetProductCode(string productCode) { }
            public void ClearSoftwareVersion() { }
            public void ClearProductCode() { }
            public void ClearVariantName() { }
            public void ClearEstimatedSize() { }
            public void ShowCheckInfo() { }
            public void HideCheckInfo() { }
            public void ShowDownloadInfo(string message) { }
            public void HideDownloadInfo() { }
            public void ShowNetworkWarning() { }
            public void HideNetworkWarning() { }
            public void HideError() { }
        }
    }
}
