/*
 * Gathers device and application details into a ReportData for a refurbish report.
 * FillInReportData first blanks a set of text fields and takes the new firmware version from the
 * data package. It then opens a second NCSD instance over the injected adapter's connection and
 * reads device values one at a time through TryReadValue, which turns a failed read into an empty
 * string and a traced warning. Old and new versions are compared to grade the firmware change. Any
 * other failure is traced as an error, keeping the fields filled so far, and a created NCSD
 * instance is always released.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Pelravik;
using Nokia.Pelravik.Ncsd;
using IPelravikNcsd = Nokia.CareSuite.ProductAdaptation.IPelravikNcsd;
using PelravikNcsd = Nokia.Pelravik.Ncsd.PelravikNcsd;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    /// <summary>
    /// Class which reads values from NCSD and insert them to the report object.
    /// </summary>
    internal class ReportDataProvider
    {
        /// <summary>
        /// Only its SoftwareVersion is used, as the firmware version being installed.
        /// </summary>
        private readonly DataPackageInfo dataPackage;
        /// <summary>
        /// Only its connection is used, to create a fresh NCSD instance on each FillInReportData
        /// call.
        /// </summary>
        private readonly IPelravikNcsd pelravikNcsd;

        /// <summary>
        /// The constructor for the class.
        /// </summary>
        /// <param name="pelravikNcsdNcsd">Pelravik NCSD</param>
        /// <param name="dataPackage">The data package.</param>
        public ReportDataProvider(IPelravikNcsd pelravikNcsdNcsd, DataPackageInfo dataPackage)
        {
            pelravikNcsd = pelravikNcsdNcsd;
            this.dataPackage = dataPackage;
        }
        /// <summary>
        /// Fills in the report data.
        /// </summary>
        /// <param name="reportData">The report data.</param>
        public void FillInReportData(ReportData reportData)
        {
            if (reportData == null)
            {
                throw new ArgumentNullException("reportData");
            }
            // These defaults keep the fields non-null even if the NCSD block fails early.
            // OldFirmwareVersion, Imei, BasicProductCode, ProductCode and ProductType are not
            // reset here, so they keep earlier values until overwritten below.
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

            Nokia.Pelravik.Ncsd.IPelravikNcsd ncsd = null;
            try
            {
                ncsd = PelravikNcsd.CreateInstance(pelravikNcsd.GetConnection());
                // If creation or initialization throws, no device field below is set and control
                // goes straight to the catch.
                ncsd.Initialize();
            
                reportData.OldFirmwareVersion = TryReadValue(ncsd.ReadSwVersion);
                // An empty old version from a failed read is still compared. Any comparison result
                // outside the three handled cases maps to NotSpecified.
                reportData.FirmwareGrading = GetFirmwareGrading(reportData.OldFirmwareVersion, reportData.NewFirmwareVersion);
                reportData.Imei = TryReadValue(ncsd.ReadImei);
                // Both a failed read and an empty or null value are reported as "Unknown".
                if (string.IsNullOrEmpty(reportData.Imei)) { reportData.Imei = "Unknown"; }
                reportData.HardwareId = TryReadValue(ncsd.ReadHwVersion);
                reportData.BasicProductCode = TryReadValue(ncsd.ReadBasicProductCode);
                reportData.ProductCode = TryReadValue(ncsd.ReadProductCode);
                reportData.ProductType = TryReadValue(ncsd.ReadTypeDesignator);

                string applicationDir = Path.GetDirectoryName(Application.ExecutablePath);
                // The name is the last segment of the executable's folder; for example
                // C:\Tools\MyApp\app.exe gives "MyApp".
                string appName = applicationDir != null ? applicationDir.Split(Path.DirectorySeparatorChar).Last() : string.Empty;
                reportData.ApplicationName = appName;

                string applicationTargetDir = Path.GetDirectoryName(Application.ExecutablePath);
                // If the fixed file name is missing from that folder, GetVersionInfo throws.
                // Control then goes to the catch, and ServiceLayerInfo is left unset.
                string appVersion = applicationTargetDir != null ? FileVersionInfo.GetVersionInfo(applicationTargetDir + "\\ProductSupportToolForStore.exe").FileVersion : "File not exist";
                reportData.ApplicationVersion = appVersion;
                
                //Fix for NCSD when it is not loaded at moment to start reporting
                var pelravikAssembly = Assembly.GetAssembly(typeof(IInitializable));
                // The library is located through the assembly that defines IInitializable. GetFile
                // returns a FileStream or null, and the stream's Name is the file path used for
                // the version lookup.
                using (var pelravikFile = pelravikAssembly.GetFile("Nokia.Pelravik.dll"))
                {
                    string slVersion = pelravikFile != null ? FileVersionInfo.GetVersionInfo(pelravikFile.Name).FileVersion : "File not exist";
                    reportData.ServiceLayerInfo = "PELRAVIK Version: " + slVersion;
                }
            }
            catch(Exception ex)
            {
                // Errors are only traced, so callers get partially filled data instead of an
                // exception.
                Tracer<RefurbishDialogModel>.WriteError(ex);
            }
            finally
            {
                // The NCSD instance is released through IReleasable, which is why the cast is
                // needed.
                if(ncsd != null)
                {
                    ((IReleasable)ncsd).Release();
                }
            }
        }

        /// <summary>
        /// Gets the firmware grading.
        /// </summary>
        /// <param name="oldSwVersion">Old SW version.</param>
        /// <param name="newSwVersion">New SW version</param>
        /// <returns>The firmware grading</returns>
        private static FirmwareGrading GetFirmwareGrading(string oldSwVersion, string newSwVersion)
        {
            var result = SoftwareVersionUtility.CompareSoftwareVersions(oldSwVersion, newSwVersion);

            switch (result)
            {
                // The device already runs a newer version than the package, so flashing counts as
                // a downgrade.
                case SoftwareVersionCompareResult.FirstVersionIsGreater:
                    {
                        return FirmwareGrading.Downgrade;
                    }
                case SoftwareVersionCompareResult.SecondVersionIsGreater:
                    {
                        return FirmwareGrading.Upgrade;
                    }
                case SoftwareVersionCompareResult.VersionsAreEqual:
                    {
                        return FirmwareGrading.SameFirmware;
                    }
                default:
                    {
                        return FirmwareGrading.NotSpecified;
                    }
            }
        }

        /// <summary>
        /// Method reads the value using given method and handle the error.
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        private static string TryReadValue(Func<string> method)
        {
            // The method returns the read value, or an empty string when the delegate throws. A
            // null value from the delegate is passed through unchanged.
            string result = string.Empty;
            try
            {
                result = method();
            }
            catch(Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(ex);
            }
            return result; ;
        }
    }
}
