/*
 * The action report log: a list that gets one row for each action report sent through the
 * action reporting service, newest last, with the time, connection, product, feature, action,
 * status and text of the report.
 */
namespace Nokia.CareSuite.MultiTools.ActionReportLog
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Shows the action reports sent through <see cref="IActionReporting"/>.
    /// </summary>
    public class ActionReportLogView : UserControl
    {
        private readonly ListView reportListView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionReportLogView"/> class.
        /// </summary>
        public ActionReportLogView()
        {
            this.reportListView = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable
            };
            this.reportListView.Columns.Add("Time", 70);
            this.reportListView.Columns.Add("Connection", 110);
            this.reportListView.Columns.Add("Product", 90);
            this.reportListView.Columns.Add("Feature", 110);
            this.reportListView.Columns.Add("Action", 110);
            this.reportListView.Columns.Add("Status", 70);
            this.reportListView.Columns.Add("Text", 300);
            this.Controls.Add(this.reportListView);
        }

        /// <summary>
        /// Starts showing the reports that the action reporting sends.
        /// </summary>
        /// <param name="reporting">The action reporting.</param>
        public void Initialize(IActionReporting reporting)
        {
            reporting.ReportSent += this.HandleReportSent;
        }

        private void HandleReportSent(object sender, ActionReportEventArgs e)
        {
            this.AddReport(e.Report);
        }

        private void AddReport(ActionReport report)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<ActionReport>(this.AddReport), report);
                return;
            }

            var item = new ListViewItem(DateTime.Now.ToLongTimeString());
            item.SubItems.Add(report.ConnectionName ?? string.Empty);
            item.SubItems.Add(report.ProductType ?? string.Empty);
            item.SubItems.Add(report.Feature ?? string.Empty);
            item.SubItems.Add(report.Action ?? string.Empty);
            item.SubItems.Add(report.Status.ToString());
            item.SubItems.Add(report.Exception != null ? report.Text + " " + report.Exception.Message : report.Text);
            this.reportListView.Items.Add(item);
            item.EnsureVisible();
        }
    }
}
