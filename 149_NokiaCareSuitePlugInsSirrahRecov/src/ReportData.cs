#region Using Directives
using System;

#endregion

namespace Nokia.CareSuite.PlugIns.SirrahRecovery
{
    /// <summary>
    /// Class for performed action.
    /// </summary>
    internal class ReportData
    {
        /// <summary>
        /// Local error.
        /// </summary>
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
        /// <param name="actionDescription">Action description.</param>
        public ReportData(string actionDescription)
        {
            // Other report fields keep their defaults, empty or zero, until they are set.
            this.ActionDescription = actionDescription;
        }

        /// <summary>
        /// Gets or sets action description.
        /// </summary>
        public string ActionDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets unique report identifier.
        /// </summary>
        public int UniqueReportIdentifier
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets uri description.
        /// </summary>
        public string UriDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets API error message.
        /// </summary>
        public string ApiErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets product type.
        /// </summary>
        public string ProductType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets debug information.
        /// </summary>
        public string DebugInformation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets new firmware version.
        /// </summary>
        public string NewFirmwareVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets operation duration.
        /// </summary>
        public long OperationDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a local error.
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
                // Setting null stores empty strings rather than null, so the report fields always
                // hold text.
                this.ApiErrorMessage = this.error != null ? this.error.Message : string.Empty;
                // The message is cut to 400 characters, so report fields never receive longer
                // text.
                if (this.ApiErrorMessage.Length > 400)
                {
                    this.ApiErrorMessage = this.ApiErrorMessage.Substring(0, 400);
                }

                // Debug information is the message followed by the stack trace, cut to 2000
                // characters; a 1500 character message with a 900 character trace keeps its first
                // 2000.
                this.DebugInformation = this.error != null ? this.error.Message + this.error.StackTrace : string.Empty;
                if (this.DebugInformation.Length > 2000)
                {
                    this.DebugInformation = this.DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
