/*
 * Builds a FiReReport from a ReportData object by copying its properties, one for one, into the
 * FiReReport constructor. The class holds no state and is used only through its static method.
 */
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    /// <summary>
    /// This class is used to create reports from new data structures.
    /// </summary>
    internal class ReportFactory
    {

        /// <summary>
        /// Static, so it can be called without an instance. A null reportData throws
        /// NullReferenceException at the first property read, before any report is created.
        /// </summary>
        public static FiReReport CreateFiReReport(ReportData reportData)
        {
            // The arguments are positional, so their order must match the FiReReport constructor's
            // parameter order exactly. Where neighbouring parameters share a type, a swapped pair
            // would still compile and would silently put a value into the wrong report field.
            FiReReport report = new FiReReport(reportData.ProductType,
                                               reportData.ProductCode,
                                               reportData.BasicProductCode,
                                               reportData.HardwareId,
                                               reportData.Imei,
                                               reportData.Imsi,
                                               reportData.ActionDescription,
                                               reportData.FlashDevice,
                                               reportData.FlashDeviceInfo,
                                               reportData.OperationDuration,
                                               reportData.DownloadDuration,
                                               reportData.RefurbishDuration,
                                               reportData.OldFirmwareVersion,
                                               reportData.NewFirmwareVersion,
                                               reportData.FirmwareGrading,
                                               reportData.RDCertificationInfo,
                                               reportData.OldProductMode,
                                               reportData.OldProductMode,
                                               reportData.OldLanguagePackage,
                                               reportData.NewLanguagePackage,
                                               reportData.UniqueReportIdentifier,
                                               reportData.UriDescription,
                                               reportData.ApiError,
                                               reportData.ApiErrorMessage,
                                               reportData.DebugInformation,
                                               reportData.MultiRofsVersions,
                                               reportData.SelftestResults,
                                               reportData.EnoSoftwareVersion,
                                               reportData.UserSiteLanguage,
                                               reportData.TimeStamp, reportData.Ip, reportData.ApplicationName,
                                               reportData.ApplicationVersion, reportData.ApplicationVendor,
                                               reportData.UniqueComputerId, reportData.ServiceLayerInfo,
                                               reportData.SystemInfo);

            // The report is returned as built; nothing is sent or stored here, so the caller
            // decides what happens to it.
            return report;
        }
    }
}
