/*
 * A modal busy dialog that wraps an Operation<T> in a spinner model and presenter and shows a
 * centered status message. The constructor builds the model, and the presenter with this form as
 * its view, before the designer controls exist. The presenter is first driven when the Shown event
 * fires. StatusMessage and CloseDialog may be called from any thread: off the UI thread they call
 * themselves again through Invoke, so the label and the close always run on the form's own thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Dialogs
{
    using Nokia.CareSuite.UI.Controls.Dialogs;

    internal partial class SpinnerView<T> : WorkerDialog, ISpinnerView<T>
    {
        private readonly SpinnerPresenter<T> presenter;

        public SpinnerView(Operation<T> operation)
        {
            ISpinnerModel<T> spinnerModel = new SpinnerModel<T>(operation);
            presenter = new SpinnerPresenter<T>(this, spinnerModel);
            InitializeComponent();
            Icon = Properties.Resources.TypeLabelPrintingIcon;
        }

        public T Result { get; set; }

        public string StatusMessage
        {
            get
            {
                if (InvokeRequired)
                {
                    PropertyInvoker<string> messageGetter = () => StatusMessage;
                    return (string)Invoke(messageGetter);
                }

                return StatusLabel.Text;
            }

            set
            {
                if (InvokeRequired)
                {
                    MethodInvoker messageSetter = () => StatusMessage = value;
                    Invoke(messageSetter);
                }
                else
                {
                    StatusLabel.Text = value;
                }
            }
        }

        public void CloseDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(CloseDialog));
                return;
            }

            CloseWorkerDialog();
        }

        private void HandleSpinnerViewShown(object sender, EventArgs e)
        {
            presenter.HandleFormShown();
        }

        /// <summary>
        /// Recenters the label whenever its text changes, at half of the form's outer width minus
        /// the measured text width. For example, a width of 266 and a text width of 100 give a left
        /// of 83.
        /// </summary>
        private void HandleStatusLabelTextChanged(object sender, EventArgs e)
        {
            int left = Left;
            int right = Right;
            int width = right - left;
            using (var graphics = StatusLabel.CreateGraphics())
            {
                SizeF size = graphics.MeasureString(StatusLabel.Text, StatusLabel.Font);
                StatusLabel.Left = (width - (int)size.Width) / 2;
                StatusLabel.Refresh();
            }
        }

        /// <summary>
        /// These explicit members forward to the inherited ShowDialog overloads, so code holding
        /// only ISpinnerView&lt;T&gt; can show the dialog.
        /// </summary>
        DialogResult ISpinnerView<T>.ShowDialog()
        {
            return ShowDialog();
        }

        DialogResult ISpinnerView<T>.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }
    }
}
