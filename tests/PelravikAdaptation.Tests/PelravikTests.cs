using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Pelravik.Uefi.FlashApp;
using Xunit;

namespace PelravikAdaptation.Tests
{
    public class PelravikTests
    {
        [Fact]
        public void NcsdPhoneIsReadyAndTellsItsIdentityThenGoesBackWhenUnplugged()
        {
            // A Pelravik phone in NCSD mode: USB PID 0661, its NCSD endpoint on interface &1.
            WithPhone("0421 0661", "USB1&1", (selectedConnection, connection) =>
            {
                var ncsdConnection = new PelravikNcsdConnection(selectedConnection);
                ncsdConnection.Initialize();
                var ncsd = new PelravikNcsd(ncsdConnection, new DataPackage());
                ncsd.Initialize();
                var states = new List<PelravikNcsdState>();
                string typeDesignator = null, modelName = null, swVersion = null;
                ncsd.StateChanged += (sender, e) =>
                {
                    states.Add(e.NewState);
                    if (e.NewState.IsReady)
                    {
                        var library = Nokia.Pelravik.Ncsd.PelravikNcsd.CreateInstance(ncsd.GetConnection());
                        library.Initialize();
                        typeDesignator = library.ReadTypeDesignator();
                        modelName = library.ReadModelName();
                        swVersion = library.ReadSwVersion();
                        library.Release();
                    }
                };

                selectedConnection.Connection = connection;

                Assert.True(states.Last().IsReady);
                Assert.Equal("RM-914", typeDesignator);
                Assert.Equal("Lumia 520", modelName);
                Assert.Equal("3051.40000.1424.0012", swVersion);

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.False(ncsd.IsProductConnected);
                ncsd.Dispose();
                ncsdConnection.Dispose();
            });
        }

        [Fact]
        public void LabelPhoneIsReadyAndTellsItsProductCodeThenGoesBackWhenUnplugged()
        {
            // A Pelravik phone in label mode: USB PID 0660, its label endpoint on interface &4.
            WithPhone("0421 0660", "USB1&4", (selectedConnection, connection) =>
            {
                var labelConnection = new PelravikLabelConnection(selectedConnection);
                labelConnection.Initialize();
                var label = new PelravikLabel(labelConnection, new DataPackage());
                label.Initialize();
                var states = new List<PelravikLabelState>();
                label.StateChanged += (sender, e) => states.Add(e.NewState);

                selectedConnection.Connection = connection;

                Assert.True(states.Last().IsReady);
                var library = Nokia.Pelravik.Label.Label.PelravikLabel.CreateInstance(label.GetConnection());
                library.Initialize();
                Assert.Equal("059R1Q3", library.ReadProductCode());
                Assert.Equal("3051.40000.1424.0012", library.ReadSwVersion());
                library.Release();

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                Assert.Null(label.GetConnection());
                label.Dispose();
                labelConnection.Dispose();
            });
        }

        [Fact]
        public void LabelPhoneStaysAttachedWhenItsConnectionIsUpdatedUnchanged()
        {
            WithPhone("0421 0660", "USB1&4", (selectedConnection, connection) =>
            {
                var labelConnection = new PelravikLabelConnection(selectedConnection);
                labelConnection.Initialize();
                var changes = 0;
                labelConnection.ConnectionStateChanged += (sender, e) => changes++;
                selectedConnection.Connection = connection;
                var count = changes;

                selectedConnection.Connection = connection;

                Assert.Equal(count, changes);
                Assert.True(labelConnection.ProductConnected);
                labelConnection.Dispose();
            });
        }

        [Fact]
        public void UefiPhoneIsReadyAndTellsItsPlatformThenGoesBackWhenUnplugged()
        {
            // A Pelravik phone in UEFI (flash) mode: USB PID 066E.
            WithPhone("0421 066E", "USB1", (selectedConnection, connection) =>
            {
                var uefiConnection = new PelravikUefiConnection(selectedConnection);
                uefiConnection.Initialize();
                var uefi = new PelravikUefi(uefiConnection, new DataPackage());
                uefi.Initialize();
                var states = new List<PelravikUefiState>();
                uefi.StateChanged += (sender, e) => states.Add(e.NewState);

                selectedConnection.Connection = connection;

                Assert.True(states.Last().IsReady);
                var flashApp = PelravikFlashApp.CreateInstance(uefi.GetConnection());
                flashApp.Initialize();
                Assert.Equal("RM-914", flashApp.ReadPlatformId().ProductName);
                flashApp.Release();

                selectedConnection.Connection = null;

                Assert.False(states.Last().IsReady);
                uefi.Dispose();
                uefiConnection.Dispose();
            });
        }

        /// <summary>
        /// Seeds the simulated phone and joins the connectivities as the shell's RunInternal does;
        /// hands over the selection and the phone's WP8 connection.
        /// </summary>
        internal static void WithPhone(string usbPid, string port, Action<SelectedConnection, IConnection> test, params string[] keys)
        {
            var path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "device = Pelravik", "media = USB", "port = " + port, "product.code = " + usbPid,
                "product.series = RM-914", "product.name = Lumia 520", "pelravik.productcode = 059R1Q3",
                "software.version = 3051.40000.1424.0012", "pelravik.platformid = Nokia.MSM8227.RM-914.1",
            }.Concat(keys));
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, path);
            StandInPhone.Reset();
            try
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, new DefaultWp8ConnectivityFilter());
                wp8Connectivity.Initialize();
                test(new SelectedConnection(), wp8Connectivity.GetAllConnections().Single());
                wp8Connectivity.Dispose();
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(path);
            }
        }
    }
}
