/*
 * A worker dialog that asks for one text value. The constructor sets the title, the prompt and the
 * default text, and Value reads or replaces the text box content. OK and Cancel both close the
 * dialog through the same handler. Each button's own DialogResult tells the caller which one was
 * chosen.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using Nokia.CareSuite.UI.Controls.Dialogs;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    public sealed partial class InputDialog : WorkerDialog
    {
        #region Constructors

        public InputDialog(string title, string message, MessageBoxButtons buttons, string defaultValue)
        {
            InitializeComponent();

            // Only OKCancel is accepted. Any other button set throws NotImplementedException after
            // the form has already been built.
            if (buttons != MessageBoxButtons.OKCancel)
            {
                throw new NotImplementedException("OKCancel implemented");
            }

            Text = title;
            inputLabel.Text = message;
            inputTextBox.Text = defaultValue;
        }

        #endregion

        #region Public Properties

        public string Value
        {
            get
            {
                return inputTextBox.Text;
            }

            set
            {
                inputTextBox.Text = value;
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnClosing(System.ComponentModel.CancelEventArgs args)
        {
            base.OnClosing(args);
        }

        #endregion

        #region Event Handlers

        private void HandleButtonClick(object sender, EventArgs e)
        {
            CloseWorkerDialog();
        }
        #endregion
    }
}
