// What the tests share: the project's Preferences with the application preferences in one
// file (the test runner has no entry assembly), the application that they belong to, the
// repository replacement (stubs/FiReRepositoryServer) and the project's download manager
// signed in to it, and a wait that keeps the UI thread's messages flowing.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FiReRepositoryServer;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.Preferences;
using TestSupport;
using Nokia.FiRe.Authentication;
using Xunit;

namespace DataPackages.Tests
{
    internal static class Shared
    {
        public static IPreferences CreatePreferences(string dataPackagesFolder)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='DataPackages.Tests'></Preferences>");
            var preferences = new ApplicationPreferencesInFile(new Preferences(new TestApplicationInfo()), path);
            preferences.GetApplicationPreferenceAccessor().Write("DataPackagesDownloadPath", dataPackagesFolder);
            preferences.GetApplicationPreferenceAccessor().WriteMany("DataPackagesSearchPath", new[] { dataPackagesFolder });
            return preferences;
        }

        public static DownloadManager CreateDownloadManager(RepositoryServer server)
        {
            var fiReManager = new FiReManager();
            fiReManager.SetConfiguration(new FiReManagerConfiguration(
                new FiReAccessChannel("Local repository", server.AuthenticationUrl, string.Empty, server.RepositoryUrl, string.Empty, "SSO", true),
                new Credential(Repository.UserName, Repository.Password),
                AuthenticationData.Empty,
                Proxies.None));
            return new DownloadManager(fiReManager, ApplicationInfo.CurrentApplicationInfo);
        }

        public static void WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "Timed out.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>The repository replacement on a free loopback port over a folder with one variant package.</summary>
    public sealed class Repository : IDisposable
    {
        public const string ProductType = "RM-1001";
        public const string ProductCode = "059Z001";
        public const string UserName = "servicepoint";
        public const string Password = "secret";

        public Repository()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "datapackages-tests-" + Guid.NewGuid().ToString("N"));
            string variantFolder = Path.Combine(this.Folder, ProductType, ProductCode);
            Directory.CreateDirectory(Path.Combine(variantFolder, "content"));
            File.WriteAllText(Path.Combine(this.Folder, "users.txt"), UserName + " = " + Password + "\n");
            File.WriteAllText(Path.Combine(this.Folder, ProductType, "product.txt"), "marketName = Test Phone 1001\n");
            File.WriteAllText(Path.Combine(variantFolder, "variant.txt"), "name = Europe\nswVersion = 10.2.3\n");
            File.WriteAllText(Path.Combine(variantFolder, ProductCode + ".vpl"), "<VariantPackingList />");
            File.WriteAllBytes(Path.Combine(variantFolder, "content", "firmware.bin"), new byte[300000]);

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            this.Server = new RepositoryServer(this.Folder, "http://127.0.0.1:" + port + "/");
            this.Server.Start();
        }

        public string Folder { get; private set; }

        public RepositoryServer Server { get; private set; }

        public void Dispose()
        {
            this.Server.Dispose();
            Directory.Delete(this.Folder, true);
        }
    }
}
