using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.WezenTypeLabelPrint;
using Xunit;

namespace DracoWezenPlugIns.Tests
{
    // The Wezen type label print plug-in on the Wezen phone of WezenPlugInsTests.
    public partial class WezenPlugInsTests
    {
        [Fact]
        public void TypeLabelIsComposedWithThePhonesProductCodeAndTheUsersValueAndPrintedInCopies()
        {
            WithLabelPackage(true, (dataPackage, folder) =>
            {
                var model = CreateTypeLabelModel(dataPackage);
                PrintingAvailabilityChangedEventArgs availability = null;
                model.PrintingAvailabilityChanged += (sender, e) => availability = e;
                model.Activate();
                try
                {
                    Assert.True(availability.ConfigurationFileValid && availability.CrcFilesValid);
                    var factory = model.GetFactoriesInformation().Single();

                    // The phone gives the product code; the repairer is the user's.
                    var preview = model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single(), null);
                    var repairer = preview.MissingTypeLabelParametres.Single();
                    Assert.Equal("REPAIRER", repairer.Key);
                    repairer.Value = "Care point 7";
                    preview = model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single(), new List<DynamicDataItem> { repairer });
                    Assert.Empty(preview.MissingTypeLabelParametres);

                    Environment.SetEnvironmentVariable("STANDIN_PRINTER", folder);
                    model.SetPrinter("Label printer", new TypeLabelPrintingSettings(0, 0, 2));
                    model.PrintTypeLabel();
                    Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "Label printer"), "*.png").Length);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("STANDIN_PRINTER", null);
                    model.Deactivate();
                }
            });
        }

        [Fact]
        public void TypeLabelFileThatDoesNotMatchItsChecksumIsReportedAndPrintingWithoutAPrinterFails()
        {
            WithLabelPackage(false, (dataPackage, folder) =>
            {
                var model = CreateTypeLabelModel(dataPackage);
                PrintingAvailabilityChangedEventArgs availability = null;
                model.PrintingAvailabilityChanged += (sender, e) => availability = e;
                model.Activate();
                try
                {
                    Assert.False(availability.CrcFilesValid);
                    Assert.Equal(new[] { Path.Combine(folder, "label.xml") }, availability.CrcInvalidFiles);

                    // No printer is there (STANDIN_PRINTER unset): the printer fault comes back as such.
                    model.SetPrinter("Label printer", new TypeLabelPrintingSettings(0, 0, 1));
                    Assert.Throws<PrinterException>(() => model.PrintTypeLabel());
                }
                finally
                {
                    model.Deactivate();
                }
            });
        }

        [Fact]
        public void TypeLabelIsNotOfferedWithoutADataPackage()
        {
            var model = CreateTypeLabelModel(new DataPackage());
            ProductChangedEventArgs product = null;
            model.ProductChanged += (sender, e) => product = e;
            model.Activate();
            model.Deactivate();

            Assert.True(product.ProductConnected);
            Assert.False(product.DataPackageAvailable);
        }

        private WezenTypeLabelPrintModel CreateTypeLabelModel(DataPackage dataPackage)
        {
            // The manual type label print plug-in's preferences, with their defaults, as the view joins them.
            return new WezenTypeLabelPrintModel(this.wezen, dataPackage, new ManualTypeLabelPrintPreferences(PreferencesInFile.Create()));
        }

        /// <summary>
        /// A data package whose packing list names the label picture and configuration with their
        /// checksums; with matchingChecksums false the configuration's checksum is another file's.
        /// </summary>
        private static void WithLabelPackage(bool matchingChecksums, Action<DataPackage, string> test)
        {
            string folder = Path.Combine(Path.GetTempPath(), "wezen-label-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string picture = Path.Combine(folder, "label.png");
                using (var bitmap = new Bitmap(200, 80))
                {
                    bitmap.Save(picture, ImageFormat.Png);
                }

                string configuration = Path.Combine(folder, "label.xml");
                File.WriteAllText(configuration, "<TypeLabelConfiguration><Factory Id=\"AE\"><SourceFactory Id=\"AG\" /></Factory>" +
                    "<DataItem Key=\"PRODUCTCODE\" X=\"5\" Y=\"5\" /><DataItem Key=\"REPAIRER\" X=\"5\" Y=\"30\" /></TypeLabelConfiguration>");
                string pictureCrc = DataPackageChecker.CalculateCrc32(picture).ToString("X8");
                string configurationCrc = matchingChecksums ? DataPackageChecker.CalculateCrc32(configuration).ToString("X8") : pictureCrc;
                string vpl = Path.Combine(folder, "rm800.vpl");
                File.WriteAllText(vpl, "<VariantPackingList><Variant><FileList>" +
                    "<File><Name>label.png</Name><FileSubType>TypeLabelPicture</FileSubType><Crc>" + pictureCrc + "</Crc></File>" +
                    "<File><Name>label.xml</Name><FileSubType>TypeLabelConfiguration</FileSubType><Crc>" + configurationCrc + "</Crc></File>" +
                    "</FileList></Variant></VariantPackingList>");
                var dataPackage = new DataPackage();
                dataPackage.CurrentDataPackage = new DataPackageInfo("RM-800", "059K4T1", "1.24.0", "1", "Wezen 800", vpl, DataPackageOnlineAvailability.NotAvailable);
                test(dataPackage, folder);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
