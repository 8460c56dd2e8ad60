using System;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    /// <summary>
    /// The report data.
    /// </summary>
    internal class ReportData
    {
        private Exception error;

        /// <summary>
        /// Creates an instance of the Report Data.
        /// </summary>
        public ReportData()
        { }

        /// <summary>
        /// Creates an instance of the Report Data.
        /// </summary>
        /// <param name="actionDescription">Description of the action performed.</param>
        public ReportData(string actionDescription)
        {
            ActionDescription = actionDescription;
        }

        /// <summary>
        /// The description of the action performed.
        /// </summary>
        public string ActionDescription { get; set; }
      
        /// <summary>
        /// Unique identifier of the performed action.
        /// </summary>
        public int UniqueReportIdentifier { get; set; }

        /// <summary>
        /// Description of URI(Uniform Resource Identifier).
        /// </summary>
        public string UriDescription { get; set; }

        /// <summary>
        /// The message that was returned from the API.
        /// </summary>
        public string ApiErrorMessage { get; set; }

       
        /// <summary>
        /// ProductType
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// Debug information that might be helpful in debugging an error.
        /// </summary>
        public string DebugInformation { get; set; }

        /// <summary>
        /// NewFirmwareVersion.
        /// </summary>
        public string NewFirmwareVersion { get; set; }

        /// <summary>
        /// Operation Duration Seconds.
        /// </summary>
        public long OperationDuration { get; set; }

        /// <summary>
        /// Exception raised during the operation.
        /// </summary>
        public Exception Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
                ApiErrorMessage = error != null ? error.Message : string.Empty;
                if (ApiErrorMessage.Length > 400)
                    ApiErrorMessage = ApiErrorMessage.Substring(0, 400);

                DebugInformation = error != null ? error.Message + error.StackTrace : string.Empty;
                if (DebugInformation.Length > 2000)
                    DebugInformation = DebugInformation.Substring(0, 2000);
            }
        }
    }
}
