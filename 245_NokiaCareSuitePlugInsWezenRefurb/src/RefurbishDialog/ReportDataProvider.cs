/*
 * Collects device and host details into a ReportData before a report is built. FillInReportData
 * creates a product information component on the connection of the given IWezen. It reads each
 * device value through TryReadValue, so one failed read leaves an empty string instead of stopping
 * the rest. It then grades the firmware change against the data package version and adds
 * application and service-layer versions. Any other failure is logged and ends the filling early,
 * and a created component is released in every case.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Framework;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Wezen;
using Nokia.Wezen.Product.Information;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish.RefurbishDialog
{
    internal class ReportDataProvider
    {
        private readonly IWezen wezen;
        private readonly DataPackageInfo dataPackage;

        public ReportDataProvider(IWezen wezen, DataPackageInfo dataPackage)
        {
            this.wezen = wezen;
            this.dataPackage = dataPackage;
        }

        public void FillInReportData(ReportData reportData)
        {
            if (null == reportData)
            {
                throw new ArgumentNullException("reportData");
            }

            // These fields get empty strings up front, so they hold empty strings rather than
            // earlier values even when reading stops early; HardwareId is later overwritten from
            // the device.
            reportData.MultiRofsVersions = string.Empty;
            reportData.OldLanguagePackage = string.Empty;
            reportData.OldProductMode = string.Empty;
            reportData.FlashDevice = string.Empty;
            reportData.FlashDeviceInfo = string.Empty;
            reportData.NewLanguagePackage = string.Empty;
            reportData.SelftestResults = string.Empty;
            reportData.EnoSoftwareVersion = string.Empty;

            reportData.HardwareId = string.Empty;
            reportData.Imsi = string.Empty;
            reportData.RDCertificationInfo = string.Empty;

            reportData.NewFirmwareVersion = dataPackage.SoftwareVersion;

            IWezenInformation productInformation = null;
            try
            {
                productInformation = WezenInformation.CreateInstance(wezen.GetConnection());
                productInformation.Initialize();
                reportData.OldFirmwareVersion = TryReadValue(productInformation.GetSwVersion);
                // Example: old "V 1.2" and new "1.10" extract to 1.2 and 1.10, and part 2 is less
                // than 10, so the result is Upgrade. If the old read failed, its empty string
                // becomes "err", parsing fails and the grade is Undefined.
                reportData.FirmwareGrading = GetFirmwareGrading(reportData.OldFirmwareVersion, reportData.NewFirmwareVersion);
                reportData.Imei = TryReadValue(productInformation.GetImei);
                if (string.IsNullOrEmpty(reportData.Imei))
                {
                    reportData.Imei = "Unknown";
                }

                reportData.HardwareId = TryReadValue(productInformation.GetHwVersion);

                reportData.BasicProductCode = TryReadValue(productInformation.GetBasicProductCode);
                reportData.ProductCode = TryReadValue(productInformation.GetProductCode);
                reportData.ProductType = TryReadValue(productInformation.GetTypeDesignator);
                string path1 = Path.GetDirectoryName(Application.ExecutablePath);
                // Takes the last folder name of the executable's directory, e.g.
                // C:\Tools\App\run.exe gives App.
                string appName = path1 != null ? path1.Split(Path.DirectorySeparatorChar).Last() : string.Empty; 
                reportData.ApplicationName = appName;
                string path = Path.GetDirectoryName(Application.ExecutablePath);
                // Reads the file version of a fixed executable in that directory; if that file is
                // absent, FileVersionInfo throws and the catch below ends the filling.
                string appVersion = path != null ? FileVersionInfo.GetVersionInfo(path + "\\ProductSupportToolForStore.exe").FileVersion : "File not exist";
                reportData.ApplicationVersion = appVersion;
                var assembly = Assembly.GetAssembly(typeof(IInitializable));
                // GetFile looks the name up in the manifest of the assembly that defines
                // IInitializable and returns null when it is not listed; the stream is disposed
                // once its path has been used.
                using (var file = assembly.GetFile("Nokia.Wezen.dll"))
                {
                    string serviceVersion = file != null ? FileVersionInfo.GetVersionInfo(file.Name).FileVersion : "File not exist";              
                    reportData.ServiceLayerInfo = "WEZEN Version: " + serviceVersion;
                }
            }
            catch (Exception exception)
            {
                Tracer<RefurbishDialogModel>.WriteError(exception);
            }
            finally
            {
                // The null check skips Release only when CreateInstance itself threw; if
                // Initialize or a later step fails, the component is still released.
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }
        }

        private static FirmwareGrading GetFirmwareGrading(string oldSwVersion, string newSwVersion)
        {
            var result = SoftwareVersionUtility.CompareSoftwareVersions(oldSwVersion, newSwVersion);
            switch (result)
            {
                case SoftwareVersionCompareResult.FirstVersionIsGreater:
                    return FirmwareGrading.Downgrade;

                case SoftwareVersionCompareResult.SecondVersionIsGreater:
                    return FirmwareGrading.Upgrade;

                case SoftwareVersionCompareResult.VersionsAreEqual:
                    return FirmwareGrading.Reversion;

                default:
                    return FirmwareGrading.Undefined;
            }
        }

        /// <summary>
        /// Wraps one device read: an exception is logged as a warning and yields an empty string,
        /// which callers can test with IsNullOrEmpty.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method.Invoke();
            }
            catch (System.Exception exception)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(exception);
            }

            return string.Empty;
        }
    }
}
