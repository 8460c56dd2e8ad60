using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Xunit;

namespace ChiAdaptation.Tests
{
    public class ChiTests
    {
        [Fact]
        public void ChiPhoneIsReadyThenGoesBackWhenUnplugged()
        {
            // A Chi test product: USB PID 0660, its test endpoint on interface &5.
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Chi", "media = USB", "port = USB1&5", "product.code = 0421 0660",
                "product.series = RM-914", "product.name = Lumia 520",
            });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                // As the shell's RunInternal joins them.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                wp8Connectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var chiTestConnection = new ChiTestConnection(selectedConnection);
                chiTestConnection.Initialize();
                var chiTest = new ChiTest(chiTestConnection, new DataPackage());
                chiTest.Initialize();
                var states = new List<ChiTestState>();
                chiTest.StateChanged += (sender, e) => states.Add(e.NewState);

                selectedConnection.Connection = wp8Connectivity.GetAllConnections().Single();

                Assert.True(states.Last().IsReady);
                Assert.NotNull(chiTest.GetConnection());

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.False(chiTest.IsProductConnected);
                chiTest.Dispose();
                chiTestConnection.Dispose();
                wp8Connectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }

        [Fact]
        public void ChiPackageWhoseFileIsMissingIsNotHandedOut()
        {
            var path = Path.GetTempFileName();
            var vplPath = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "device = Chi", "media = USB", "port = USB1&5", "product.code = 0421 0660" });
            File.WriteAllText(vplPath, "<VariantPackingList />");
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                wp8Connectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var chiTestConnection = new ChiTestConnection(selectedConnection);
                chiTestConnection.Initialize();
                var dataPackage = new DataPackage();
                var chiTest = new ChiTest(chiTestConnection, dataPackage);
                chiTest.Initialize();
                selectedConnection.Connection = wp8Connectivity.GetAllConnections().Single();

                dataPackage.CurrentDataPackage = new DataPackageInfo("RM-914", "059R1Q3", "1", "1", "", vplPath, DataPackageOnlineAvailability.NotAvailable);
                Assert.NotNull(chiTest.GetVariantPackage());
                File.Delete(vplPath);
                dataPackage.CurrentDataPackage = new DataPackageInfo("RM-914", "059R1Q3", "2", "1", "", vplPath, DataPackageOnlineAvailability.NotAvailable);
                Assert.Null(chiTest.GetVariantPackage());

                chiTest.Dispose();
                chiTestConnection.Dispose();
                wp8Connectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
                File.Delete(vplPath);
            }
        }
    }
}
