using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.WezenRepairDataAgent;
using Nokia.CareSuite.ProductAdaptation;
using Xunit;

namespace DracoWezenPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class WezenRepairDataAgentTests
    {
        [Fact]
        public void AgentSavesTheConnectedWezenPhonesProductInformationToTheRepairDataFolder()
        {
            var phone = Path.GetTempFileName();
            File.WriteAllLines(phone, new[]
            {
                "device = Wezen", "connection.id = {3E0C1D77-2B1A-4C5E-9F60-5A7E00000011}", "product.code = 0421 05EF",
                "product.name = Wezen 800", "wezen.productcode = 059K4T1", "software.version = 1.24.0",
            });
            var folder = Path.Combine(Path.GetTempPath(), "repairdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, phone);
            StandInPhone.Reset();
            try
            {
                WezenPhone.NcsdService.Register();

                // As the shell's RunInternal joins the Wezen adaptation.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var wp7Connectivity = new Wp7Connectivity(fuseConnectivity, new DefaultWp7ConnectivityFilter());
                wp7Connectivity.Initialize();
                var connectionManager = new ConnectionManager();
                connectionManager.Initialize(new List<IConnectivity> { wp7Connectivity });
                var selectedConnection = new SelectedConnection();
                var wezenConnection = new WezenConnection(selectedConnection);
                wezenConnection.Initialize();
                var wezen = new Wezen(wezenConnection, new DataPackage());
                wezen.Initialize();
                selectedConnection.Connection = connectionManager.GetAllConnections().Single();

                var preferences = PreferencesInFile.Create();
                preferences.GetApplicationPreferenceAccessor().Write("RepairDataProcessingEnabled", true);
                preferences.GetApplicationPreferenceAccessor().Write("RepairDataDirectoryPath", folder);

                using (var agent = new WezenRepairDataAgent(preferences, wezen, new DeviceOperationScheduler()))
                {
                    agent.Activate();
                    Assert.True(agent.TryWaitForPendingTasks(TimeSpan.FromSeconds(30)));
                }

                string saved = string.Concat(Directory.GetFiles(folder).Select(File.ReadAllText));
                Assert.Contains("059K4T1", saved);
                Assert.Contains("1.24.0", saved);

                selectedConnection.Connection = null;
            }
            finally
            {
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                File.Delete(phone);
                Directory.Delete(folder, true);
            }
        }
    }
}
