/*
 * The constructors the plug-ins call: message first, then title, a MessageBoxButtons set and an
 * optional icon. They build the dialog like the title-first constructors and then lay out the
 * buttons for the set: a single button sits in the rightmost slot, two buttons take the two right
 * slots with the answer that goes on (Yes, OK, Retry) on the left, and the three-choice sets add a
 * third button left of those. Each button carries its DialogResult, so ShowDialog returns the one
 * that was pressed.
 */
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Properties;

namespace Nokia.CareSuite.UI.Controls.WarningDialog
{
    public partial class WarningDialog
    {
        private Nokia.CareSuite.UI.Controls.CareSuiteButton careSuiteButton3;

        /// <summary>
        /// Creates a warning dialog with the default title.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="buttons">The buttons to show.</param>
        public WarningDialog(string message, MessageBoxButtons buttons)
            : this(message, Resources.WarningDialog_Title, buttons, null)
        {
        }

        /// <summary>
        /// Creates a warning dialog.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="title">The dialog title.</param>
        /// <param name="buttons">The buttons to show.</param>
        public WarningDialog(string message, string title, MessageBoxButtons buttons)
            : this(message, title, buttons, null)
        {
        }

        /// <summary>
        /// Creates a warning dialog with its own icon.
        /// </summary>
        /// <param name="message">The message to show.</param>
        /// <param name="title">The dialog title.</param>
        /// <param name="buttons">The buttons to show.</param>
        /// <param name="icon">The dialog icon; null keeps the owner's icon.</param>
        public WarningDialog(string message, string title, MessageBoxButtons buttons, Icon icon)
        {
            InitializeComponent();
            SetDataToUI(title, message, null, WarningDialogButtons.Ok, icon);
            SetButtons(buttons);
        }

        private void SetButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    SetButton(careSuiteButton2, Resources.CareSuiteErrorDialog_Ok_Button_Text, DialogResult.OK);
                    SetButton(careSuiteButton1, Resources.WarningDialog_Button_Cancel_Text, DialogResult.Cancel);
                    break;

                case MessageBoxButtons.YesNo:
                    SetButton(careSuiteButton2, Resources.CareSuiteClosingDialog_Button_Yes_Text, DialogResult.Yes);
                    SetButton(careSuiteButton1, Resources.CareSuiteClosingDialog_Button_No_Text, DialogResult.No);
                    break;

                case MessageBoxButtons.RetryCancel:
                    SetButton(careSuiteButton2, Resources.WarningDialog_Button_Retry_Text, DialogResult.Retry);
                    SetButton(careSuiteButton1, Resources.WarningDialog_Button_Cancel_Text, DialogResult.Cancel);
                    break;

                case MessageBoxButtons.YesNoCancel:
                    SetButton(AddThirdButton(), Resources.CareSuiteClosingDialog_Button_Yes_Text, DialogResult.Yes);
                    SetButton(careSuiteButton2, Resources.CareSuiteClosingDialog_Button_No_Text, DialogResult.No);
                    SetButton(careSuiteButton1, Resources.WarningDialog_Button_Cancel_Text, DialogResult.Cancel);
                    break;

                case MessageBoxButtons.AbortRetryIgnore:
                    SetButton(AddThirdButton(), Resources.WarningDialog_Button_Abort_Text, DialogResult.Abort);
                    SetButton(careSuiteButton2, Resources.WarningDialog_Button_Retry_Text, DialogResult.Retry);
                    SetButton(careSuiteButton1, Resources.WarningDialog_Button_Ignore_Text, DialogResult.Ignore);
                    break;

                // OK: SetDataToUI has already set up the single OK button.
            }
        }

        private static void SetButton(CareSuiteButton button, string text, DialogResult result)
        {
            button.Text = text;
            button.DialogResult = result;
            button.Visible = true;
        }

        /// <summary>
        /// Adds a button like careSuiteButton2 just left of it.
        /// </summary>
        private CareSuiteButton AddThirdButton()
        {
            careSuiteButton3 = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            careSuiteButton3.Anchor = careSuiteButton2.Anchor;
            careSuiteButton3.ForeColor = careSuiteButton2.ForeColor;
            careSuiteButton3.MaximumSize = careSuiteButton2.MaximumSize;
            careSuiteButton3.MinimumSize = careSuiteButton2.MinimumSize;
            careSuiteButton3.Size = careSuiteButton2.Size;
            careSuiteButton3.Location = new Point(
                careSuiteButton2.Left - (careSuiteButton1.Left - careSuiteButton2.Left), careSuiteButton2.Top);
            careSuiteButton3.Name = "careSuiteButton3";
            careSuiteButton3.TabIndex = careSuiteButton2.TabIndex;
            careSuiteButton3.UseVisualStyleBackColor = true;
            careSuiteButton3.KeyDown += new KeyEventHandler(WarningDialog_KeyDown);
            careSuiteButton3.Click += new System.EventHandler(button2_Click);
            panel1.Controls.Add(careSuiteButton3);
            return careSuiteButton3;
        }
    }
}
