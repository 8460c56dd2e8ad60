using System;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;

namespace GammaPlugIns.Tests
{
    /// <summary>
    /// A simulated Gamma phone from the given keys, connected and selected as the shell joins it,
    /// with the Gamma adaptation on it.
    /// </summary>
    internal sealed class ConnectedGammaPhone : IDisposable
    {
        private readonly string path = Path.GetTempFileName();
        private readonly DeltaConnectivity deltaConnectivity;

        public ConnectedGammaPhone(params string[] keys)
        {
            File.WriteAllLines(this.path, new[] { "device = Gamma", "media = USB", "port = USB1", "product.name = Nokia X", "product.code = 0421 06E4" }.Concat(keys));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, this.path);
            StandInPhone.Reset();
            var fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            this.deltaConnectivity = new DeltaConnectivity(fuseConnectivity, new DefaultDeltaConnectivityFilter());
            this.deltaConnectivity.Initialize();
            this.SelectedConnection = new SelectedConnection();
            this.GammaIsi = new GammaIsi(this.SelectedConnection, new DataPackage());
            this.GammaIsi.Initialize();
            this.SelectedConnection.Connection = this.deltaConnectivity.GetAllConnections().Single();
        }

        public SelectedConnection SelectedConnection { get; private set; }

        public GammaIsi GammaIsi { get; private set; }

        public void Dispose()
        {
            this.SelectedConnection.Connection = null;
            this.GammaIsi.Dispose();
            this.deltaConnectivity.Dispose();
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(this.path);
            File.Delete(this.path + ".gamma-mode");
        }
    }

    /// <summary>
    /// A simulated Gamma phone from the given keys that shows up only in its flash (fastboot)
    /// mode, as a phone to be recovered does: no connection is selected for it.
    /// </summary>
    internal sealed class GammaPhoneInFlashMode : IDisposable
    {
        private readonly string path = Path.GetTempFileName();

        public GammaPhoneInFlashMode(params string[] keys)
        {
            File.WriteAllLines(this.path, new[] { "device = Gamma", "gamma.productmode = Fastboot", "gamma.serialnumber = 0123ABCD" }.Concat(keys));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, this.path);
            StandInPhone.Reset();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(this.path);
            File.Delete(this.path + ".gamma-mode");
        }
    }
}
