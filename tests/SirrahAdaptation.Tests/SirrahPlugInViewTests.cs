using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange;
using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog;
using Nokia.CareSuite.PlugIns.SirrahRecovery;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Sirrah.Info;
using TestSupport;
using Xunit;

namespace SirrahAdaptation.Tests
{
    /// <summary>
    /// The Sirrah product code change and recovery views as the shell joins them (the flashing
    /// itself goes over a COM port that the phone shows in flash mode, which no stand-in can add to
    /// the system's serial port list).
    /// </summary>
    public class SirrahPlugInViewTests
    {
        private static readonly string[] Phone =
        {
            "device = Sirrah", "media = USB", "port = USB1&2", "product.name = Nokia 130", "product.code = 0421 069A",
        };

        [Fact]
        public void ProductCodeChangeSaysWhenThePhonesSoftwareCannotBeReadAndKeepsStartDisabled()
        {
            // The stand-in phone shows one endpoint: here the AT one, so the ISI reads fail.
            using (new PhoneFile(Phone))
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                using (var maukkaConnectivity = new MaukkaConnectivity(fuseConnectivity, new DefaultMaukkaConnectivityFilter()))
                using (var package = new SirrahPackage())
                {
                    maukkaConnectivity.Initialize();
                    var selectedConnection = new SelectedConnection();
                    var sirrahIsi = new SirrahIsi(selectedConnection, new DataPackage());
                    var sirrahAt = new SirrahAt(selectedConnection, new DataPackage());
                    sirrahIsi.Initialize();
                    sirrahAt.Initialize();
                    selectedConnection.Connection = maukkaConnectivity.GetAllConnections().Single();
                    var view = new SirrahProductCodeChangeView(sirrahAt, sirrahIsi, selectedConnection, new ActionReporting(), package.Preferences, new ApplicationNetworkMode(), new FiReReports(),
                        ViewDriver.CreateDownload(package.Preferences), new DataPackagesPolicy(), ViewDriver.CreateAccess(package.Preferences), null, new RefurbishLoggerWrapper(), new FormHost());
                    using (ViewDriver.Show(view))
                    {
                        Assert.Equal("Reading current software error.", ViewDriver.Find<System.Windows.Forms.Label>(view, "Reading current software error.").Text);
                        Assert.False(ViewDriver.Find<System.Windows.Forms.Button>(view, "Start").Enabled);
                    }

                    sirrahAt.Dispose();
                    sirrahIsi.Dispose();
                }
            }
        }

        [Fact]
        public void RecoveryListsThePackagesOfTheSelectedTypeAndRefusesACorruptedOne()
        {
            using (var package = new SirrahPackage())
            {
                var actions = Run(package, reporting => new SirrahRecoveryView(new SelectedConnection(), reporting, new OpenedProduct("RM-1035"), package.Preferences, new ApplicationNetworkMode(),
                    ViewDriver.CreateDownload(package.Preferences), new FiReReports(), new DataPackagesPolicy(), ViewDriver.CreateAccess(package.Preferences), new FormHost()));

                Assert.Equal(ActionStatus.Failed, actions.Single().Status);
                Assert.Equal("Data package is corrupted", actions.Single().Exception.Message);
            }
        }

        [Fact]
        public void ProductCodeChangeWritesThePackagesProductCodeThenStopsWhenNoFlashPortAppears()
        {
            // The phone shows its ISI and AT endpoints; the product code is written over ISI before
            // the phone is booted to flash mode, whose COM port never appears here.
            using (new PhoneFile("device = Sirrah", "media = USB", "port = USB1&0,USB1&2", "product.name = Nokia 130", "product.code = 0421 069A",
                "sirrah.productcode = 059V0R4", "software.version = V 13.10.11\\n11-05-17\\nRM-1035"))
            using (var package = new SirrahPackage(true))
            {
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();
                using (var maukkaConnectivity = new MaukkaConnectivity(fuseConnectivity, new DefaultMaukkaConnectivityFilter()))
                {
                    maukkaConnectivity.Initialize();
                    var selectedConnection = new SelectedConnection();
                    var sirrahIsi = new SirrahIsi(selectedConnection, new DataPackage());
                    var sirrahAt = new SirrahAt(selectedConnection, new DataPackage());
                    sirrahIsi.Initialize();
                    sirrahAt.Initialize();
                    selectedConnection.Connection = maukkaConnectivity.GetAllConnections().Single();
                    var dataPackage = new DataPackageInfo("RM-1035", "059V0R5", "13.10.11", "1", "Nokia 130", package.VplPath, DataPackageOnlineAvailability.Available);
                    var model = new ProductCodeChangeDialogModel(sirrahAt, sirrahIsi, dataPackage, ViewDriver.CreateDownload(package.Preferences), package.Preferences, new FiReReports(), null, new RefurbishLoggerWrapper());
                    var reconnectRequests = 0;
                    Exception error = null;
                    model.UserActionRequested += (sender, e) =>
                    {
                        // The user declines to reconnect the phone.
                        reconnectRequests++;
                        e.ContinueAction = false;
                    };
                    model.ProductCodeChangeCompleted += (sender, e) => error = error ?? e.Error;

                    model.Start();
                    ViewDriver.WaitUntil(() => error != null);

                    Assert.Equal(1, reconnectRequests);
                    Assert.Equal("Language Package Change aborted.", error.Message);
                    var sirrahInfo = SirrahInfo.CreateInstance(sirrahIsi.GetIsiConnectivity());
                    sirrahInfo.Initialize();
                    Assert.Equal("059V0R5", sirrahInfo.ReadProductCode());
                    sirrahAt.Dispose();
                    sirrahIsi.Dispose();
                }
            }
        }

