namespace Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog
{
    using System;
    using Nokia.CareSuite.Reporting.FiReReporting;

    /// <summary>
    /// What the firmware repository's report of a refurbish tells: the phone, the package, the
    /// durations and the outcome.
    /// </summary>
    internal class ReportData
    {
        private Exception error;

        public ReportData(string actionDescription)
        {
            this.ActionDescription = actionDescription;
        }

        public string ActionDescription { get; private set; }

        public string ProductType { get; set; }

        public string ProductCode { get; set; }

        public string HardwareId { get; set; }

        public string Imei { get; set; }

        public string OldFirmwareVersion { get; set; }

        public string NewFirmwareVersion { get; set; }

        public FirmwareGrading FirmwareGrading { get; set; }

        public long DownloadDuration { get; set; }

        public long RefurbishDuration { get; set; }

        public int UniqueReportIdentifier { get; set; }

        public string UriDescription { get; set; }

        public string ApiErrorMessage { get; private set; }

        public string DebugInformation { get; private set; }

        /// <summary>
        /// Gets or sets the error; setting it fills the error message (at most 400 characters) and
        /// the debug text (message and stack trace, at most 2,000 characters).
        /// </summary>
        public Exception Error
        {
            get
            {
                return this.error;
            }

            set
            {
                this.error = value;
                string message = value != null ? value.Message : string.Empty;
                string debug = value != null ? value.Message + value.StackTrace : string.Empty;
                this.ApiErrorMessage = message.Length > 400 ? message.Substring(0, 400) : message;
                this.DebugInformation = debug.Length > 2000 ? debug.Substring(0, 2000) : debug;
            }
        }

        public FiReReport CreateFiReReport()
        {
            return new FiReReport(
                this.ProductType, this.ProductCode, string.Empty, this.HardwareId, this.Imei, string.Empty,
                this.ActionDescription, string.Empty, string.Empty, this.DownloadDuration + this.RefurbishDuration,
                this.DownloadDuration, this.RefurbishDuration, this.OldFirmwareVersion, this.NewFirmwareVersion,
                this.FirmwareGrading, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                this.UniqueReportIdentifier, this.UriDescription, 0, this.ApiErrorMessage, this.DebugInformation,
                string.Empty, string.Empty, string.Empty);
        }
    }
}
