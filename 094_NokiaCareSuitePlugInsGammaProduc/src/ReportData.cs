namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    using System;

    /// <summary>
    /// Data which should be written to report file.
    /// </summary>
    internal class ReportData
    {
        private Exception error;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportData" /> class.
        /// </summary>
        public ReportData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportData" /> class.
        /// </summary>
        /// <param name="actionDescription">The action description.</param>
        public ReportData(string actionDescription)
        {
            this.ActionDescription = actionDescription;
        }

        /// <summary>
        /// Gets or sets Action description. For example "Starting product code change of [productType]".
        /// </summary>
        public string ActionDescription { get; set; }

        /// <summary>
        /// Gets or sets Action identification number. Dependent on DataPackageDownloader and RefurbishLogger.
        /// </summary>
        public int UniqueReportIdentifier { get; set; }

        /// <summary>
        /// Gets or sets URI description.
        /// </summary>
        public string UriDescription { get; set; }

        /// <summary>
        /// Gets or sets Error message returned by APIs.
        /// </summary>
        public string ApiErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets Connected device's productType value, for example "RM-987".
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// Gets or sets Debug information regarding APIs of Product Code Change plugin.
        /// </summary>
        public string DebugInformation { get; set; }

        /// <summary>
        /// Gets or sets Language Package firmware version name which is used to flash. For example "RM-691_0104_13.0.80_RC580_RM-987_001".
        /// </summary>
        public string NewFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets Time it took to try to switch the language package.
        /// </summary>
        public long OperationDuration { get; set; }

        /// <summary>
        /// Gets or sets the exception describing what went wrong.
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
                this.ApiErrorMessage = this.error != null ? this.error.Message : string.Empty;

                // oss3.0 does not allow length over 400 chars, so trim. Exception message should be meaningful with less amount of text anyway
                if (this.ApiErrorMessage.Length > 400)
                {
                    this.ApiErrorMessage = this.ApiErrorMessage.Substring(0, 400);
                }

                this.DebugInformation = this.error != null ? this.error.Message + this.error.StackTrace : string.Empty;

                // oss3.0 does not allow length over 2000 chars, so trim.
                if (this.DebugInformation.Length > 2000)
                {
                    this.DebugInformation = this.DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
