/*
 * Hosts the reset-password dialog as a passive view. The constructor that takes a user name and
 * supply-chain API builds a ResetPasswordPresenter around this form. The Reset button forwards its
 * click to that presenter, and the presenter drives the form back through the IResetPasswordView
 * setters. Each setter checks InvokeRequired and, if needed, re-enters itself on the UI thread
 * through the synchronous Invoke, so the presenter may call these setters from a background
 * thread.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.SignIn.SupplyChain;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.SignIn.ResetPassword
{
    internal partial class ResetPasswordView : CareSuiteForm, IResetPasswordView
    {
        private readonly ResetPasswordPresenter presenter;

        public ResetPasswordView()
        {
            InitializeComponent();
        }

        public ResetPasswordView(string userName, SupplyChainApi supplyChainApi)
        {
            InitializeComponent();
            // Created after InitializeComponent, so every control already exists by the time the
            // presenter holds a reference to this form.
            this.presenter = new ResetPasswordPresenter(this, userName, supplyChainApi);
        }

        #region IResetPasswordView Members

        public void SetEnabled(bool enabled)
        {
            if (InvokeRequired) Invoke(new Action<bool>(this.SetEnabled), enabled);
            else
            {
                // Sets the base form's AllowClose flag together with both buttons, so disabling
                // the view also locks Reset and Skip until it is enabled again.
                this.AllowClose = enabled;
                this.cancelButton.Enabled = enabled;
                this.resetPasswordButton.Enabled = enabled;
            }
        }

        public void SetChangeButtonEnabled(bool enabled)
        {
            if (InvokeRequired) Invoke(new Action<bool>(this.SetChangeButtonEnabled), enabled);
            else this.resetPasswordButton.Enabled = enabled;
        }

        public void SetWaitControlVisible(bool visible)
        {
            if (InvokeRequired) Invoke(new Action<bool>(this.SetWaitControlVisible), visible);
            else this.waitPictureBox.Visible = visible;
        }

        public void SetErrorLabelVisible(bool visible)
        {
            if (InvokeRequired) Invoke(new Action<bool>(this.SetErrorLabelVisible), visible);
            else this.errorPanel.Visible = visible;
        }

        public void SetErrorLabelText(string text)
        {
            if (InvokeRequired) Invoke(new Action<string>(this.SetErrorLabelText), text);
            else this.errorControl.GeneralErrorMessageLabel.Text = text;
        }

        public void SetNoteLabelVisible(bool visible)
        {
            if (InvokeRequired) Invoke(new Action<bool>(this.SetNoteLabelVisible), visible);
            else this.noteLabel.Visible = visible;
        }

        public void Close(DialogResult dialogResult)
        {
            // Setting DialogResult on a modally shown form closes it and hands this value back to
            // the ShowDialog caller.
            if (InvokeRequired) this.Invoke(new Action<DialogResult>(Close), dialogResult);
            else this.DialogResult = dialogResult;
        }

        #endregion

        private void HandleResetPasswordClicked(object sender, EventArgs e)
        {
            this.presenter.OnResetPassword();
        }
    }
}
