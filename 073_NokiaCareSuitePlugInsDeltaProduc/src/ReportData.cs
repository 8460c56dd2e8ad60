/*
 * Holds the fields of one operation report; setting Error fills the error text fields from the
 * exception, truncated to fixed lengths.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange
{
	internal class ReportData
	{
	    private Exception error;

		public ReportData()
		{}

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
				return error;
			}

			set
			{
				error = value;
				// A null error clears both derived fields to empty strings; assigning either field
				// directly afterwards overrides the derived value.
				ApiErrorMessage = (error != null) ? error.Message : string.Empty;

				// Limit message to 400 characters.
				if (ApiErrorMessage.Length > 400)
				{
					ApiErrorMessage = ApiErrorMessage.Substring(0, 400);
				}

				// Message plus stack trace; for example, a 300-character message with a
				// 1900-character trace is cut to its first 2000 characters.
				DebugInformation = (error != null) ? error.Message + error.StackTrace : string.Empty;

				// Limit debug information to 2000 characters.
				if (DebugInformation.Length > 2000)
				{
					DebugInformation = DebugInformation.Substring(0, 2000);
				}
			}
		}
	}
}
