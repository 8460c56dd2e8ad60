/*
 * Builds a FiReReport from a ReportData by passing its properties by position to the FiReReport
 * constructor. The argument order has to match that constructor's parameter order exactly. Many
 * neighbouring arguments are strings, so a swap would still compile. OperationDuration is passed
 * as the derived sum of the two durations.
 */
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    internal class ReportFactory
    {
        public static FiReReport CreateFiReReport(ReportData reportData)
        {
            return new FiReReport(reportData.ProductType, reportData.ProductCode, reportData.BasicProductCode, reportData.HardwareId, reportData.Imei, reportData.Imsi, reportData.ActionDescription, reportData.FlashDevice, reportData.FlashDeviceInfo, reportData.OperationDuration, reportData.DownloadDuration, reportData.RefurbishDuration, reportData.OldFirmwareVersion, reportData.NewFirmwareVersion, reportData.FirmwareGrading, reportData.RDCertificationInfo, reportData.OldProductMode, reportData.OldProductMode, reportData.OldLanguagePackage, reportData.NewLanguagePackage, reportData.UniqueReportIdentifier, reportData.UriDescription, reportData.ApiError, reportData.ApiErrorMessage, reportData.DebugInformation, reportData.MultiRofsVersions, reportData.SelftestResults, reportData.EnoSoftwareVersion, reportData.UserSiteLanguage, reportData.TimeStamp, reportData.Ip, reportData.ApplicationName, reportData.ApplicationVersion, reportData.ApplicationVendor, reportData.UniqueComputerId, reportData.ServiceLayerInfo, reportData.SystemInfo);
        }
    }
}
