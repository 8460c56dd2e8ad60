using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Net.SelectedProxy;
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

                // Joined as ProductSupportToolForStore joins it.
                var signInWorkflow = new SignInWorkflow(
                    networkMode,
                    fireManager,
                    store.Open(),
                    new SelectedProxy { Proxy = Proxies.None },
                    store.Application,
                    "ShellPlugIns.Tests." + Guid.NewGuid().ToString("N"),
                    null);

                string shownServer = null;
                EventHandler signIn = null;
                signIn = (sender, e) =>
                {
                    SignInView view = Application.OpenForms.OfType<SignInView>().FirstOrDefault();
                    if (view == null || !view.Visible)
                    {
                        return;
                    }

                    Application.Idle -= signIn;
                    shownServer = Find<ComboBox>(view, "serverConfigurationComboBox").Text;
                    Find<TextBox>(view, "userNameTextBox").Text = "technician";
                    Find<TextBox>(view, "passwordTextBox").Text = "secret";
                    Find<Button>(view, "signInButton").PerformClick();
                };
                Application.Idle += signIn;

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
    }
}
