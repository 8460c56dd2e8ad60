namespace Nokia.CareSuite.Reporting.ActionReporting
{
    using System;

    /// <summary>
    /// Represents action report event arguments.
    /// </summary>
    public class ActionReportEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ActionReportEventArgs class.
        /// </summary>
        /// <param name="report">Action report.</param>
        public ActionReportEventArgs(ActionReport report)
        {
            if (report == null) 
            { 
                throw new ArgumentNullException("report");
            }

            Report = report;
        }

        /// <summary>
        /// Gets action report.
        /// </summary>
        public ActionReport Report { get; private set; }
    }
}
