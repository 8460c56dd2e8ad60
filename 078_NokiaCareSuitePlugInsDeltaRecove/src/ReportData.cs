namespace Nokia.CareSuite.PlugIns.DeltaRecovery
{
    using System;

    /// <summary>Represents report data for data recovery feature.</summary>
    internal class ReportData
    {
        #region Fields

        private Exception error;

        #endregion Fields

        /// <summary>Initializes a new instance of the <see cref="ReportData"/> class.</summary>
        public ReportData()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ReportData"/> class.</summary>
        /// <param name="actionDescription">Description for action.</param>
        public ReportData(string actionDescription)
        {
            this.ActionDescription = actionDescription;
        }
        #region Properties

        /// <summary>Gets or sets ActionDescription.</summary>
        public string ActionDescription { get; set; }

        /// <summary>Gets or sets UniqueReportIdentifier.</summary>
        public int UniqueReportIdentifier { get; set; }

        /// <summary>Gets or sets UriDescription.</summary>
        public string UriDescription { get; set; }

        /// <summary>Gets or sets ApiErrorMessage to log message to report</summary>
        public string ApiErrorMessage { get; set; }

        /// <summary>Gets or sets ProductType.</summary>
        public string ProductType { get; set; }

        /// <summary>Gets or sets Debug information</summary>
        public string DebugInformation { get; set; }

        /// <summary>Gets or sets NewFirmwareVersion.</summary>
        public string NewFirmwareVersion { get; set; }

        /// <summary>Gets or sets OperationDuration.</summary>
        public long OperationDuration { get; set; }

        /// <summary>Gets or sets Error.</summary>
        public Exception Error
        {
            get
            {
                return this.error;
            }
            set
            {
                this.error = value;
                // Setting Error also recalculates both text fields; null clears them to empty
                // rather than null.
                this.ApiErrorMessage = this.error != null ? this.error.Message : string.Empty;
                // The stored message is kept to at most 400 characters; for example, a
                // 450-character message keeps its first 400.
                if (this.ApiErrorMessage.Length > 400)
                {
                    this.ApiErrorMessage = this.ApiErrorMessage.Substring(0, 400);
                }

                // Message and stack trace are joined with no separator; StackTrace is null for an
                // exception that was never thrown, which adds nothing.
                this.DebugInformation = this.error != null ? this.error.Message + this.error.StackTrace : string.Empty;
                // Capped at 2000 characters, so a long stack trace is cut off at the end.
                if (this.DebugInformation.Length > 2000)
                {
                    this.DebugInformation = this.DebugInformation.Substring(0, 2000);
                }
            }
        }

        #endregion Properties
    }
}
