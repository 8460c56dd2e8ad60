using System;

namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange
{
    /// <summary>
    /// Contains data needed for reporting.
    /// </summary>
    internal class ReportData
    {
        private Exception error;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportData"/> class.
        /// </summary>
        public ReportData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportData"/> class.
        /// </summary>
        /// <param name="actionDescription">
        /// Action description.
        /// </param>
        public ReportData(string actionDescription)
        {
            ActionDescription = actionDescription;
        }

        /// <summary>
        /// Gets or sets short description for action to be reported.
        /// </summary>
        public string ActionDescription 
        { 
            get; 
            set; 
        }

        public int UniqueReportIdentifier
        {
            get; 
            set; 
        }

        public string UriDescription
        {
            get; 
            set;
        }

        public string ApiErrorMessage
        {
            get;
            set;
        }

        public string ProductType
        {
            get;
            set;
        }

        public string DebugInformation
        {
            get;
            set;
        }

        public string NewFirmwareVersion
        {
            get;
            set;
        }

        public long OperationDuration
        {
            get;
            set;
        }

        public Exception Error
        {
            get { return this.error; }
            
            set 
            {
                this.error = value;
                this.ApiErrorMessage = error != null ? error.Message : string.Empty;
                if (this.ApiErrorMessage.Length > 400)
                {
                    this.ApiErrorMessage = ApiErrorMessage.Substring(0, 400);
                }

                DebugInformation = error != null ? error.Message + error.StackTrace : string.Empty;
                if (DebugInformation.Length > 2000)
                {
                    DebugInformation = DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
