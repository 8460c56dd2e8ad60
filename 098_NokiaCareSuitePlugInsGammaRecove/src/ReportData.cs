/*
 * Holds the details of one reported action; setting Error also fills ApiErrorMessage and
 * DebugInformation from the exception, so those two are overwritten whenever Error is assigned.
 */
using System;

namespace Nokia.CareSuite.PlugIns.GammaRecovery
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
            get
            {
                return this.error;
            }

            set
            {
                this.error = value;
                // A null error yields empty strings rather than null, so the length checks below
                // never see null; a 450-character message is cut to its first 400 characters.
                this.ApiErrorMessage = this.error != null ? this.error.Message : string.Empty;
                if (this.ApiErrorMessage.Length > 400)
                {
                    this.ApiErrorMessage = this.ApiErrorMessage.Substring(0, 400);
                }

                // The message is followed directly by the stack trace, and the joined text is
                // capped at 2000 characters.
                this.DebugInformation = this.error != null ? this.error.Message + this.error.StackTrace : string.Empty;
                if (this.DebugInformation.Length > 2000)
                {
                    this.DebugInformation = this.DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
