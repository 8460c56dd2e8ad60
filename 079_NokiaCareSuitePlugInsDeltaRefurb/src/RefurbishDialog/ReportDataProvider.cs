/*
 * Gathers device and application details into a ReportData for a refurbish report.
 * FillInReportData first blanks the fields that the device is not asked for and copies the new
 * version from the data package. It then opens an ISI connectivity provider, reads the IMEI
 * through the Gemini security object and the version, hardware and product data through product
 * information, and grades the firmware change by comparing versions. Each device read is wrapped,
 * so a single failed read leaves only that field empty instead of ending the whole fill. Any other
 * failure is traced and swallowed, and every field set after that point stays unset.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Delta;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.ProductInformation;
using Application = System.Windows.Forms.Application;
using Assembly = System.Reflection.Assembly;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    internal class ReportDataProvider
    {
        private readonly IDeltaIsi delta;
        private readonly DataPackageInfo dataPackage;
        /// <summary>
        /// DeltaComponentsFactory is one implementation of this interface, and it builds the real
        /// Delta objects over the connection.
        /// </summary>
        private readonly IDeltaComponentsFactory deltaComponentsFactory;

        public ReportDataProvider(IDeltaIsi delta, DataPackageInfo dataPackage, IDeltaComponentsFactory deltaComponentsFactory)
        {
            this.delta=delta;
            this.dataPackage=dataPackage;
            this.deltaComponentsFactory=deltaComponentsFactory;
        }

        public void FillInReportData(ReportData reportData)
        {
            // The argument is checked before any field is written, so a null report touches no
            // device.
            if(reportData==null)
            {
                throw new ArgumentNullException("reportData");
            }
            // These fields start as empty strings rather than null, because nothing below reads
            // them from the device.
            reportData.MultiRofsVersions=string.Empty;
            reportData.OldLanguagePackage=string.Empty;
            reportData.OldProductMode=string.Empty;
            reportData.FlashDevice=string.Empty;
            reportData.FlashDeviceInfo=string.Empty;
            reportData.NewLanguagePackage=string.Empty;
            reportData.SelftestResults=string.Empty;
            reportData.EnoSoftwareVersion=string.Empty;
            reportData.HardwareId=string.Empty;
            reportData.Imsi=string.Empty;
            reportData.RDCertificationInfo=string.Empty;
            // Set before the try block, so it is present even when the connection fails.
            reportData.NewFirmwareVersion=dataPackage.SoftwareVersion;
            try
            {
                // The provider is disposed right after the device reads. The application fields
                // below do not need the connection.
                using(ConnectivityProvider provider=delta.GetIsiConnectivity())
                {
                    IProductInformation info=deltaComponentsFactory.CreateDeltaInfo(provider.Connection);
                    // Initialize runs on both info and deltaSecurity before any of their read
                    // calls.
                    info.Initialize();
                    using(IDisposable securityDisposable=deltaComponentsFactory.CreateDeltaGeminiSecurity(provider.Connection, out Security deltaSecurity))
                    {
                        deltaSecurity.Initialize();
                        // Takes the first entry from ReadImei, writes each byte as two hex digits,
                        // reverses those two digits and drops any 'A'. Byte 0x21 becomes "12" and
                        // 0xA3 becomes "3". An empty result makes [0] throw, and TryReadValue then
                        // returns an empty string.
                        reportData.Imei=TryReadValue(() => deltaSecurity.ReadImei().ToList()[0].Select(e => new string(e.ToString("X2").Reverse().ToArray()).Replace("A", string.Empty)).Aggregate((a, b) => a+b));
                    }
                    // A failed or empty read is stored as "Unknown" rather than as an empty
                    // string.
                    if(string.IsNullOrEmpty(reportData.Imei))
                    {
                        reportData.Imei="Unknown";
                    }
                    reportData.OldFirmwareVersion=TryReadValue(() => info.ReadSwVersion());
                    // If the old version could not be read it is empty, ExtractSoftwareVersion
                    // turns it into "err", and the grading comes out as Unknown.
                    reportData.FirmwareGrading=GetFirmwareGrading(reportData.OldFirmwareVersion, reportData.NewFirmwareVersion);
                    reportData.HardwareId=TryReadValue(() => info.ReadHwId());
                    reportData.BasicProductCode=TryReadValue(() => info.ReadBasicProductCode());
                    reportData.ProductCode=TryReadValue(() => info.ReadProductCode());
                    reportData.ProductType=TryReadValue(() => info.ReadTypeDesignator());
                }

                string executablePath=Path.GetDirectoryName(Application.ExecutablePath);
                // Uses the name of the executable's folder: for C:\Tools\StoreTool\app.exe this
                // gives "StoreTool". GetDirectoryName returns null for a root path.
                string applicationName=executablePath!=null ? executablePath.Split(Path.DirectorySeparatorChar).Last() : string.Empty;
                reportData.ApplicationName=applicationName;

                executablePath=Path.GetDirectoryName(Application.ExecutablePath);
                // GetVersionInfo throws FileNotFoundException when the file is absent. The catch
                // below then handles it, and ServiceLayerInfo stays unset.
                string productToolVersion=executablePath!=null ? System.Diagnostics.FileVersionInfo.GetVersionInfo(executablePath+@"\ProductSupportToolForStore.exe").FileVersion : "File not exist";
                reportData.ApplicationVersion=productToolVersion;

                // GetFile returns null when the named file is not in the manifest, and that case
                // becomes the text "File not exist".
                using(FileStream deltaCommonFile=Assembly.GetAssembly(typeof(IInitializable)).GetFile("Nokia.Delta.Common.dll"))
                {
                    string deltaVersion=deltaCommonFile!=null ? System.Diagnostics.FileVersionInfo.GetVersionInfo(deltaCommonFile.Name).FileVersion : "File not exist";
                    reportData.ServiceLayerInfo="DELTA Version: "+deltaVersion;
                }
            }
            catch(Exception exception)
            {
                // Fields assigned before the failure are kept in reportData.
                Tracer<RefurbishDialogModel>.WriteError(exception);
            }
        }


        /// <summary>
        /// The old version counts as the first one, so a higher old version means Downgrade. For
        /// example, "1.2" against "1.10" compares 2 with 10 and gives Upgrade.
        /// </summary>
        private static FirmwareGrading GetFirmwareGrading(string oldSwVersion, string newSwVersion)
        {
            switch(SoftwareVersionUtility.CompareSoftwareVersions(oldSwVersion, newSwVersion))
            {
            case SoftwareVersionCompareResult.CompareError:
            {
                return FirmwareGrading.Unknown;
            }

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
                return FirmwareGrading.SameVersion;
            }
            }
            // Reached only for compare results outside the four cases above.
            return FirmwareGrading.Unknown;
        }

        /// <summary>
        /// Failures here are logged as warnings rather than errors and turned into an empty string,
        /// so one bad read does not stop the others.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method.Invoke();
            }
            catch(Exception exception)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(exception);
            }
            return string.Empty;
        }
    }
}
