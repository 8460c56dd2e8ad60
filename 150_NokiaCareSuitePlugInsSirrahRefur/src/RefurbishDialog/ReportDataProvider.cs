/*
 * Gathers device and application details into a ReportData before a report is built. Optional text
 * fields are first reset to empty and the new firmware version is taken from the data package. An
 * info component is then opened over the ISI connection from the factory, and device values are
 * read one by one. Next the firmware change is graded, and finally the application and Sirrah
 * versions are recorded. A single failed device read yields an empty string, but any other failure
 * stops the filling and is only traced.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.Sirrah;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    internal class ReportDataProvider
    {
        private readonly ISirrahAt sirrahAt;

        private readonly DataPackageInfo dataPackage;

        private readonly ISirrahIsi sirrahIsi;

        private readonly ISirrahComponentsFactory sirrahComponentsFactory;

        public ReportDataProvider(
            ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, DataPackageInfo dataPackage, ISirrahComponentsFactory sirrahComponentsFactory)
        {
            this.sirrahAt = sirrahAt;
            this.sirrahIsi = sirrahIsi;
            this.dataPackage = dataPackage;
            this.sirrahComponentsFactory = sirrahComponentsFactory;
        }

        public void FillInReportData(ReportData reportData)
        {
            if (reportData == null)
            {
                throw new ArgumentNullException("reportData");
            }
            // These are reset so they are non-null in the report even though nothing below reads
            // them, or reading stops early.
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
            // This is set before the try block so it survives a failed device connection. The
            // grading step below also needs it.
            reportData.NewFirmwareVersion = dataPackage.SoftwareVersion;

            try
            {
                // If creating or initializing the info component throws, the catch below traces it
                // and no device, grading or application field is set.
                var sirrahInfoIsi = sirrahComponentsFactory.CreateSirrahInfo(sirrahIsi.GetIsiConnectivity());
                sirrahInfoIsi.Initialize();

                reportData.OldFirmwareVersion = TryReadValue(sirrahInfoIsi.ReadSwVersion);
                // Old is compared with new, so "1.2.3" against "1.3" gives Upgrade. If the old
                // read failed (empty string), the compare yields CompareError and the grading is
                // Unknown.
                reportData.FirmwareGrading = GetFirmwareGrading(reportData.OldFirmwareVersion, reportData.NewFirmwareVersion);
                reportData.Imei = TryReadValue(sirrahInfoIsi.ReadImei);
                if (string.IsNullOrEmpty(reportData.Imei))
                {
                    reportData.Imei = "Unknown";
                }

                reportData.HardwareId = TryReadValue(sirrahInfoIsi.ReadHwId);
                reportData.BasicProductCode = TryReadValue(sirrahInfoIsi.ReadBasicProductCode);
                reportData.ProductCode = TryReadValue(sirrahInfoIsi.ReadProductCode);
                reportData.ProductType = TryReadValue(sirrahInfoIsi.ReadTypeDesignator);

                string appPath = Path.GetDirectoryName(Application.ExecutablePath);
                // The application name is the last folder of the executable's directory; for
                // example, C:\Tools\Store\app.exe gives Store.
                string appName = appPath != null ? appPath.Split(Path.DirectorySeparatorChar).Last() : string.Empty;
                reportData.ApplicationName = appName;

                string modulePath = Path.GetDirectoryName(Application.ExecutablePath);
                // If the fixed executable name is missing, GetVersionInfo throws, and the Sirrah
                // version step below is skipped.
                string appVersion = modulePath != null ? FileVersionInfo.GetVersionInfo(modulePath + "\\ProductSupportToolForStore.exe").FileVersion : "File not exist";
                reportData.ApplicationVersion = appVersion;

                // GetFile returns null when the assembly has no such file, which gives the text
                // "File not exist". The stream is disposed once its path has been read.
                using (var file = Assembly.GetAssembly(typeof(IInitializable)).GetFile("Nokia.Sirrah.dll"))
                {
                    string sirrahVersion = file != null ? FileVersionInfo.GetVersionInfo(file.Name).FileVersion : "File not exist";
                    reportData.ServiceLayerInfo = "SIRRAH Version: " + sirrahVersion;
                }
            }
            catch (Exception ex)
            {
                Diagnostics.Tracer<RefurbishDialogModel>.WriteError(ex);
            }
        }

        private static FirmwareGrading GetFirmwareGrading(string oldSwVersion, string newSwVersion)
        {
            SoftwareVersionCompareResult compareResult = SoftwareVersionUtility.CompareSoftwareVersions(oldSwVersion, newSwVersion);
            switch (compareResult)
            {
                case SoftwareVersionCompareResult.FirstVersionIsGreater:
                    return FirmwareGrading.Downgrade;

                case SoftwareVersionCompareResult.SecondVersionIsGreater:
                    return FirmwareGrading.Upgrade;

                case SoftwareVersionCompareResult.VersionsAreEqual:
                    return FirmwareGrading.Refurbish;

                default:
                    return FirmwareGrading.Unknown;
            }
        }


        /// <summary>
        /// Turns any exception from one read into a traced warning and an empty string, so one
        /// failed read does not stop the others.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method.Invoke();
            }
            catch (Exception ex)
            {
                Diagnostics.Tracer<RefurbishDialogModel>.WriteWarning(ex);
            }

            return string.Empty;
        }
    }
}
