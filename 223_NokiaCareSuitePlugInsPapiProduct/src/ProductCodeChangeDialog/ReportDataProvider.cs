/*
 * Collects the data for a firmware update report from the connected product, the data package
 * being installed, the host installation and the failure that ended the operation, and exposes it
 * through properties. SetProductData reads the product's COM interfaces through small Read
 * helpers. Each helper logs a COMException and falls back to an empty string, so one unreadable
 * field does not stop the rest. SetDurations and SetErrorData fill the timing and failure fields
 * on their own, and the failure code is turned into text through a table built in the constructor.
 * Every COM interface obtained here is released in a finally block through ReleaseComObject.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using FirmwareGrading = Nokia.CareSuite.Reporting.FiReReporting.FirmwareGrading;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.ProductApi.CallControl;
using Nokia.ProductApi.Framework;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductInformation;
using Nokia.ProductApi.Security;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    internal class ReportDataProvider : IReportDataProvider
    {
        /// <summary>
        /// Maps result codes passed to SetErrorData to report text. Only the constructor fills it
        /// and only GetUriDescription reads it afterwards.
        /// </summary>
        private readonly Dictionary<int, string> uriDescriptions = new Dictionary<int, string>();

        public ReportDataProvider()
        {
            FillUriDescriptions();
        }

        /// <summary>
        /// Error code of a COMException passed to SetErrorData, or 0 for any other error or for a
        /// null error.
        /// </summary>
        public int ApiError { get; private set; }

        public string ApiErrorMessage { get; private set; }
        public string ProductType { get; private set; }
        public string ProductCode { get; private set; }
        public string BasicProductCode { get; private set; }
        public string DebugInformation { get; private set; }
        public string EnoSoftwareVersion { get; private set; }
        public FirmwareGrading FirmwareGrading { get; private set; }
        public string FlashDevice { get; private set; }
        public string FlashDeviceInfo { get; private set; }
        public string HardwareId { get; private set; }
        public string Imei { get; private set; }
        public string Imsi { get; private set; }
        public string MultiRofsVersions { get; private set; }
        public string NewFirmwareVersion { get; private set; }
        public string NewLanguagePackage { get; private set; }
        public string OldFirmwareVersion { get; private set; }
        public string OldLanguagePackage { get; private set; }
        public string OldProductMode { get; private set; }
        public string RDCertificationInfo { get; private set; }
        public string SelftestResults { get; private set; }
        public long DownloadDuration { get; private set; }
        public long UpdateDuration { get; private set; }
        /// <summary>
        /// Sum of the two values from SetDurations, in whatever unit the caller used; for example
        /// 1500 and 3000 give 4500. Both parts are 0 until SetDurations runs.
        /// </summary>
        public long OperationDuration
        {
            get
            {
                return DownloadDuration + UpdateDuration;
            }
        }

        /// <summary>
        /// Result code passed to SetErrorData. A value of 0 means no code, which makes
        /// UriDescription fall back to text based on the exception type.
        /// </summary>
        public int Uri { get; private set; }

        public string UriDescription { get; private set; }
        /// <summary>
        /// These properties have public setters, but SetProductData overwrites all of them except
        /// TimeStamp. A caller that sets them must do so after SetProductData.
        /// </summary>
        public string UserSiteLanguage { get; set; }
        public long TimeStamp { get; set; }
        public string Ip { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public string ApplicationVendor { get; set; }
        public string UniqueComputerId { get; set; }
        public string ServiceLayerInfo { get; set; }
        public string SystemInfo { get; set; }

        /// <summary>
        /// Reads product, package and host details into the report properties. Only COMException is
        /// absorbed, inside each Read helper. Any other exception escapes; the finally block still
        /// releases whatever interfaces were obtained, and properties set before the failure keep
        /// their new values.
        /// </summary>
        public void SetProductData(IProduct product, DataPackageInfo dataPackage)
        {
            // Declared outside the try so the finally block can release each one. Any still null
            // because an earlier step threw is skipped by ReleaseComObject.
            ProductInformation productInformation = null;
            ProductDetection productDetection = null;
            IProductDetectionInformation3 productDetectionInformation = null;
            ProductInfo productInfo = null;
            ICallControl2 callControl = null;

            try
            {
                productInformation = product.ProductInformation;
                productDetection = productInformation.ProductDetection;
                // These casts throw InvalidCastException if the objects do not support the newer
                // interface versions, and nothing here catches it.
                productDetectionInformation = (IProductDetectionInformation3)productDetection.ProductDetectionInformation;
                productInfo = productInformation.ProductInfo;
                callControl = (ICallControl2)product.CallControl;

                BasicProductCode = ReadBasicProductCode(productInfo);

                string enoSoftwareVersion = ReadEnoSoftwareVersion(productInfo);
                // A non-empty version gets a prefix, so "1.2" becomes "APE Test 1.2". An empty
                // result, including a failed read, stays empty rather than becoming the bare
                // prefix.
                EnoSoftwareVersion = string.IsNullOrEmpty(enoSoftwareVersion) ? string.Empty : string.Format(CultureInfo.InvariantCulture, "APE Test {0}", enoSoftwareVersion);

                HardwareId = ReadHardwareId(productDetectionInformation);
                Imei = ReadImei(productInfo);

                string sim = ReadImsi(callControl);
                // Keeps at most the first six characters, so a 15-digit value such as
                // 123456789012345 is stored as 123456; shorter values are kept whole.
                Imsi = sim.Length > 6 ? sim.Substring(0, 6) : sim;

                // Fields with no source in this provider are set to empty strings rather than left
                // null.
                FlashDevice = string.Empty;
                FlashDeviceInfo = string.Empty;
                NewLanguagePackage = string.Empty;

                OldFirmwareVersion = ReadSoftwareVersion(productDetectionInformation);
                NewFirmwareVersion = dataPackage.SoftwareVersion;
                // Grading needs both versions. It returns NotSet when either is empty, for example
                // when reading the installed version failed.
                FirmwareGrading = CompareSoftwareVersions(product, OldFirmwareVersion, NewFirmwareVersion);

                MultiRofsVersions = string.Empty;
                OldLanguagePackage = string.Empty;
                OldProductMode = string.Empty;

                ProductCode = ReadProductCode(productDetectionInformation);
                ProductType = ReadProductType(productDetectionInformation);
                // Must come after ReadProductType, because the product type selects the
                // configuration entry used for the certification check.
                RDCertificationInfo = ReadRDCertificationInfo(ProductType, product);
                SelftestResults = string.Empty;
                UserSiteLanguage = string.Empty;

                Ip = string.Empty;

                // These host details come from the executable's folder, the assembly and the
                // registry, not from the COM objects above.
                ApplicationName = ReadApplicationName();
                ApplicationVersion = ReadApplicationVersion();
                ApplicationVendor = string.Empty;
                UniqueComputerId = string.Empty;
                ServiceLayerInfo = ReadServiceLayerInfo();
                SystemInfo = string.Empty;
            }
            finally
            {
                // Released in reverse order of acquisition, so each child is released before the
                // object it came from.
                ReleaseComObject(callControl);
                ReleaseComObject(productInfo);
                ReleaseComObject(productDetectionInformation);
                ReleaseComObject(productDetection);
                ReleaseComObject(productInformation);
            }
        }

        public void SetDurations(long downloadDuration, long updateDuration)
        {
            DownloadDuration = downloadDuration;
            UpdateDuration = updateDuration;
        }

        /// <summary>
        /// Records why the operation ended. uri is a result code looked up in the table from
        /// FillUriDescriptions. error may be null, in which case the API and debug fields become
        /// empty strings.
        /// </summary>
        public void SetErrorData(Exception error, int uri)
        {
            Uri = uri;

            var comException = error as COMException;
            ApiError = comException != null ? comException.ErrorCode : 0;

            ApiErrorMessage = comException != null ? comException.Message : string.Empty;
            // The message is capped at 400 characters; a 450-character message keeps its first
            // 400.
            if (ApiErrorMessage.Length > 400)
            {
                ApiErrorMessage = ApiErrorMessage.Substring(0, 400);
            }

            // Message and stack trace are joined with no separator, then capped at 2000
            // characters.
            DebugInformation = error != null ? error.Message + error.StackTrace : string.Empty;
            if (DebugInformation.Length > 2000)
            {
                DebugInformation = DebugInformation.Substring(0, 2000);
            }

            // A non-zero code takes priority and is looked up even when an exception is present.
            // For example, 35 gives the start-failure text and an unmapped 99 gives an empty
            // string. With code 0, a COMException gets fixed text, then any other exception does,
            // and no error at all leaves the description empty.
            if (Uri != 0)
            {
                UriDescription = GetUriDescription();
                return;
            }

            if (comException != null)
            {
                UriDescription = "Failed because of unhandled PAPI exception";
                return;
            }

            if (error != null)
            {
                UriDescription = "Failed because of unhandled unknown exception";
                return;
            }

            UriDescription = string.Empty;

        }

        /// <summary>
        /// Grades the update by comparing the installed version with the package version. Both raw
        /// strings are first parsed by the product's detection interface, then compared by the
        /// framework's data package control. The three known outcomes map to Upgrade, Downgrade and
        /// Reload; any other outcome, or a COM failure in parsing or comparing, gives NotSet.
        /// </summary>
        private static FirmwareGrading CompareSoftwareVersions(IProduct product, string oldFirmwareVersion, string newFirmwareVersion)
        {
            if (string.IsNullOrEmpty(oldFirmwareVersion) || string.IsNullOrEmpty(newFirmwareVersion))
            {
                return FirmwareGrading.NotSet;
            }

            ITaFramework8 framework = null;
            ProductInformation productInformation = null;
            IProductDetection3 detection = null;
            ITaDataPackageControl2 dataPackageControl = null;

            try
            {
                framework = (ITaFramework8)product.TaFramework;
                productInformation = product.ProductInformation;
                detection = (IProductDetection3)productInformation.ProductDetection;
                string oldVersion = detection.ParseSwVersion(oldFirmwareVersion);
                string newVersion = detection.ParseSwVersion(newFirmwareVersion);

                dataPackageControl = framework.TaDataPackageControl;
                EnumVariantVersionCompareResult variantResult = dataPackageControl.CompareVariantVersions(oldVersion, newVersion);

                switch (variantResult)
                {
                    case EnumVariantVersionCompareResult.TaVariantIsNewer: return FirmwareGrading.Upgrade;
                    case EnumVariantVersionCompareResult.TaVariantIsOld: return FirmwareGrading.Downgrade;
                    case EnumVariantVersionCompareResult.TaVariantIsSame: return FirmwareGrading.Reload;

                    default: return FirmwareGrading.NotSet;
                }
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not compare software versions: old: \"{0}\", new:\"{1}\"", oldFirmwareVersion, newFirmwareVersion);
                return FirmwareGrading.NotSet;
            }
            finally
            {
                ReleaseComObject(dataPackageControl);
                ReleaseComObject(detection);
                ReleaseComObject(productInformation);
                ReleaseComObject(framework);
            }
        }

        /// <summary>
        /// Like the other Read helpers, turns a COMException into a logged empty string so
        /// SetProductData can go on; other exception types propagate.
        /// </summary>
        private static string ReadSoftwareVersion(IProductDetectionInformation3 productDetectionInformation)
        {
            try
            {
                return productDetectionInformation.SwVersion;
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read software version from product");
                return string.Empty;
            }
        }

        private static string ReadProductCode(IProductDetectionInformation3 productDetectionInformation)
        {
            try
            {
                return productDetectionInformation.ProductCode;
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read product code");
                return string.Empty;
            }
        }

        private static string ReadProductType(IProductDetectionInformation3 productDetectionInformation)
        {
            try
            {
                return productDetectionInformation.Type;
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read product type");
                return string.Empty;
            }
        }

        private static string ReadHardwareId(IProductDetectionInformation3 productDetectionInformation)
        {
            try
            {
                return productDetectionInformation.HwId;
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read hardware id");
                return string.Empty;
            }
        }

        private static string ReadImsi(ICallControl2 callControl)
        {
            try
            {
                // An empty result from a failed read reaches the six-character cut in
                // SetProductData unchanged.
                return callControl.Sim.ReadImsi();
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read imsi number");
                return string.Empty;
            }
        }

        private static string ReadImei(ProductInfo productInfo)
        {
            try
            {
                return productInfo.ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI);
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read imei serial number");
                return string.Empty;
            }
        }

        private static string ReadEnoSoftwareVersion(ProductInfo productInfo)
        {
            try
            {
                return productInfo.ReadVersion2(EnumInfoVersion2.TaInfoApeVersion);
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read eno software version");
                return string.Empty;
            }
        }

        private static string ReadBasicProductCode(ProductInfo productInfo)
        {
            try
            {
                return productInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_PC);
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read basic product code");
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the name of the folder that holds the running executable, not the executable's
        /// file name. For a path such as D:\Tools\App\run.exe it returns "App".
        /// </summary>
        private static string ReadApplicationName()
        {
            try
            {
                string directory = Path.GetDirectoryName(Application.ExecutablePath);
                return directory != null ? directory.Split(Path.DirectorySeparatorChar).Last() : string.Empty;
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read application name");
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the file version of a fixed executable in the same folder as the running one, not
        /// of the running executable itself. A missing file raises FileNotFoundException, which is
        /// logged and gives an empty string. A null directory gives the text "File not exist"
        /// instead.
        /// </summary>
        private static string ReadApplicationVersion()
        {
            try
            {
                string directory = Path.GetDirectoryName(Application.ExecutablePath);
                return directory != null ? FileVersionInfo.GetVersionInfo(directory + "\\ProductSupportToolForStore.exe").FileVersion : "File not exist";
            }
            catch (Exception exception) when (exception is COMException || exception is FileNotFoundException)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read application version");
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a version line for the service layer. The file name of a library listed in the
        /// assembly that defines ProductInfo decides which of two registry key pairs is searched
        /// for an install path. The version is then read from a library in that path.
        /// </summary>
        private static string ReadServiceLayerInfo()
        {
            try
            {
                Assembly asem = Assembly.GetAssembly(typeof(ProductInfo));
                if (asem == null)
                {
                    return "PAPI Version: File not exist";
                }
                // GetFile returns null when the assembly does not list that file, which leaves
                // fileName empty. The stream is used only for its path and is disposed at once.
                FileStream file = asem.GetFile("TaProductInformationLib.dll");
                string fileName = file != null ? file.Name : string.Empty;
                if (file != null)
                {
                    file.Dispose();
                }

                object value;
                string papiPathKey;
                // A path containing the tag in lowercase or capitalised form selects the first key
                // pair. Any other name, including an empty one, selects the second.
                if (fileName.Contains("papi") || fileName.Contains("Papi"))
                {
                    papiPathKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Nokia\NokiaCareSuite\Product Support Tool for Store";
                    // Registry.GetValue returns the given default, null, both when the value is
                    // missing and when the key does not exist. Either case falls through to the
                    // Wow6432Node key, where 32-bit applications' entries live on 64-bit Windows.
                    value = Registry.GetValue(papiPathKey, "PapiPath", null);
                    if (value == null)
                    {
                        papiPathKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Nokia\NokiaCareSuite\Product Support Tool for Store";
                        value = Registry.GetValue(papiPathKey, "PapiPath", null);
                    }
                }
                else
                {
                    papiPathKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Nokia\NokiaCareSuite\Product Support Tool for Store Internal";
                    value = Registry.GetValue(papiPathKey, "PapiPath", null);
                    if (value == null)
                    {
                        papiPathKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Nokia\NokiaCareSuite\Product Support Tool For Store Internal";
                        value = Registry.GetValue(papiPathKey, "PapiPath", null);
                    }
                }

                // With no path found in either key, the result is the fixed not-found text.
                if (value != null)
                {
                    string path = value.ToString();
                    // If the library is missing, GetVersionInfo throws FileNotFoundException. The
                    // general catch below turns that into the exception message as the result.
                    string serviceLayerVersion = file != null ? FileVersionInfo.GetVersionInfo(path + "\\ta_releaseversion.dll").FileVersion : "File not exist";
                    return "PAPI Version: " + serviceLayerVersion;
                }

                return "PAPI Version: File not exist";
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read service layer info");
                return string.Empty;
            }
            catch (Exception exception)
            {
                // Unlike the other helpers, a non-COM failure does not give an empty string. The
                // report value becomes the message text, plus the inner exception's message when
                // there is one.
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read service layer info");
                return exception.InnerException != null ? exception.Message + "Inner Exception: " + exception.InnerException.Message : exception.Message;
            }
        }

        /// <summary>
        /// Returns the R&amp;D certification status as text. It is the integer from the SIM lock
        /// check when the product's configuration names "SD" as its security solution, "-2" when it
        /// names anything else, and "-1" when a COM call fails.
        /// </summary>
        private static string ReadRDCertificationInfo(string productType, IProduct product)
        {
            ITaFramework4 framework = null;
            TaConfiguration configuration = null;
            TaSecurity securityInterface = null;
            SimLock simLock = null;

            try
            {
                framework = (ITaFramework4)product.TaFramework;
                configuration = framework.TaApiConfiguration;

                // XPath query for the SecuritySolution of the configuration entry whose
                // TypeDesignator equals the product type; for example, type "ABC-1" gives
                // [TypeDesignator = 'ABC-1'].
                string productconfigurationXmlQuery =
                    string.Format(CultureInfo.InvariantCulture, "/ProductApiConfiguration/ProductConfiguration[TypeDesignator = '{0}']/SecuritySolution", productType);
                string securitySolution = configuration.GetString(productconfigurationXmlQuery);
                // The comparison is ordinal and case-sensitive, so "sd" or an empty answer skips
                // the check.
                if (securitySolution == "SD")
                {
                    securityInterface = product.TaSecurity;
                    simLock = securityInterface.SimLock;
                    int rdCertifStatus = simLock.CheckRdCertification();
                    return rdCertifStatus.ToString();
                }
                return "-2";
            }
            catch (COMException exception)
            {
                Tracer<ReportDataProvider>.WriteInformation(exception, "Could not read R&D certification status");
                return "-1";
            }
            finally
            {
                ReleaseComObject(simLock);
                ReleaseComObject(securityInterface);
                ReleaseComObject(configuration);
                ReleaseComObject(framework);
            }
        }


        /// <summary>
        /// Marshal.ReleaseComObject throws ArgumentException for an object that is not a COM
        /// object. This check lets callers pass nulls and managed objects alike. Each call lowers
        /// the wrapper's reference count by one.
        /// </summary>
        private static void ReleaseComObject(object objectToRelease)
        {
            if (objectToRelease != null && Marshal.IsComObject(objectToRelease))
            {
                Marshal.ReleaseComObject(objectToRelease);
            }
        }

        /// <summary>
        /// Looks up the current Uri. A code not in the table gives an empty string rather than
        /// throwing.
        /// </summary>
        private string GetUriDescription()
        {
            string description;
            if (!uriDescriptions.TryGetValue(Uri, out description))
            {
                return string.Empty;
            }

            return description;
        }

        /// <summary>
        /// Fills the code table. Dictionary.Add throws on a repeated key, so each code may appear
        /// only once.
        /// </summary>
        private void FillUriDescriptions()
        {
            // TaDataErrs.h
            uriDescriptions.Add(9, "Add variant packages location to product api search path fails");

            // TaSwErrs.h
            uriDescriptions.Add(20, "Can not set flash programmer search path");
            uriDescriptions.Add(29, "Failed to get firmware update interface");
            uriDescriptions.Add(35, "Firmware update start failed");
            uriDescriptions.Add(37, "Getting list of flash files fails");
            uriDescriptions.Add(45, "Finalizing the programming failed");
            // Success outcomes share the table with failures, so a run reported with code 46 or 67
            // still gets a description.
            uriDescriptions.Add(46, "Firmware update successful");
            uriDescriptions.Add(67, "Firmware update successful with Retry");

            // TaRecoveryErrs.h
            uriDescriptions.Add(321, "Recovery flashing aborted by user");
            uriDescriptions.Add(322, "Recovery flashing failed");
        }
    }
}
