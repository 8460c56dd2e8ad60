namespace Nokia.CareSuite.Reporting.ActionReporting
{
    using System;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Service to send action reports.
    /// </summary>
    [Export(typeof(IActionReporting))]
    public sealed class ActionReporting : IActionReporting
    {
        /// <summary>
        /// Occurs when a report is sent.
        /// </summary>
        public event EventHandler<ActionReportEventArgs> ReportSent;

        /// <summary>
        /// Sends the action report to interested parties within the application.
        /// </summary>
        /// <param name="report">The action report that is send.</param>
        public void Send(ActionReport report)
        {
            OnReportSent(new ActionReportEventArgs(report));
        }

        /// <summary>
        /// Called when a report is sent.
        /// </summary>
        /// <param name="e">The event parameters.</param>
        private void OnReportSent(ActionReportEventArgs e)
        {
            EventHandler<ActionReportEventArgs> handler = ReportSent;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
