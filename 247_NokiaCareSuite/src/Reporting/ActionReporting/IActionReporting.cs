using System;

namespace Nokia.CareSuite.Reporting.ActionReporting
{
    /// <summary>
    /// Provides an interface for sending reports calling the Javascript
    /// postReport method.
    /// 
    /// Note reports will not be sent if logging is disabled.
    /// </summary>
    public interface IActionReporting
    {
        /// <summary>
        /// Fires an event when an action report has been sent.
        /// </summary>
        event EventHandler<ActionReportEventArgs> ReportSent;

        /// <summary>
        /// Sends the given report.
        /// </summary>
        void Send(ActionReport report);
    }
}
