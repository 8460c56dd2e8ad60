using System;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.DracoPegasusRepairDataAgent;
using Nokia.CareSuite.Preferences;
using TestSupport;
using Nokia.CareSuite.ProductAdaptation;
using Xunit;

namespace DracoWezenPlugIns.Tests
{
    // One simulated phone per process: the tests that plug one in run one after another.
    [Collection("Simulated phone")]
    public class DracoRepairDataAgentTests
    {
        [Fact]
        public void AgentSavesTheConnectedDracoPhonesIdentityToTheRepairDataFolder()
        {
            var phone = Path.GetTempFileName();
            File.WriteAllLines(phone, new[]
            {
                "device = Draco", "media = USB", "product.series = RM-1035", "product.name = Nokia 220",
                "product.code = 0421 0600", "draco.productcode = 059W8J1", "software.version = V 10.01.11\\n15-01-14\\nRM-1035",
            });
            var folder = Path.Combine(Path.GetTempPath(), "repairdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, phone);
            StandInPhone.Reset();
            try
            {
                // As the shell's RunInternal joins the Draco adaptation.
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                var nccdConnectivity = new NccdConnectivity(fuseConnectivity, new DefaultNccdConnectivityFilter());
                nccdConnectivity.Initialize();
                var selectedConnection = new SelectedConnection();
                var dracoConnection = new DracoConnection(selectedConnection);
                dracoConnection.Initialize();
                var draco = new Draco(dracoConnection);
                draco.Initialize();
                selectedConnection.Connection = nccdConnectivity.GetAllConnections().Single();

                var preferences = PreferencesInFile.Create();
                preferences.GetApplicationPreferenceAccessor().Write("RepairDataProcessingEnabled", true);
                preferences.GetApplicationPreferenceAccessor().Write("RepairDataDirectoryPath", folder);

                using (var agent = new DracoPegasusRepairDataAgent(preferences, draco, new DeviceOperationScheduler()))
                {
                    agent.Activate();
                    Assert.True(agent.TryWaitForPendingTasks(TimeSpan.FromSeconds(30)));
                }

                string saved = string.Concat(Directory.GetFiles(folder).Select(File.ReadAllText));
                Assert.Contains("059W8J1", saved);
                Assert.Contains("Nokia 220", saved);

                selectedConnection.Connection = null;
                draco.Dispose();
                dracoConnection.Dispose();
                nccdConnectivity.Dispose();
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

    /// <summary>The project's Preferences with the application preferences in a file of their own.</summary>
    internal static class PreferencesInFile
    {
        public static IPreferences Create()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='DracoWezenPlugIns.Tests'></Preferences>");
            return new ApplicationPreferencesInFile(new Preferences(new TestApplicationInfo()), path);
        }
    }
}
