using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.PapiTypeLabelPrint;
using Nokia.CareSuite.Preferences;
using Xunit;

namespace PapiPlugIns.Tests
{
    public class PapiTypeLabelPrintTests
    {
        // The phone gives the product code and IMEI; the label goes to the printer chosen in the settings.
        [Fact]
        public void LabelIsComposedWithThePhonesProductCodeAndImeiAndPrinted()
        {
            string folder = NewFolder();
            using (var session = new PapiPhoneSession("papi.serialnumber.imei = 356789012345672"))
            {
                SelectLabelPackage(session, folder, "label.png", "<DataItem Key=\"PRODUCTCODE\" X=\"5\" Y=\"5\" /><DataItem Key=\"IMEI\" X=\"5\" Y=\"30\" />");
                var model = NewModel(session, folder);
                PrintingAvailabilityChangedEventArgs availability = null;
                model.PrintingAvailabilityChanged += (sender, e) => availability = e;
                model.Activate();
                try
                {
                    Assert.True(availability.DataPackageAvailable && availability.ConfigurationFileValid);
                    Assert.Empty(availability.MissingFiles);
                    var factory = model.GetFactoriesInformation().Single();
                    Assert.Empty(model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single()).MissingTypeLabelParametres);

                    model.SetPrinter("Label printer", new TypeLabelPrintingSettings(0, 0, 1));
                    Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, folder);
                    model.PrintTypeLabel();
                    Assert.Single(Directory.GetFiles(Path.Combine(folder, "Label printer"), "*.png"));
                }
                finally
                {
                    model.Deactivate();
                    Environment.SetEnvironmentVariable(ITypeLabelComposer.PrinterVariable, null);
                    Directory.Delete(folder, true);
                }
            }
        }

        // A label picture that the data package names but doesn't hold is reported as missing.
        [Fact]
        public void MissingLabelPictureOfTheDataPackageIsReported()
        {
            string folder = NewFolder();
            using (var session = new PapiPhoneSession())
            {
                SelectLabelPackage(session, folder, "other.png", string.Empty);
                var model = NewModel(session, folder);
                PrintingAvailabilityChangedEventArgs availability = null;
                model.PrintingAvailabilityChanged += (sender, e) => availability = e;
                model.Activate();
                model.Deactivate();

                Assert.Equal(new[] { Path.Combine(folder, "other.png") }, availability.MissingFiles);
                Directory.Delete(folder, true);
            }
        }

        // The IMEI is printed in its slashed form; a value the phone doesn't have (a second IMEI) is asked from the user.
        [Fact]
        public void ImeiIsSlashedAndValuesThePhoneLacksAreAskedFor()
        {
            string folder = NewFolder();
            using (var session = new PapiPhoneSession("papi.serialnumber.imei = 354123098765433"))
            {
                SelectLabelPackage(session, folder, "label.png", "<DataItem Key=\"IMEI\" X=\"5\" Y=\"5\" /><DataItem Key=\"IMEI2\" X=\"5\" Y=\"30\" />");
                var model = NewModel(session, folder);
                model.Activate();
                try
                {
                    Assert.Equal("354123/09/876543/3", new Nokia.CareSuite.PlugIns.PapiTypeLabelPrint.ProductInformationProvider(session.Papi, null).GetProductInformationValue("IMEI"));
                    var factory = model.GetFactoriesInformation().Single();
                    Assert.Equal(new[] { "IMEI2" }, model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single()).MissingTypeLabelParametres.Select(i => i.Key));
                }
                finally
                {
                    model.Deactivate();
                    Directory.Delete(folder, true);
                }
            }
        }

        // Without the printer stand-in there is no printer: printing fails as a printer fault.
        [Fact]
        public void PrintingWithoutAPrinterFailsAsAPrinterFault()
        {
            string folder = NewFolder();
            using (var session = new PapiPhoneSession())
            {
                SelectLabelPackage(session, folder, "label.png", "<DataItem Key=\"PRODUCTCODE\" X=\"5\" Y=\"5\" />");
                var model = NewModel(session, folder);
                model.Activate();
                try
                {
                    var factory = model.GetFactoriesInformation().Single();
                    model.GetTypeLabelPreviewInfo(factory.Key, factory.Value.Single());
                    model.SetPrinter("Label printer", new TypeLabelPrintingSettings(0, 0, 1));
                    Assert.Throws<PrinterException>(() => model.PrintTypeLabel());
                }
                finally
                {
                    model.Deactivate();
                    Directory.Delete(folder, true);
                }
            }
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "papi-label-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The model as the view creates it, with the user's preferences kept in the folder.</summary>
        private static PapiTypeLabelPrintModel NewModel(PapiPhoneSession session, string folder)
        {
            var preferences = new Preferences(ApplicationInfo.FromAssembly(typeof(PapiTypeLabelPrintView).Assembly))
            {
                DirectoryPath = folder,
                ReadErrorPolicy = ReadErrorPolicy.ReadDefault,
                WriteErrorPolicy = WriteErrorPolicy.CreateNewFile,
            };
            return new PapiTypeLabelPrintModel(session.Papi, session.DataPackage, null, new PapiTypeLabelPrintPreferences(preferences));
        }

        /// <summary>Selects a data package that names the label picture and a configuration of one factory pair with the data items.</summary>
        private static void SelectLabelPackage(PapiPhoneSession session, string folder, string pictureName, string dataItems)
        {
            using (var bitmap = new Bitmap(200, 80))
            {
                bitmap.Save(Path.Combine(folder, "label.png"), ImageFormat.Png);
            }

            File.WriteAllText(Path.Combine(folder, "label.xml"), "<TypeLabelConfiguration><Factory Id=\"AE\"><SourceFactory Id=\"AG\" /></Factory>" + dataItems + "</TypeLabelConfiguration>");
            string vpl = Path.Combine(folder, "rm840.vpl");
            File.WriteAllText(vpl, "<VariantPackingList><Variant><FileList>" +
                "<File><Name>" + pictureName + "</Name><FileSubType>TypeLabelPicture</FileSubType></File>" +
                "<File><Name>label.xml</Name><FileSubType>TypeLabelConfiguration</FileSubType></File>" +
                "</FileList></Variant></VariantPackingList>");
            session.DataPackage.CurrentDataPackage = new DataPackageInfo("RM-840", "059N0K3", "07.71", "1", "Nokia 311", vpl, DataPackageOnlineAvailability.Available);
        }
    }
}
