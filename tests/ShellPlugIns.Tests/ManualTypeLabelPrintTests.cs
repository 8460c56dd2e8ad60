using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Xunit;

namespace ShellPlugIns.Tests
{
    public class ManualTypeLabelPrintTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "typelabel-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, null);
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void LabelOfTheDataPackageIsComposedWithTheProductCodeAndUserValuesAndPrinted()
        {
            // A data package whose packing list names the label picture and configuration, with their CRCs.
            Directory.CreateDirectory(this.folder);
            string picture = Path.Combine(this.folder, "label.png");
            using (var bitmap = new Bitmap(200, 80))
            {
                bitmap.Save(picture, ImageFormat.Png);
            }

            string configuration = Path.Combine(this.folder, "label.xml");
            File.WriteAllText(configuration,
                "<TypeLabelConfiguration><Factory Id=\"AE\"><SourceFactory Id=\"AG\" /></Factory>" +
                "<DataItem Key=\"PRODUCTCODE\" X=\"5\" Y=\"5\" /><DataItem Key=\"IMEI\" X=\"5\" Y=\"30\" />" +
                "<DataItem Key=\"ORIGIN\" Factory=\"AP\" X=\"5\" Y=\"55\" /></TypeLabelConfiguration>");
            string vpl = Path.Combine(this.folder, "rm1035.vpl");
            File.WriteAllText(vpl, "<VariantPackingList><Variant><FileList>" +
                FileEntry("TypeLabelPicture", picture) + FileEntry("TypeLabelConfiguration", configuration) +
                "</FileList></Variant></VariantPackingList>");
            var dataPackage = new DataPackage();
            dataPackage.CurrentDataPackage = new DataPackageInfo("RM-1035", "059V0R4", "13.10.11", "1", "Nokia 130", vpl, DataPackageOnlineAvailability.NotAvailable);

            var model = new ManualTypeLabelPrintModel(new SelectedConnection(), new NoSelectedProduct(), null, null, dataPackage, new Preferences());
            PrintingAvailabilityChangedEventArgs availability = null;
            model.PrintingAvailabilityChanged += (sender, e) => availability = e;
            model.Activate();
            try
            {
                Assert.True(availability.ConfigurationFileValid && availability.CrcFilesValid);

                var factories = model.GetFactoriesInformation();
                var factory = factories.Keys.Single();
                Assert.Equal("UAE", factory.FriendlyName);
                var sourceFactory = factories[factory].Single();
                Assert.Equal("AG", sourceFactory.FactoryId);

                var preview = model.GetTypeLabelPreviewInfo(factory, sourceFactory);
                Assert.Equal(new[] { "IMEI" }, preview.MissingTypeLabelParametres.Select(i => i.Key));
                preview = model.GetTypeLabelPreviewInfo(factory, sourceFactory, new List<DynamicDataItem> { new Item("IMEI", "356938035643809") });
                Assert.Empty(preview.MissingTypeLabelParametres);
                Assert.Equal(200, preview.TypeLabelImage.Width);

                // No printer: the model reports it as a printer fault.
                Assert.Throws<PrinterException>(() => model.PrintTypeLabel());

                Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, this.folder);
                model.PrintTypeLabel();
                Assert.Equal(2, Directory.GetFiles(Path.Combine(this.folder, "Label printer"), "*.png").Length);
            }
            finally
            {
                model.Deactivate();
            }
        }

        private static string FileEntry(string subType, string path)
        {
            return "<File><Name>" + Path.GetFileName(path) + "</Name><FileSubType>" + subType + "</FileSubType><Crc>" +
                DataPackageChecker.CalculateCrc32(path).ToString("X8") + "</Crc></File>";
        }

        private sealed class Item : DynamicDataItem
        {
            public Item(string key, string value)
            {
                this.Key = key;
                this.Value = value;
            }
        }

        private sealed class NoSelectedProduct : ISelectedProduct
        {
            public event EventHandler<SelectedProductEventArgs> ProductTypeChanged { add { } remove { } }

            public string ProductType { get { return null; } }

            public string ProductName { get { return null; } }

            public bool IsProductTypeForced { get { return false; } }
        }

        private sealed class Preferences : IManualTypeLabelPrintPreferences
        {
            public bool AutoGenerateFlag { get; set; }

            public string SelectedPrinter { get; set; } = "Label printer";

            public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings { get; set; } = new Dictionary<string, TypeLabelPrintingSettings>();

            public TypeLabelPrintingSettings DefaultPrintingSettings { get; } = new TypeLabelPrintingSettings(0, 0, 2);

            public bool ShowPrintingConfirmation { get; set; }
        }
    }
}