        /// <summary>Starts the view's job with the one package listed; gives the action reports.</summary>
        private static List<ActionReport> Run(SirrahPackage package, Func<ActionReporting, System.Windows.Forms.Control> createView)
        {
            var actions = new List<ActionReport>();
            var reporting = new ActionReporting();
            reporting.ReportSent += (sender, e) => actions.Add(e.Report);
            var view = createView(reporting);
            using (ViewDriver.Show(view))
            {
                ViewDriver.StartWithFirstPackage(view, 1);
                ViewDriver.WaitUntil(() => actions.Count == 1);
            }

            return actions;
        }

        /// <summary>
        /// A local Sirrah package (RM-1035, 059V0R5, 13.10.11) whose packing list names no flash
        /// configuration, or one with its product and flash configuration and one image, with the
        /// application preferences that point the data packages at it.
        /// </summary>
        private sealed class SirrahPackage : IDisposable
        {
            private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            public SirrahPackage(bool withFlashConfiguration = false)
            {
                string variant = Path.Combine(this.folder, "RM-1035", "059V0R5");
                Directory.CreateDirectory(variant);
                string files = string.Empty;
                if (withFlashConfiguration)
                {
                    File.WriteAllText(Path.Combine(variant, "product.xml"), "<ProductConfiguration><UseCases><UseCase><Name>CustomerCareRefurbish</Name>"
                        + "<FileList><FileSubType>MCU</FileSubType></FileList></UseCase></UseCases></ProductConfiguration>");
                    File.WriteAllText(Path.Combine(variant, "scatter.txt"), "ROM 0x0");
                    File.WriteAllText(Path.Combine(variant, "ROM.bin"), "image");
                    files = "<File><Name>product.xml</Name><FileSubType>ProductConfiguration</FileSubType></File>"
                        + "<File><Name>scatter.txt</Name><FileSubType>MT6250Configuration</FileSubType></File><File><Name>ROM.bin</Name><FileSubType>MCU</FileSubType></File>";
                }

                this.VplPath = Path.Combine(variant, "059V0R5.vpl");
                File.WriteAllText(this.VplPath, "<VariantPackingList><Variant><VariantIdentification>"
                    + "<TypeDesignator>RM-1035</TypeDesignator><ProductCode>059V0R5</ProductCode><SoftwareVersion>13.10.11</SoftwareVersion>"
                    + "<VariantVersion>1</VariantVersion><VariantDescription>Nokia 130</VariantDescription></VariantIdentification><FileList>" + files + "</FileList></Variant></VariantPackingList>");
                string preferencesPath = Path.Combine(this.folder, "preferences.xml");
                File.WriteAllText(preferencesPath, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='SirrahAdaptation.Tests'></Preferences>");
                this.Preferences = new ApplicationPreferencesInFile(new Preferences(ApplicationInfo.FromAssembly(typeof(SirrahPackage).Assembly)), preferencesPath);
                var accessor = this.Preferences.GetApplicationPreferenceAccessor();
                accessor.Write("EnableRefurbishLog", false);
                accessor.Write("DiagnosticLogPath", this.folder);
                accessor.Write("DataPackagesDownloadPath", this.folder);
                accessor.WriteMany("DataPackagesSearchPath", new[] { this.folder });
            }

            public IPreferences Preferences { get; private set; }

            public string VplPath { get; private set; }

            public void Dispose()
            {
                Directory.Delete(this.folder, true);
            }
        }
    }
}
