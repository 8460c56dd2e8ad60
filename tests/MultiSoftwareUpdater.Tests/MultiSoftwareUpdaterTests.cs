using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.MultiSoftwareUpdater;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Xunit;

namespace MultiSoftwareUpdater.Tests
{
    public class MultiSoftwareUpdaterTests
    {
        // While a phone's connection is reserved by a running update, the main form (built as
        // Main builds it) locks its menus and refuses to close; releasing the last reservation
        // unlocks them.
        [Fact]
        public void ReservedConnectionLocksTheMainFormUntilReleased()
        {
            // The test host has no entry assembly, so the program's assembly is handed in as it.
            Assembly program = typeof(MultiSoftwareUpdaterMainFormView).Assembly;
            var applicationInfo = ApplicationInfo.FromAssembly(program);
            var preferences = (Preferences)Activator.CreateInstance(
                typeof(Preferences),
                BindingFlags.Instance | BindingFlags.NonPublic,
                null,
                new[] { program, applicationInfo, Activator.CreateInstance(typeof(Preferences).Assembly.GetType("Nokia.CareSuite.Preferences.FileSystem.FileSystem"), true) },
                null);
            preferences.DirectoryPath = Path.Combine(Path.GetTempPath(), "MultiSoftwareUpdater_" + Guid.NewGuid().ToString("N"));
            preferences.ReadErrorPolicy = ReadErrorPolicy.ReadDefault;
            preferences.WriteErrorPolicy = WriteErrorPolicy.CreateNewFile;
            var applicationConfiguration = new ApplicationConfiguration(applicationInfo);
            applicationConfiguration.SetProperties(new ApplicationConfigurationProperties(false, false));
            var reservationManager = new ConnectionReservationManager();
            var features = new Nokia.CareSuite.MultiTools.FeatureHost.Features();
            var featureManager = new FeatureManager();
            featureManager.SetPolicy(features);

            using (var view = new MultiSoftwareUpdaterMainFormView(
                new ActionReporting(),
                new ApplicationFeaturesConfiguration(applicationConfiguration, new ProductSupportConfigurationReader()),
                new ApplicationNetworkMode(),
                new DownloadManager(new FiReManager(), applicationInfo),
                preferences,
                reservationManager,
                featureManager,
                features))
            {
                view.Initialize();
                ToolStripItem preferencesItem = view.Controls.OfType<MenuStrip>().Single().Items
                    .OfType<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>())
                    .Single(item => item.Name == "preferencesToolStripMenuItem");

                ((IReservationManager)reservationManager).Reserve("USB1");
                Assert.False(view.AllowClose);
                Assert.False(preferencesItem.Enabled);

                ((IReservationManager)reservationManager).Release("USB1");
                Assert.True(view.AllowClose);
                Assert.True(preferencesItem.Enabled);
            }

            if (Directory.Exists(preferences.DirectoryPath))
            {
                Directory.Delete(preferences.DirectoryPath, true);
            }
        }
    }
}
