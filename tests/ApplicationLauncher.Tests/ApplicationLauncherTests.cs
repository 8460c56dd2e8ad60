using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nokia.Api.Credentials;
using Nokia.CareSuite.Applications.ApplicationLauncher;
using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
using Nokia.CareSuite.Applications.ApplicationLauncher.Controls;
using Nokia.CareSuite.Applications.ApplicationLauncher.InfoService;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
using Nokia.CareSuite.Applications.ApplicationLauncher.Preferences;
using Nokia.CareSuite.Applications.ApplicationLauncher.Preferences.ProxyPreferences;
using Nokia.CareSuite.Applications.ApplicationLauncher.SignIn;
using Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using AuthenticationMethod = Nokia.FiRe.Repository.AuthenticationMethod;
using ServerConfiguration = Nokia.FiRe.Repository.ServerConfiguration;
using Xunit;

namespace ApplicationLauncher.Tests
{
    public class ApplicationLauncherTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now + Timeout;
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "Timed out.");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>An address on a free local port for the repository's local replacement.</summary>
        private static string FreeAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();
            return address;
        }

        /// <summary>Stores the technician's sign-in at the repository's local replacement, which asks for no authentication.</summary>
        private static void SignIn(CredentialStore store, string uniqueId, string address)
        {
            store.WriteCredentials(uniqueId, new UserCredential("technician", "secret", new ServerConfiguration
            {
                Name = "Local",
                AuthenticationMethod = AuthenticationMethod.None,
                AuthenticationRequired = false,
                AuthenticationUrl = address + "auth",
                RepositoryUrl = address + "repository",
                ReleaseNotesUrl = string.Empty,
                ServiceBreakNotificationUrl = string.Empty
            }));
        }

        private static ApplicationLauncherModel CreateModel(IApplicationInfoService infoService, LauncherPreferences preferences)
        {
            var updateService = new ApplicationUpdateService(new ProxyHelper(preferences.Preferences));
            updateService.ReadUpdateInformations(infoService.Applications);
            return new ApplicationLauncherModel(infoService, updateService, new SignInAdapter(null, null, null, null, null));
        }

        [Fact]
        public void ListsTheInstalledApplicationsAndRunsThePickedOne()
        {
            using (var applications = new InstalledApplications())
            using (var preferences = new LauncherPreferences())
            {
                string name = applications.Install("4701", string.Empty, "Writes a marker");
                var infoService = new ApplicationInfoService();
                infoService.ScanApplications();

                ApplicationSoftwareInfo picked = infoService.Applications.Single(a => a.FriendlyName == name);
                Assert.Equal("Writes a marker", picked.Description);
                Assert.Equal("1.0.0.0", picked.Version);

                using (ApplicationLauncherModel model = CreateModel(infoService, preferences))
                {
                    string error = null;
                    model.ModelErrorOccurred += (s, e) => error = e.ErrorMessage;
                    model.RunApplication(picked);

                    WaitFor(() => error != null || File.Exists(Path.Combine(applications.Folder, "marker.txt")));
                    Assert.Null(error);
                }
            }
        }

        [Fact]
        public void ChecksDownloadsWithProgressCancelsAndInstallsAnUpdate()
        {
            string address = FreeAddress();

            string serverFolder = Path.Combine(Path.GetTempPath(), "LauncherRepository_" + Guid.NewGuid().ToString("N"));
            string packet = Path.Combine(serverFolder, "packets", "4702", "1");
            Directory.CreateDirectory(packet);
            InstalledApplications.BuildMarkerProgram(Path.Combine(packet, "Setup.exe"), "2.0.0.0");
            File.WriteAllText(Path.Combine(packet, "packet.txt"), "version = 2.0.0.0\n");
            File.WriteAllBytes(Path.Combine(packet, "data.bin"), new byte[32 * 1024 * 1024]);

            string uniqueId = "ApplicationLauncher.Tests." + Guid.NewGuid().ToString("N");
            using (var server = new FiReRepositoryServer.RepositoryServer(serverFolder, address))
            using (var applications = new InstalledApplications())
            using (var preferences = new LauncherPreferences())
            using (var store = new CredentialStore())
            {
                server.Start();
                SignIn(store, uniqueId, address);
                string name = applications.Install("4702", uniqueId, "Updatable");
                var infoService = new ApplicationInfoService();
                infoService.ScanApplications();

                using (ApplicationLauncherModel model = CreateModel(infoService, preferences))
                {
                    ApplicationUpdateInfo update = model.ApplicationUpdatesList.Single(u => u.ApplicationInfo.FriendlyName == name);
                    var statuses = new BlockingCollection<UpdateProcessEventArgs>();
                    var downloads = new BlockingCollection<PacketDownloadEventArgs>();
                    model.UpdateProcessStatusChanged += (s, e) => statuses.Add(e);
                    model.PacketDownloadStatusChanged += (s, e) => downloads.Add(e);

                    model.CheckForUpdates(update);
                    UpdateProcessEventArgs checkedStatus;
                    Assert.True(statuses.TryTake(out checkedStatus, Timeout));
                    Assert.Null(checkedStatus.Error);
                    Assert.Equal(UpdateStatus.OutOfDate, checkedStatus.Status);
                    Assert.Equal("2.0.0.0", update.InstallationPacket.Version);

                    // Cancelled at its first progress report, as the user's Cancel link does.
                    model.DownloadUpdate(update);
                    PacketDownloadEventArgs report;
                    Assert.True(downloads.TryTake(out report, Timeout));
                    Assert.False(report.Error);
                    model.CancelDownloadUpdate(update);
                    do
                    {
                        Assert.True(downloads.TryTake(out report, Timeout));
                    }
                    while (!report.Finished && !report.Error);
                    Assert.True(report.Cancelled);

                    model.DownloadUpdate(update);
                    int progressReports = 0;
                    do
                    {
                        Assert.True(downloads.TryTake(out report, Timeout));
                        Assert.False(report.Error, report.Exception == null ? null : report.Exception.ToString());
                        progressReports++;
                    }
                    while (!report.Finished);
                    Assert.False(report.Cancelled);
                    Assert.True(progressReports > 1);
                    Assert.True(File.Exists(update.InstallationExecutablePath));

                    var installed = new ManualResetEvent(false);
                    model.InstallationProgressChanged += (s, e) => { if (e.Finished) { installed.Set(); } };
                    model.InstallUpdate(update);
                    Assert.True(installed.WaitOne(Timeout));
                    WaitFor(() => File.Exists(Path.Combine(update.InstallationExecutableFolder, "marker.txt")));
                    Directory.Delete(update.InstallationExecutableFolder, true);
                }

                store.InvalidateCredentials(uniqueId);
            }

            Directory.Delete(serverFolder, true);
        }

        [Fact]
        public void ShowsTheCredentialStatusAndInvalidatesTheCredentialsOnSignOut()
        {
            string uniqueId = "ApplicationLauncher.Tests." + Guid.NewGuid().ToString("N");
            using (var applications = new InstalledApplications())
            using (var preferences = new LauncherPreferences())
            using (var store = new CredentialStore())
            {
                store.WriteCredentials(uniqueId, new UserCredential("technician", "secret", new ServerConfiguration { Name = "Local" }));
                string name = applications.Install("4703", uniqueId, "Signed in");
                var infoService = new ApplicationInfoService();
                infoService.ScanApplications();
                var updateService = new ApplicationUpdateService(new ProxyHelper(preferences.Preferences));
                updateService.ReadUpdateInformations(infoService.Applications);

                // Joined as the launcher's Main joins it.
                using (var form = new ApplicationLauncherMainFormView(
                    infoService,
                    updateService,
                    new PreferencesEditorModel(),
                    new SelectedProxy { Proxy = Proxies.None },
                    new FormHost(),
                    preferences.Application,
                    preferences.Preferences))
                {
                    form.Initialize();
                    form.Show();
                    Application.DoEvents();

                    ApplicationLaunchDisplay display = FindAll<ApplicationLaunchDisplay>(form).Single(d => d.ApplicationInfo.FriendlyName == name);
                    var signOut = Find<LinkLabel>(display, "signOutLinkLabel");
                    Assert.True(signOut.Visible);

                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(signOut, new object[] { new LinkLabelLinkClickedEventArgs(null) });
                    Application.DoEvents();

                    Assert.False(signOut.Visible);
                    Assert.Null(store.ReadCredentials(uniqueId));
                    form.Close();
                }
            }
        }

        // An update found by the check shows the new-version notice at the bottom of the window.
        [Fact]
        public void AnUpdateFoundShowsTheNewVersionNotice()
        {
            string address = FreeAddress();

            string serverFolder = Path.Combine(Path.GetTempPath(), "LauncherRepository_" + Guid.NewGuid().ToString("N"));
            string packet = Path.Combine(serverFolder, "packets", "4704", "1");
            Directory.CreateDirectory(packet);
            InstalledApplications.BuildMarkerProgram(Path.Combine(packet, "Setup.exe"), "2.0.0.0");
            File.WriteAllText(Path.Combine(packet, "packet.txt"), "version = 2.0.0.0\n");

            string uniqueId = "ApplicationLauncher.Tests." + Guid.NewGuid().ToString("N");
            using (var server = new FiReRepositoryServer.RepositoryServer(serverFolder, address))
            using (var applications = new InstalledApplications())
            using (var preferences = new LauncherPreferences())
            using (var store = new CredentialStore())
            {
                server.Start();
                SignIn(store, uniqueId, address);
                string name = applications.Install("4704", uniqueId, "Updatable");
                var infoService = new ApplicationInfoService();
                infoService.ScanApplications();
                var updateService = new ApplicationUpdateService(new ProxyHelper(preferences.Preferences));
                updateService.ReadUpdateInformations(infoService.Applications);

                using (var form = new ApplicationLauncherMainFormView(
                    infoService,
                    updateService,
                    new PreferencesEditorModel(),
                    new SelectedProxy { Proxy = Proxies.None },
                    new FormHost(),
                    preferences.Application,
                    preferences.Preferences))
                {
                    form.Initialize();
                    form.Show();
                    Application.DoEvents();
                    Control notice = Find<Control>(form, "newVersionPanel");
                    Assert.False(notice.Visible);

                    ApplicationUpdateDisplay display = FindAll<ApplicationUpdateDisplay>(form).Single(d => d.ApplicationUpdateInfo.ApplicationInfo.FriendlyName == name);
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Find<LinkLabel>(display, "commandLinkLabel"), new object[] { new LinkLabelLinkClickedEventArgs(null) });

                    WaitFor(() => notice.Visible);
                    Assert.Equal(UpdateStatus.OutOfDate, display.ApplicationUpdateInfo.UpdateStatus);
                    form.Close();
                }

                store.InvalidateCredentials(uniqueId);
            }

            Directory.Delete(serverFolder, true);
        }

        private static System.Collections.Generic.IEnumerable<T> FindAll<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }

                foreach (T found in FindAll<T>(child))
                {
                    yield return found;
                }
            }
        }

        [Fact]
        public void PreferencesEditorChangesTheProxyAndRefusesAnAddressWithSpaces()
        {
            using (var preferences = new LauncherPreferences())
            {
                var proxyHelper = new ProxyHelper(preferences.Preferences);
                var model = new PreferencesEditorModel();
                model.AddPreferencesTab(new ProxyPreferencesView(preferences.Preferences, "Proxy"));
                using (var editor = new PreferencesEditorView())
                {
                    editor.Initialize(model);
                    editor.Show();
                    Application.DoEvents();

                    Find<RadioButton>(editor, "manualProxyRadioButton").Checked = true;
                    Find<TextBox>(editor, "addressTextBox").Text = "proxy host";
                    Find<MaskedTextBox>(editor, "portTextBox").Text = "8080";

                    string warning = null;
                    EventHandler closeWarning = null;
                    closeWarning = (sender, e) =>
                    {
                        WarningDialog dialog = Application.OpenForms.OfType<WarningDialog>().FirstOrDefault();
                        if (dialog != null)
                        {
                            Application.Idle -= closeWarning;
                            warning = string.Join(" ", FindAll<Control>(dialog).Select(c => c.Text));
                            dialog.Close();
                        }
                    };
                    Application.Idle += closeWarning;
                    Find<Button>(editor, "applyButton").PerformClick();

                    Assert.Contains("Proxy address cannot contain spaces.", warning);
                    Assert.Equal(ProxyType.None, proxyHelper.SelectedProxy.Proxy.ProxyType);

                    Find<TextBox>(editor, "addressTextBox").Text = "127.0.0.1";
                    Find<Button>(editor, "applyButton").PerformClick();

                    var proxy = (ManualProxy)proxyHelper.SelectedProxy.Proxy;
                    Assert.Equal("127.0.0.1", proxy.Address);
                    Assert.Equal(8080, proxy.Port);
                }
            }
        }

        [Fact]
        public void ASecondSessionDoesNotGetTheSessionMutex()
        {
            string name = "ApplicationLauncher.Tests." + Guid.NewGuid().ToString("N");
            using (var first = new SessionMutex(name))
            {
                Assert.True(first.Created);
                bool secondCreated = true;
                var second = new Thread(() =>
                {
                    using (var mutex = new SessionMutex(name))
                    {
                        secondCreated = mutex.Created;
                    }
                });
                second.Start();
                second.Join();
                Assert.False(secondCreated);
            }
        }

        [Fact]
        public void AnItemAssignedThroughTheIndexerTakesTheOldItemsPlaceInTheList()
        {
            using (var list = new UserControlList())
            {
                var first = new Label { Text = "Care Suite" };
                var second = new Label { Text = "Product Support Tool" };
                var replacement = new Label { Text = "Multi Software Updater" };
                list.Items.Add(new UserControlListItem(first));
                list.Items.Add(new UserControlListItem(second));

                list.Items[0] = new UserControlListItem(replacement);

                var hosted = list.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Control>();
                Assert.Equal(new Control[] { replacement, second }, hosted);
            }
        }

        [Fact]
        public void ASeparatorTurnedVerticalBeforeItIsShownKeepsItsLengthAndTakesTheThickness()
        {
            using (var separator = new Separator { Size = new System.Drawing.Size(300, 20) })
            {
                separator.Orientation = Orientation.Vertical;

                Assert.Equal(new System.Drawing.Size(SystemInformation.Border3DSize.Width, 300), separator.Size);
            }
        }
    }
}
