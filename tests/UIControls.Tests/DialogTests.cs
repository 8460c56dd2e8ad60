using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Dialogs;
using Xunit;
using ExceptionDialog = Nokia.CareSuite.UI.Controls.ExceptionDialog.ExceptionDialog;
using WarningDialog = Nokia.CareSuite.UI.Controls.WarningDialog.WarningDialog;

namespace UIControls.Tests
{
    public class DialogTests
    {
        private static Button FindButton(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button button && child.Visible && button.Text == text)
                {
                    return button;
                }

                Button found = FindButton(child, text);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// Shows the dialog modally and runs the action once it is on screen.
        /// </summary>
        private static DialogResult ShowAndRun(Form dialog, Action action)
        {
            dialog.Shown += (sender, e) => dialog.BeginInvoke(action);
            return dialog.ShowDialog();
        }

        [Fact]
        public void WarningDialogReturnsTheAnswerOfThePressedButton()
        {
            using (var dialog = new WarningDialog("Stop the recovery?", "Recovery", MessageBoxButtons.YesNoCancel))
            {
                DialogResult result = ShowAndRun(dialog, () => FindButton(dialog, "No").PerformClick());

                Assert.Equal(DialogResult.No, result);
            }
        }

        [Fact]
        public void ExceptionDialogClosesWithOkAndOffersTheDetails()
        {
            var error = new InvalidOperationException("The phone stopped answering.");
            using (var dialog = new ExceptionDialog(error))
            {
                bool detailsOffered = false;
                DialogResult result = ShowAndRun(dialog, () =>
                {
                    detailsOffered = dialog.Controls.OfType<Control>().Any(c => FindVisibleCheckBox(c) != null);
                    FindButton(dialog, "OK").PerformClick();
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.True(detailsOffered);
            }
        }

        private static CheckBox FindVisibleCheckBox(Control control)
        {
            if (control is CheckBox checkBox && checkBox.Visible)
            {
                return checkBox;
            }

            return control.Controls.OfType<Control>().Select(FindVisibleCheckBox).FirstOrDefault(c => c != null);
        }

        private sealed class JobDialog : WorkerDialog
        {
            public void Finish()
            {
                CloseWorkerDialog();
            }
        }

        [Fact]
        public void WorkerDialogStaysOpenUntilTheWorkCloses()
        {
            using (var dialog = new JobDialog())
            {
                bool openAfterUserClose = false;
                ShowAndRun(dialog, () =>
                {
                    dialog.Close();
                    openAfterUserClose = dialog.Visible;
                    dialog.Finish();
                });

                Assert.True(openAfterUserClose);
                Assert.False(dialog.Visible);
            }
        }

        [Fact]
        public void ImageDialogShowsThePictureAndReturnsRetry()
        {
            using (var image = new Bitmap(200, 120))
            using (var dialog = new ImageDialog("Connect the cable.", image, "Recovery", MessageBoxButtons.RetryCancel, null))
            {
                bool pictureShown = false;
                DialogResult result = ShowAndRun(dialog, () =>
                {
                    pictureShown = dialog.Controls.OfType<PictureBox>().Any(p => p.Image == image && p.Visible);
                    FindButton(dialog, "Retry").PerformClick();
                });

                Assert.True(pictureShown);
                Assert.Equal(DialogResult.Retry, result);
            }
        }
    }
}
