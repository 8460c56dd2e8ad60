using System;
using System.IO;
using System.Threading;
using FuseLib;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.EventArgs;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.ProductCodeChangeDialog;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using TestSupport;
using Xunit;

namespace GammaPlugIns.Tests
{
    public class GammaProductCodeChangeTests
    {
        [Fact]
        public void ProductCodeChangeFlashesTheVariantPackageOverFastbootAndRestartsThePhone()
        {
            string mode;
            Assert.Null(ChangeProductCode("1001", out mode));
            Assert.Equal("Normal", mode);
        }

        [Fact]
        public void APackageForOtherHardwareIsRefusedBeforeThePhoneLeavesNormalMode()
        {
            string mode;
            Assert.Contains("'1001'", ChangeProductCode("2002", out mode).Message);
            Assert.Equal("Normal", mode);
        }

        // Runs the dialog model's change, checking hardware ids as for RM-987, for a local package
        // of two files (CareFlash) and a restriction list over the simulated phone (HW id 1001);
        // returns the completion's error and gives the phone's mode at completion.
        private static Exception ChangeProductCode(string allowedHwid, out string modeAtCompletion)
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "boot.img"), "boot image");
            File.WriteAllText(Path.Combine(folder, "variant.img"), "variant image");
            File.WriteAllText(Path.Combine(folder, "restriction.xml"), "<RestrictionList><AllowedHwIds><Hwid>" + allowedHwid + "</Hwid></AllowedHwIds></RestrictionList>");
            Func<string, string> crc = name => DataPackageChecker.CalculateCrc32(Path.Combine(folder, name)).ToString("X8");
            var vplPath = Path.Combine(folder, "RM-987_059W2Z6.vpl");
            File.WriteAllText(vplPath, "<VariantPackingList><Variant><FileList>"
                + "<File><Name>variant.img</Name><FileSubType>8X25Variant</FileSubType><Crc>" + crc("variant.img") + "</Crc><UseCases><UseCase>CareFlash</UseCase></UseCases></File>"
                + "<File><Name>boot.img</Name><FileSubType>8X25Boot</FileSubType><Crc>" + crc("boot.img") + "</Crc><UseCases><UseCase>CareFlash</UseCase></UseCases></File>"
                + "<File><Name>restriction.xml</Name><FileSubType>RestrictionList</FileSubType></File>"
                + "</FileList></Variant></VariantPackingList>");
            try
            {
                using (var phone = new ConnectedGammaPhone("gamma.productcode = 059W2Z5", "gamma.hwid = 1001", "gamma.imei = 356789012345678", "gamma.serialnumber = 0123ABCD"))
                using (var completed = new ManualResetEvent(false))
                {
                    string preferencesPath = Path.Combine(folder, "preferences.xml");
                    File.WriteAllText(preferencesPath, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='GammaPlugIns.Tests'></Preferences>");
                    var preferences = new ApplicationPreferencesInFile(
                        new Preferences(ApplicationInfo.FromAssembly(typeof(GammaProductCodeChangeTests).Assembly)), preferencesPath);
                    preferences.GetApplicationPreferenceAccessor().Write("EnableRefurbishLog", false);
                    preferences.GetApplicationPreferenceAccessor().Write("DiagnosticLogPath", folder);
                    var download = new DataPackageDownload(new DownloadManager(new FiReManager(), ApplicationInfo.FromAssembly(typeof(GammaProductCodeChangeTests).Assembly)), preferences, null);
                    var dataPackage = new DataPackageInfo("RM-987", "059W2Z6", "1.0", "1", "Nokia X", vplPath, DataPackageOnlineAvailability.Available);
                    var model = new ProductCodeChangeDialogModel(phone.GammaIsi, dataPackage, download, preferences, null, null, new RefurbishLoggerWrapper(), new GammaFlashingPolicy(true, false));
                    ProductCodeChangeCompletedEventArgs result = null;
                    string mode = null;
                    model.ProductCodeChangeCompleted += (sender, e) =>
                    {
                        if (result == null)
                        {
                            mode = GammaPhone.Mode;
                            result = e;
                            completed.Set();
                        }
                    };

                    model.Start();

                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(60)));
                    modeAtCompletion = mode;
                    return result.Error;
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
