using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.GammaTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Xunit;

namespace GammaPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class GammaTypeLabelPrintTests
    {
        [Fact]
        public void LabelIsComposedWithThePhonesProductCodeAndImeiAndTheUsersValueAndPrinted()
        {
            string folder = CreatePackage(true);
            try
            {
                using (var phone = new ConnectedGammaPhone("gamma.productcode = 059W2J1", "gamma.imei = 356789012345675"))
                {
                    var model = CreateModel(phone, folder, out var availability);
                    try
                    {
                        Assert.True(availability().ConfigurationFileValid);
                        Assert.Empty(availability().MissingFiles);
                        var factory = model.GetFactoriesInformation().Single();

                        // The phone gives the product code and IMEI; the repairer is the user's.
                        var preview = model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single());
                        Assert.Equal(new[] { "REPAIRER" }, preview.MissingTypeLabelParametres.Select(i => i.Key));
                        var repairer = preview.MissingTypeLabelParametres.Single();
                        repairer.Value = "Care point 7";
                        preview = model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single(), new List<DynamicDataItem> { repairer });
                        Assert.Empty(preview.MissingTypeLabelParametres);
                        Assert.Equal("059W2J1", model.ProductCode);

                        Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, folder);
                        model.PrintTypeLabel();
                        Assert.Equal(2, Directory.GetFiles(Path.Combine(folder, "Label printer"), "*.png").Length);
                    }
                    finally
                    {
                        model.Deactivate();
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, null);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PackageWhoseLabelFilesAreMissingIsReportedWithTheirNames()
        {
            string folder = CreatePackage(false);
            try
            {
                using (var phone = new ConnectedGammaPhone("gamma.productcode = 059W2J1"))
                {
                    var model = CreateModel(phone, folder, out var availability);
                    model.Deactivate();
                    Assert.Equal(new[] { "label.png", "label.xml" }, availability().MissingFiles.Select(Path.GetFileName));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // A printer's settings with a negative offset, saved in the preferences, are read back.
        [Fact]
        public void PrinterSettingsWithANegativeOffsetAreReadBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gamma-preferences-" + Guid.NewGuid().ToString("N"));
            try
            {
                var store = new Nokia.CareSuite.Preferences.Preferences(ApplicationInfo.FromAssembly(typeof(GammaTypeLabelPrintTests).Assembly)) { DirectoryPath = folder };
                new GammaTypeLabelPrintPreferences(store).PrintingSettings = new Dictionary<string, TypeLabelPrintingSettings>
                {
                    { "Label printer", new TypeLabelPrintingSettings(-3, 5, 2) },
                };

                var settings = new GammaTypeLabelPrintPreferences(store).PrintingSettings["Label printer"];
                Assert.Equal(new[] { -3, 5, 2 }, new[] { settings.OffsetX, settings.OffsetY, settings.Multiplier });
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        private static GammaTypeLabelPrintModel CreateModel(ConnectedGammaPhone phone, string folder, out System.Func<PrintingAvailabilityChangedEventArgs> availability)
        {
            var dataPackage = new DataPackage();
            dataPackage.CurrentDataPackage = new DataPackageInfo("RM-978", "059W2J1", "1.0.0.1", "1", "Nokia X", Path.Combine(folder, "rm978.vpl"), DataPackageOnlineAvailability.NotAvailable);
            var model = new GammaTypeLabelPrintModel(phone.GammaIsi, dataPackage, new Preferences());
            PrintingAvailabilityChangedEventArgs last = null;
            model.PrintingAvailabilityChanged += (sender, e) => last = e;
            model.Activate();
            availability = () => last;
            return model;
        }

        /// <summary>
        /// A data package whose packing list names the label picture and configuration, written
        /// or not.
        /// </summary>
        private static string CreatePackage(bool withLabelFiles)
        {
            string folder = Path.Combine(Path.GetTempPath(), "gamma-label-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            if (withLabelFiles)
            {
                using (var bitmap = new Bitmap(200, 80))
                {
                    bitmap.Save(Path.Combine(folder, "label.png"), ImageFormat.Png);
                }

                File.WriteAllText(Path.Combine(folder, "label.xml"), "<TypeLabelConfiguration><Factory Id=\"AE\"><SourceFactory Id=\"AG\" /></Factory>" +
                    "<DataItem Key=\"PRODUCTCODE\" X=\"5\" Y=\"5\" /><DataItem Key=\"IMEI_NOSLASH\" X=\"5\" Y=\"30\" />" +
                    "<DataItem Key=\"REPAIRER\" X=\"5\" Y=\"55\" /></TypeLabelConfiguration>");
            }

            File.WriteAllText(Path.Combine(folder, "rm978.vpl"), "<VariantPackingList><Variant><FileList>" +
                "<File><Name>label.png</Name><FileSubType>TypeLabelPicture</FileSubType></File>" +
                "<File><Name>label.xml</Name><FileSubType>TypeLabelConfiguration</FileSubType></File>" +
                "</FileList></Variant></VariantPackingList>");
            return folder;
        }

        private sealed class Preferences : IGammaTypeLabelPrintPreferences
        {
            public bool AutoGenerateFlag { get; set; }

            public string SelectedPrinter { get; set; } = "Label printer";

            public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings { get; set; } = new Dictionary<string, TypeLabelPrintingSettings>();

            public TypeLabelPrintingSettings DefaultPrintingSettings { get; } = new TypeLabelPrintingSettings(0, 0, 2);

            public bool ShowPrintingConfirmation { get; set; }
        }
    }
}
