using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.Downloads;
using Nokia.CareSuite.PlugIns.FirmwareDownload;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.SignIn;
using Nokia.CareSuite.PlugIns.SignInWorkflow;
using Xunit;

namespace ShellPlugIns.Tests
{
    public class SignInWorkflowTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Joins the sign-in as ProductSupportToolForStore joins it.</summary>
        private static SignInWorkflow JoinSignIn(ApplicationNetworkMode networkMode, IFiReManager fireManager, ShellPreferences store)
        {
            return new SignInWorkflow(
                networkMode,
                fireManager,
                store.Open(),
                new SelectedProxy { Proxy = Proxies.None },
                store.Application,
                "ShellPlugIns.Tests." + Guid.NewGuid().ToString("N"),
                null);
        }

        /// <summary>Signs in as the technician of the repository's users.txt when the sign-in dialog shows.</summary>
        private static void SignInWhenAsked(Action<SignInView> shown)
        {
            EventHandler signIn = null;
            signIn = (sender, e) =>
            {
                SignInView view = Application.OpenForms.OfType<SignInView>().FirstOrDefault();
                if (view == null || !view.Visible)
                {
                    return;
                }

                Application.Idle -= signIn;
                shown(view);
                Find<TextBox>(view, "userNameTextBox").Text = "technician";
                Find<TextBox>(view, "passwordTextBox").Text = "secret";
                Find<Button>(view, "signInButton").PerformClick();
            };
            Application.Idle += signIn;
        }

        private static bool PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (!condition() && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            return condition();
        }

        [Fact]
        public void SignInOnGoingOnlineAndSignOutOnGoingOffline()
        {
            // The firmware repository stand-in on the address of the shipped usergroupsconfiguration.cfg.
            string folder = Path.Combine(Path.GetTempPath(), "SignIn_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "users.txt"), "technician = secret\n");
            using (var server = new FiReRepositoryServer.RepositoryServer(folder, "http://127.0.0.1:8085/"))
            using (var store = new ShellPreferences(string.Empty))
            {
                server.Start();
                var networkMode = new ApplicationNetworkMode();
                IFiReManager fireManager = new FiReManager();

                SignInWorkflow signInWorkflow = JoinSignIn(networkMode, fireManager, store);
                string shownServer = null;
                SignInWhenAsked(view => shownServer = Find<ComboBox>(view, "serverConfigurationComboBox").Text);

                Assert.True(networkMode.SetOnlineMode(true));
                Assert.Equal("Local", shownServer);
                Assert.True(networkMode.IsOnlineMode);
                Assert.Equal("technician", fireManager.Configuration.Credential.UserName);
                Assert.Equal(server.RepositoryUrl, fireManager.Configuration.AccessChannel.RepositoryUrl);

                Assert.True(networkMode.SetOnlineMode(false));
                Assert.False(networkMode.IsOnlineMode);
                GC.KeepAlive(signInWorkflow);
            }

            Directory.Delete(folder, true);
        }

        [Fact]
        public void AfterSignInTheFirmwareDownloadOfAProductCodeShowsInTheDownloadsView()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SignIn_" + Guid.NewGuid().ToString("N"));
            string variant = Path.Combine(folder, "RM-920", "059N0K3");
            Directory.CreateDirectory(variant);
            File.WriteAllText(Path.Combine(folder, "users.txt"), "technician = secret\n");
            File.WriteAllText(Path.Combine(variant, "variant.txt"), "name = Papi RM-920 EURO\nswVersion = 12.0.011\n");
            File.WriteAllText(Path.Combine(variant, "rm920.vpl"), "<VariantPackingList><Variant><VariantIdentification><TypeDesignator>RM-920</TypeDesignator></VariantIdentification></Variant></VariantPackingList>");
            File.WriteAllBytes(Path.Combine(variant, "rm920.mcu"), new byte[4096]);
            string downloads = Path.Combine(folder, "Downloads");
            using (var server = new FiReRepositoryServer.RepositoryServer(folder, "http://127.0.0.1:8085/"))
            using (var store = new ShellPreferences("<Preference Name='DataPackagesDownloadPath'>" + Path.Combine(downloads, "Products") + "</Preference>"))
            {
                server.Start();
                var networkMode = new ApplicationNetworkMode();
                IFiReManager fireManager = new FiReManager();
                SignInWorkflow signInWorkflow = JoinSignIn(networkMode, fireManager, store);
                SignInWhenAsked(view => { });
                Assert.True(networkMode.SetOnlineMode(true));

                // The downloads view and the firmware download dialog, joined as the main window joins them.
                var downloadManager = new DownloadManager(fireManager, store.Application);
                var downloadsView = new DownloadsView();
                downloadsView.Initialize(downloadManager);
                var mainWindow = new Form();
                mainWindow.Controls.Add(downloadsView);
                mainWindow.Show();
                var firmwareDownload = new FirmwareDownloadView();
                firmwareDownload.Initialize(downloadManager, networkMode, new ProductInformation(), new SelectedConnection(), store.Open(), new Nokia.CareSuite.PlugIns.FiRe.FiRe(fireManager, new FiReConverter()));
                firmwareDownload.Show(mainWindow);

                Find<TextBox>(firmwareDownload, "ProductCode").Text = "059N0K3";
                Find<Button>(firmwareDownload, "CheckAvaiability").PerformClick();
                Assert.True(PumpUntil(() => Find<Button>(firmwareDownload, "Download").Enabled));
                Assert.Equal("12.0.011", Find<Label>(firmwareDownload, "SoftwareVersion").Text);

                Find<Button>(firmwareDownload, "Download").PerformClick();
                DataGridView grid = Find<DataGridView>(downloadsView, "DataGridView");
                Assert.True(PumpUntil(() => Directory.Exists(downloads) && Directory.GetFiles(downloads, "rm920.mcu", SearchOption.AllDirectories).Length == 1));
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Data package", grid.Rows[0].Cells["DownloadItemColumn"].Value);

                firmwareDownload.Close();
                mainWindow.Close();
                GC.KeepAlive(signInWorkflow);
            }

            Directory.Delete(folder, true);
        }
    }
}
