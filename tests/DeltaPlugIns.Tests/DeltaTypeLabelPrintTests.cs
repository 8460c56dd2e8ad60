using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Xunit;

namespace DeltaPlugIns.Tests
{
    [Collection("Simulated phone")]
    public class DeltaTypeLabelPrintTests
    {
        [Fact]
        public void LabelIsComposedWithThePhonesProductCodeAndImeiAndTheUsersValueAndPrinted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "delta-label-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var phone = new DeltaPhoneFixture())
                {
                    // The data package names the label picture and configuration.
                    string picture = Path.Combine(folder, "label.png");
                    using (var bitmap = new Bitmap(200, 80))
                    {
                        bitmap.Save(picture, ImageFormat.Png);
                    }

                    File.WriteAllText(Path.Combine(folder, "label.xml"), "<TypeLabelConfiguration><Factory Id=\"AE\"><SourceFactory Id=\"AG\" /></Factory>" +
                        "<DataItem Key=\"PRODUCTCODE\" X=\"5\" Y=\"5\" /><DataItem Key=\"IMEI_NOSLASH\" X=\"5\" Y=\"30\" />" +
                        "<DataItem Key=\"REPAIRER\" X=\"5\" Y=\"55\" /></TypeLabelConfiguration>");
                    string vpl = Path.Combine(folder, "rm980.vpl");
                    File.WriteAllText(vpl, "<VariantPackingList><Variant><FileList>" +
                        "<File><Name>label.png</Name><FileSubType>TypeLabelPicture</FileSubType></File>" +
                        "<File><Name>label.xml</Name><FileSubType>TypeLabelConfiguration</FileSubType></File>" +
                        "</FileList></Variant></VariantPackingList>");
                    var dataPackage = new DataPackage();
                    dataPackage.CurrentDataPackage = new DataPackageInfo("RM-980", "059V1T0", "1.2.4.1", "1", "Nokia X", vpl, DataPackageOnlineAvailability.NotAvailable);

                    var model = new DeltaTypeLabelPrintModel(phone.DeltaIsi, dataPackage, new Preferences());
                    Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.PrintingAvailabilityChangedEventArgs availability = null;
                    model.PrintingAvailabilityChanged += (sender, e) => availability = e;
                    model.Activate();
                    try
                    {
                        Assert.True(availability.ConfigurationFileValid);
                        var factory = model.GetFactoriesInformation().Single();

                        // The phone gives the product code and IMEI; the repairer is the user's.
                        var preview = model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single());
                        Assert.Equal(new[] { "REPAIRER" }, preview.MissingTypeLabelParametres.Select(i => i.Key));
                        var repairer = preview.MissingTypeLabelParametres.Single();
                        repairer.Value = "Care point 7";
                        preview = model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single(), new List<DynamicDataItem> { repairer });
                        Assert.Empty(preview.MissingTypeLabelParametres);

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
        public void PrinterSettingsWithNegativeOffsetsAreKeptForTheNextStart()
        {
            string folder = Path.Combine(Path.GetTempPath(), "delta-label-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var phone = new DeltaPhoneFixture())
                {
                    new DeltaTypeLabelPrintModel(phone.DeltaIsi, new DataPackage(), StoredPreferences(folder))
                        .SetPrinter("Label printer", new TypeLabelPrintingSettings(-3, -2, 1));

                    // What the printing settings dialog offers for the printer next time.
                    var settings = StoredPreferences(folder).PrintingSettings["Label printer"];
                    Assert.Equal(new[] { -3, -2, 1 }, new[] { settings.OffsetX, settings.OffsetY, settings.Multiplier });
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The user's preferences as the view creates them, kept in the folder.</summary>
        private static IDeltaTypeLabelPrintPreferences StoredPreferences(string folder)
        {
            return new DeltaTypeLabelPrintPreferences(new Nokia.CareSuite.Preferences.Preferences(Nokia.CareSuite.Applications.ApplicationInfo.FromAssembly(typeof(DeltaTypeLabelPrintModel).Assembly))
            {
                DirectoryPath = folder,
                ReadErrorPolicy = Nokia.CareSuite.Preferences.ReadErrorPolicy.ReadDefault,
                WriteErrorPolicy = Nokia.CareSuite.Preferences.WriteErrorPolicy.CreateNewFile,
            });
        }

        private sealed class Preferences : IDeltaTypeLabelPrintPreferences
        {
            public bool AutoGenerateFlag { get; set; }

            public string SelectedPrinter { get; set; } = "Label printer";

            public IDictionary<string, TypeLabelPrintingSettings> PrintingSettings { get; set; } = new Dictionary<string, TypeLabelPrintingSettings>();

            public TypeLabelPrintingSettings DefaultPrintingSettings { get; } = new TypeLabelPrintingSettings(0, 0, 2);

            public bool ShowPrintingConfirmation { get; set; }
        }
    }
}
