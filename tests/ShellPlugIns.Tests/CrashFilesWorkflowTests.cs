using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.CrashFilesUpload;
using Nokia.CareSuite.PlugIns.CrashFilesWorkflow;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Xunit;

namespace ShellPlugIns.Tests
{
    public class CrashFilesWorkflowTests
    {
        private const string Device = "RM-1_059X1Z2_02.01_356000000000001";

        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }

            return condition();
        }

        [Fact]
        public void CrashFilesReadFromConnectedPhoneAreUploaded()
        {
            string crashFolder = Path.Combine(Path.GetTempPath(), "CrashFiles_" + Guid.NewGuid().ToString("N"));
            string serverFolder = crashFolder + "_server";
            using (var server = new CrashFileServer.CrashFileServer(serverFolder, "http://127.0.0.1:" + FreePort() + "/"))
            using (var store = new ShellPreferences(
                "<Preference Name='PhoneEssentials\\CrashTool'>" + crashFolder + "</Preference>" +
                "<Preference Name='CrashServer'>" + server.ServiceUrl + "</Preference>"))
            {
                server.Start();
                var selectedConnection = new SelectedConnection();
                var crashFilesManager = new PhoneCrashFilesManager(Path.Combine(crashFolder, Device));
                var workerModule = new WorkerModule(
                    new Feature("Product Information Reader", "Product Information Reader", null, new FeatureImplementation("Product Information Reader", typeof(PhoneInformation), () => new PhoneInformation()), true, false),
                    new Feature("Crash Files Manager", "Crash Files Manager", null, new FeatureImplementation("Crash Files Manager", typeof(PhoneCrashFilesManager), () => crashFilesManager), true, false));

                // Joined as ProductSupportToolForStore joins them.
                var crashFilesUpload = new CrashFilesUpload(store.Open(), store.Application, new SelectedProxy { Proxy = Proxies.None });
                var crashFilesWorkflow = new CrashFilesWorkflow(new DeviceOperationScheduler(), selectedConnection, new ApplicationNetworkMode(), workerModule, crashFilesUpload);

                selectedConnection.Connection = new PhoneConnection();

                string received = Path.Combine(serverFolder, Device);
                Assert.True(WaitFor(() => Directory.Exists(received) && Directory.GetFiles(received).Length == 2));
                Assert.Equal(new[] { "core.bin", "trace.xf" }, Directory.GetFiles(received).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("dump", File.ReadAllText(Path.Combine(received, "core.bin")));
                Assert.True(WaitFor(() => !Directory.Exists(Path.Combine(crashFolder, Device))));
                GC.KeepAlive(crashFilesWorkflow);
            }

            Directory.Delete(serverFolder, true);
            Directory.Delete(crashFolder, true);
        }

        /// <summary>The connected phone, as the connectivity reports it.</summary>
        private sealed class PhoneConnection : IConnection
        {
            public string ConnectionId { get { return "USB1"; } }

            public string ConnectionName { get { return "USB phone"; } }

            public string ProductType { get { return "RM-1"; } }

            public string ProductName { get { return "Phone"; } }

            public bool ProductIdentified { get { return true; } }

            public bool ProductConnected { get { return true; } }
        }

        /// <summary>The product's information reader feature.</summary>
        private sealed class PhoneInformation : IProductInformationReader
        {
            public string GetProductType() { return "RM-1"; }

            public string GetProductCode() { return "059X1Z2"; }

            public string GetSoftwareVersion() { return "02.01"; }

            public string GetImei() { return "356000000000001"; }
        }

        /// <summary>The product's crash files manager feature: it saves the phone's crash files in the device's folder.</summary>
        private sealed class PhoneCrashFilesManager : ICrashFilesManager
        {
            private readonly string folder;

            public PhoneCrashFilesManager(string folder)
            {
                this.folder = folder;
            }

            public string ReadAndDeleteCrashFiles(CancellationToken cancellationToken)
            {
                Directory.CreateDirectory(this.folder);
                File.WriteAllText(Path.Combine(this.folder, "core.bin"), "dump");
                File.WriteAllText(Path.Combine(this.folder, "trace.xf"), "trace");
                return "2 crash files read.";
            }
        }

        /// <summary>The worker plug-ins' features of the connected product.</summary>
        private sealed class WorkerModule : IFeatureHostModule
        {
            private readonly Feature[] features;

            public WorkerModule(params Feature[] features)
            {
                this.features = features;
            }

            public event EventHandler<FeatureUpdatedEventArgs> FeatureUpdated { add { } remove { } }

            public event EventHandler<FeatureUpdatedEventArgs> ActiveFeatureUpdated { add { } remove { } }

            public Feature GetFeature(string featureName)
            {
                return this.features.FirstOrDefault(f => f.Name == featureName);
            }

            public ReadOnlyCollection<Feature> GetFeatures()
            {
                return System.Array.AsReadOnly(this.features);
            }

            public void SetIsActive(string featureName, bool isActive)
            {
            }
        }
    }
}
