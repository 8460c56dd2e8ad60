/*
 * Holds the details of one recovery action for reporting. Setting Error also fills the message and
 * debug text from the exception, each cut to a fixed length.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    internal class ReportData
    {
        private Exception error;

        public ReportData()
        {
        }

        public ReportData(string actionDescription)
        {
           ActionDescription = actionDescription;
        }

        public string ActionDescription { get; set; }

        public int UniqueReportIdentifier { get; set; }

        public string UriDescription { get; set; }

        public string ApiErrorMessage { get; set; }

        public string ProductType { get; set; }

        public string DebugInformation { get; set; }

        public string NewFirmwareVersion { get; set; }

        public long OperationDuration { get; set; }

        public Exception Error
        {
            get { return error; }
            set
            {
                error = value;
                // A null error sets both derived strings to empty. A 450-character message keeps
                // its first 400 characters.
                ApiErrorMessage = (error != null) ? error.Message : string.Empty;

                if (ApiErrorMessage.Length > 400)
                {
                    ApiErrorMessage = ApiErrorMessage.Substring(0, 400);
                }

                // Message plus stack trace, cut to 2000 characters. An exception that was never
                // thrown has a null stack trace, which concatenates as empty.
                DebugInformation = (error != null) ? error.Message + error.StackTrace : string.Empty;

                if (DebugInformation.Length > 2000)
                {
                    DebugInformation = DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
