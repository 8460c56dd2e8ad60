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
            this.SelectedConnection = new SelectedConnection();
            this.DeltaIsi = new DeltaIsi(this.SelectedConnection);
            this.DeltaIsi.Initialize();
            this.DeltaFlash = new DeltaFlash(this.SelectedConnection);
            this.DeltaFlash.Initialize();
            this.SelectedConnection.Connection = this.merakConnectivity.GetAllConnections().Single();
            // A phone that shows up anew (as in another mode) is selected, as the shell's connection
            // selection does; while a job blocks the selection, the same phone's new connection is
            // still taken and the refusal ignored, as there.
            this.merakConnectivity.ConnectionAdded += (sender, e) =>
            {
                try
                {
                    this.SelectedConnection.Connection = e.Connection;
                }
                catch (InvalidOperationException)
                {
                }
            };
        }

        public DeltaIsi DeltaIsi { get; private set; }

        public DeltaFlash DeltaFlash { get; private set; }

        public SelectedConnection SelectedConnection { get; private set; }

        public void Dispose()
        {
            this.SelectedConnection.Connection = null;
            this.DeltaIsi.Dispose();
            this.DeltaFlash.Dispose();
            this.merakConnectivity.Dispose();
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(path);
        }
    }
}
