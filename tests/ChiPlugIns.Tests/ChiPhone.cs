using System;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;

namespace ChiPlugIns.Tests
{
    /// <summary>
    /// A simulated Chi test product (USB PID 0660, test endpoint on interface 5) with the given
    /// values, connected to a ChiTest as the shell's RunInternal joins them.
    /// </summary>
    internal sealed class ChiPhone : IDisposable
    {
        private readonly string path;
        private readonly Wp8Connectivity wp8Connectivity;
        private readonly SelectedConnection selectedConnection;
        private readonly ChiTestConnection chiTestConnection;

        public ChiPhone(params string[] values)
        {
            path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Chi", "media = USB", "port = USB1&5", "product.code = 0421 0660",
                "product.series = RM-914", "product.name = Lumia 520",
            }.Concat(values));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            var fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
            wp8Connectivity.Initialize();
            selectedConnection = new SelectedConnection();
            chiTestConnection = new ChiTestConnection(selectedConnection);
            chiTestConnection.Initialize();
            ChiTest = new ChiTest(chiTestConnection, new DataPackage());
            ChiTest.Initialize();
            selectedConnection.Connection = wp8Connectivity.GetAllConnections().Single();
        }

        public ChiTest ChiTest { get; private set; }

        /// <summary>
        /// Plugs in a reference phone (a Chi test product too) with the given ports and values.
        /// </summary>
        public void ConnectReferencePhone(params string[] values)
        {
            File.WriteAllLines(path + ".reference", new[] { "device = Chi", "product.code = 0421 0660", "product.series = RM-914" }.Concat(values));
            Environment.SetEnvironmentVariable(ReferencePhone.EnvironmentVariable, path + ".reference");
        }

        public void Dispose()
        {
            selectedConnection.Connection = null;
            ChiTest.Dispose();
            chiTestConnection.Dispose();
            wp8Connectivity.Dispose();
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(path);
            Environment.SetEnvironmentVariable(ReferencePhone.EnvironmentVariable, null);
            File.Delete(path + ".reference");
        }
    }
}
