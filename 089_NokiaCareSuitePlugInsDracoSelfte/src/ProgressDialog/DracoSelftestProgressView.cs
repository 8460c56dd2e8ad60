/*
 * A progress dialog that raises StartTesting once it is shown, then accepts progress updates and a
 * close request that may come from other threads. Each of those calls is moved onto the UI thread
 * before it touches the form.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.DracoSelftest.ProgressDialog
{
    public class StartTestingEventArgs : EventArgs
    {
        public StartTestingEventArgs()
        {
        }
    }

    [ExcludeFromCodeCoverage]
    public partial class DracoSelftestProgressView : UI.Controls.Dialogs.WorkerDialog, IDracoSelftestProgressView
    {
        public event EventHandler<StartTestingEventArgs> StartTesting;
        public DracoSelftestProgressView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the interface's ShowDialog to the form's modal ShowDialog.
        /// </summary>
        DialogResult IDracoSelftestProgressView.ShowDialog()
        {
            return ShowDialog();
        }

        public void UpdateProgress(int current, int max)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run this same call, where InvokeRequired
                // is false.
                Invoke(
                    (MethodInvoker)
                    (() => UpdateProgress(current, max)));
                return;
            }
            selftestStatus.ProgressBar.Value = current;
            selftestStatus.ProgressBar.Maximum = max;
        }

        public void Close()
        {
            if (InvokeRequired)
            {
                Invoke(
                    (MethodInvoker)
                    (Close));
                return;
            }
            base.Close();
        }

        private void DracoSelftestProgressViewShown(object sender, EventArgs e)
        {
            // Shown fires once the dialog is visible, so testing starts only after the modal view
            // can receive updates.
            var args = new StartTestingEventArgs();
            StartTesting(this, args);
        }
    }
}
