using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ConnectionSelection;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.Preferences;
using TestSupport;
using Xunit;

namespace Connectivities.Tests
{
    [Collection("StandInPhone")]
    public class ConnectionSelectionTests
    {
        private static readonly string[] Phone =
        {
            "device = RM-1234", "media = USB", "product.code = 0421 0600", "product.series = RM-1234", "product.name = Test Phone"
        };

        [Fact]
        public void SelectedConnectionFollowsThePhoneBeingPluggedAndUnplugged()
        {
            using (new StandInPhoneFile(Phone))
            {
                var merakConnectivity = new MerakConnectivity(new DefaultMerakConnectivityFilter());
                merakConnectivity.Initialize();
                var connectionManager = new ConnectionManager();
                connectionManager.Initialize(new List<IConnectivity> { merakConnectivity });
                var selectedConnection = new SelectedConnection();
                var view = new ConnectionSelectionView();
                view.Initialize(new DeviceOperationScheduler(), connectionManager, selectedConnection, CreatePreferences(true));

                WaitUntil(() => selectedConnection.Connection != null && selectedConnection.Connection.ProductConnected);

                StandInPhone.Set("device", string.Empty);
                WaitUntil(() => selectedConnection.Connection == null);

                StandInPhone.Set("device", "RM-1234");
                WaitUntil(() => selectedConnection.Connection != null && selectedConnection.Connection.ProductConnected);
                Assert.Equal("Test Phone", selectedConnection.Connection.ProductName);
                merakConnectivity.Dispose();
            }
        }

        [Fact]
        public void UserPicksOneOfTwoConnections()
        {
            using (new StandInPhoneFile(Phone))
            {
                // The same phone seen through the connectivity server and through USB detection.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                nccdConnectivity.Initialize();
                var merakConnectivity = new MerakConnectivity(new DefaultMerakConnectivityFilter());
                merakConnectivity.Initialize();
                var connectionManager = new ConnectionManager();
                connectionManager.Initialize(new List<IConnectivity> { nccdConnectivity, merakConnectivity });
                var selectedConnection = new SelectedConnection();
                var view = new ConnectionSelectionView();
                view.Initialize(new DeviceOperationScheduler(), connectionManager, selectedConnection, CreatePreferences(false));
                var comboBox = view.Controls.OfType<ComboBox>().Single();
                var connections = connectionManager.GetAllConnections();
                Assert.Equal(3, comboBox.Items.Count);

                comboBox.SelectedIndex = 2;
                WaitUntil(() => selectedConnection.Connection != null);
                Assert.Equal(connections[1].ConnectionId, selectedConnection.Connection.ConnectionId);

                comboBox.SelectedIndex = 1;
                WaitUntil(() => selectedConnection.Connection != null && selectedConnection.Connection.ConnectionId == connections[0].ConnectionId);
                merakConnectivity.Dispose();
            }
        }

        private static IPreferences CreatePreferences(bool automaticProductSelection)
        {
            // The test runner has no entry assembly, so the application preferences are kept in a
            // shared preferences file of the project's own Preferences service.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='Connectivities.Tests'></Preferences>");
            var preferences = new ApplicationPreferencesInFile(new Preferences(new TestApplicationInfo()), path);
            preferences.GetApplicationPreferenceAccessor().Write("AutomaticProductSelectionEnabled", automaticProductSelection);
            return preferences;
        }

        private static void WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "Timed out.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
