using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using FuseLib;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint;
using Nokia.CareSuite.ProductAdaptation;
using Xunit;

namespace SirrahAdaptation.Tests
{
    public class SirrahTypeLabelPrintTests
    {
        [Fact]
        public void LabelIsComposedWithThePhonesProductCodeAndTheFactoryAndPrinted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sirrah-label-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string phone = Path.Combine(folder, "phone.txt");
            File.WriteAllLines(phone, new[] { "device = Sirrah", "media = USB", "port = USB1&0", "product.name = Nokia 130", "product.code = 0421 069A", "sirrah.productcode = 059V0R4", "software.version = V 13.10.11" });
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, phone);
            StandInPhone.Reset();
            var fuseConnectivity = new FuseConnectivity();
            fuseConnectivity.LoadFuse();
            var maukkaConnectivity = new MaukkaConnectivity(fuseConnectivity, new DefaultMaukkaConnectivityFilter());
            maukkaConnectivity.Initialize();
            var selectedConnection = new SelectedConnection();
            var sirrahIsi = new SirrahIsi(selectedConnection, new DataPackage());
            sirrahIsi.Initialize();
            selectedConnection.Connection = maukkaConnectivity.GetAllConnections().Single();
            try
            {
                // The data package names the label picture and configuration, with their CRCs.
                string picture = Path.Combine(folder, "label.png");
                using (var bitmap = new Bitmap(200, 80))
                {
                    bitmap.Save(picture, ImageFormat.Png);
                }

                string configuration = Path.Combine(folder, "label.xml");
                File.WriteAllText(configuration, "<TypeLabelConfiguration><Factory Id=\"AE\"><SourceFactory Id=\"AG\" /></Factory>" +
                    "<DataItem Key=\"PRODUCTCODE\" X=\"5\" Y=\"5\" /><DataItem Key=\"SOURCE_FACTORY_COUNTRY\" X=\"5\" Y=\"30\" />" +
                    "<DataItem Key=\"REPAIRER\" X=\"5\" Y=\"55\" /></TypeLabelConfiguration>");
                string vpl = Path.Combine(folder, "rm1035.vpl");
                File.WriteAllText(vpl, "<VariantPackingList><Variant><FileList>" + FileEntry("TypeLabelPicture", picture) +
                    FileEntry("TypeLabelConfiguration", configuration) + "</FileList></Variant></VariantPackingList>");
                var dataPackage = new DataPackage();
                dataPackage.CurrentDataPackage = new DataPackageInfo("RM-1035", "059V0R4", "13.10.11", "1", "Nokia 130", vpl, DataPackageOnlineAvailability.NotAvailable);

                var model = new SirrahTypeLabelPrintModel(sirrahIsi, dataPackage, new Preferences());
                Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.PrintingAvailabilityChangedEventArgs availability = null;
                model.PrintingAvailabilityChanged += (sender, e) => availability = e;
                model.Activate();
                try
                {
                    Assert.True(availability.ConfigurationFileValid && availability.CrcFilesValid);
                    Assert.Equal("059V0R4", model.ProductCode);
                    var factory = model.GetFactoriesInformation().Single();

                    // The phone gives the product code, the factories the country; the repairer is the user's.
                    var preview = model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single());
                    Assert.Equal(new[] { "REPAIRER" }, preview.MissingTypeLabelParametres.Select(i => i.Key));
                    Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, folder);
                    model.PrintTypeLabel();
                    Assert.Single(Directory.GetFiles(Path.Combine(folder, "Label printer"), "*.png"));
                }
                finally
                {
                    model.Deactivate();
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, null);
                selectedConnection.Connection = null;
                sirrahIsi.Dispose();
                maukkaConnectivity.Dispose();
                Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
                StandInPhone.Reset();
                Directory.Delete(folder, true);
            }
        }

        private static string FileEntry(string subType, string path)
        {
            return "<File><Name>" + Path.GetFileName(path) + "</Name><FileSubType>" + subType + "</FileSubType><Crc>" +
                DataPackageChecker.CalculateCrc32(path).ToString("X8") + "</Crc></File>";
        }

        private sealed class Preferences : ISirrahTypeLabelPrintPreferences
        {
            public bool AutoGenerateFlag { get; set; }

            public string SelectedPrinter { get; set; } = "Label printer";

            public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings { get; set; } = new Dictionary<string, TypeLabelPrintingSettings>();

            public TypeLabelPrintingSettings DefaultPrintingSettings { get; } = new TypeLabelPrintingSettings(0, 0, 1);

            public bool ShowPrintingConfirmation { get; set; }
        }
    }
}
