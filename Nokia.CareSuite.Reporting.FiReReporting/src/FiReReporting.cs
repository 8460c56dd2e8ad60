namespace Nokia.CareSuite.Reporting.FiReReporting
{
    using System;
    using System.Threading.Tasks;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.Integration.Enterprise;
    using Nokia.Enterprise.Repository;
    using Nokia.Enterprise.Repository.Firmware;

    /// <summary>
    /// Sends the reports of service actions to the FiRe repository configured in the FiRe manager,
    /// as update status reports of the firmware repository.
    /// </summary>
    public sealed class FiReReporting : IFiReReporting
    {
        private readonly IFiReManager fiReManager;
        private readonly IEnterpriseConverter enterpriseConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReReporting"/> class.
        /// </summary>
        /// <param name="fiReManager">The FiRe manager holding the repository configuration.</param>
        /// <param name="enterpriseConverter">Converts the configuration into repository access properties.</param>
        public FiReReporting(IFiReManager fiReManager, IEnterpriseConverter enterpriseConverter)
        {
            if (fiReManager == null)
            {
                throw new ArgumentNullException("fiReManager");
            }

            if (enterpriseConverter == null)
            {
                throw new ArgumentNullException("enterpriseConverter");
            }

            this.fiReManager = fiReManager;
            this.enterpriseConverter = enterpriseConverter;
        }

        /// <summary>
        /// Sends a report in the background.
        /// </summary>
        /// <param name="report">The report to send.</param>
        /// <returns>The task of the sending; it fails when the report could not be sent.</returns>
        public Task SendAsync(FiReReport report)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            var accessProperties = this.enterpriseConverter.ToServerAccessProperties(this.fiReManager.Configuration);
            return Task.Factory.StartNew(() =>
            {
                var repository = new FirmwareRepository { AccessProperties = accessProperties };
                repository.ReportStatus(ToReportStatusParameters(report, accessProperties));
            });
        }

        private static ReportStatus4Parameters ToReportStatusParameters(FiReReport report, ServerAccessProperties accessProperties)
        {
            return new ReportStatus4Parameters(
                string.Empty,
                report.UserSiteLanguage,
                report.TimeStamp,
                report.Ip,
                report.ApplicationName ?? accessProperties.ApplicationName,
                report.ApplicationVersion ?? accessProperties.ApplicationVersion,
                report.ApplicationVendor ?? accessProperties.ApplicationVendor,
                report.ProductType,
                report.ProductCode,
                report.BasicProductCode,
                report.HardwareId,
                report.Imei,
                report.Imsi,
                report.ActionDescription,
                report.FlashDevice,
                report.Duration,
                report.DownloadDuration,
                report.UpdateDuration,
                report.OldFirmwareVersion,
                report.NewFirmwareVersion,
                report.FirmwareGrading.ToString(),
                report.RdInfo,
                report.CurrentMode,
                report.TargetMode,
                report.OldLanguagePackage,
                report.NewLanguagePackage,
                report.Uri,
                report.UriDescription,
                report.ApiError.ToString(System.Globalization.CultureInfo.InvariantCulture),
                report.ApiErrorText,
                report.DebugField,
                report.Ext1,
                report.Ext2,
                report.Ext3,
                report.UniqueComputerId,
                null,
                null,
                null,
                null,
                null,
                report.ServiceLayerInfo,
                report.SystemInfo,
                report.FlashDeviceInfo);
        }
    }
}
