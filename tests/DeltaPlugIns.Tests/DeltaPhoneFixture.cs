using System;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.ProductAdaptation;

namespace DeltaPlugIns.Tests
{
    /// <summary>
    /// A simulated Delta phone in normal mode, selected over its raw USB (Merak) connection and
    /// attached to the Delta ISI adaptation as the plug-ins import it.
    /// </summary>
    internal sealed class DeltaPhoneFixture : IDisposable
    {
        private readonly string path = Path.GetTempFileName();
        private readonly MerakConnectivity merakConnectivity;
        private readonly SelectedConnection selectedConnection;

        public DeltaPhoneFixture(params string[] extraKeys)
        {
            File.WriteAllLines(path, new[]
            {
                "device = Delta", "media = USB", "product.code = 0421 0704", "usb.interface = 00",
                "product.series = RM-980", "product.name = Nokia X", "delta.productcode = 059V1T0",
                "delta.psn = AB1234567", "software.version = 1.2.4.1\\n19-03-14\\nRM-980", "delta.imei = 356789012345678",
            }.Concat(extraKeys));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            this.merakConnectivity = new MerakConnectivity(new DefaultMerakConnectivityFilter());
            this.merakConnectivity.Initialize();
            this.selectedConnection = new SelectedConnection();
            this.DeltaIsi = new DeltaIsi(this.selectedConnection);
            this.DeltaIsi.Initialize();
            this.selectedConnection.Connection = this.merakConnectivity.GetAllConnections().Single();
        }

        public DeltaIsi DeltaIsi { get; private set; }

        public void Dispose()
        {
            this.selectedConnection.Connection = null;
            this.DeltaIsi.Dispose();
            this.merakConnectivity.Dispose();
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(path);
        }
    }
}
