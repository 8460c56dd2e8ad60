/*
 * Base of the dialogs that show a running job (recovery, refurbish, product code change,
 * spinners). While the job runs the user cannot close the dialog: AllowClose is off and the close
 * button is hidden, so the dialog stays until the job's own code calls CloseWorkerDialog. A button
 * that closes the dialog keeps its DialogResult, which ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls.Dialogs
{
    /// <summary>
    /// Modal dialog that only the work it shows can close.
    /// </summary>
    public class WorkerDialog : CareSuiteForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkerDialog"/> class.
        /// </summary>
        public WorkerDialog()
        {
            AllowClose = false;
            ShowCloseButton = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.White;
        }

        /// <summary>
        /// Closes the dialog. Call it on the UI thread.
        /// </summary>
        protected void CloseWorkerDialog()
        {
            AllowClose = true;
            Close();
        }
    }
}
