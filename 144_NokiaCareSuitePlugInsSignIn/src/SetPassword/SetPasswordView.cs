/*
 * A WinForms dialog that acts as the passive view for SetPasswordPresenter. The presenter reads
 * and fills the user name and password boxes, locks the form, and shows the wait, error and note
 * states through the methods below. The form passes its load, button-click and text-change events
 * back to the presenter. The caller's synchronous set-password function runs as a thread-pool
 * task, so presenter calls may come from another thread. For that reason every view method checks
 * InvokeRequired and calls itself again through Invoke before it touches any control.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.SignIn.SupplyChain;
using Nokia.CareSuite.PlugIns.SignIn.Properties;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.SignIn.SetPassword
{
    internal partial class SetPasswordView : CareSuiteForm, ISetPasswordView
    {
        readonly SetPasswordPresenter presenter;

        /// <summary>
        /// This constructor only builds the controls; no presenter is created and no Load handler
        /// is attached.
        /// </summary>
        public SetPasswordView()
        {
            InitializeComponent();
        }

        public SetPasswordView(NetworkCredential oldCredential, Func<string, string, string, CancellationToken, SetPasswordResult> setPasswordDelegate)
        {
            InitializeComponent();
            // CancellationToken.None only governs whether the task starts; the caller's token is
            // handed to the delegate, which must watch it itself. TaskScheduler.Default runs the
            // call on the thread pool, not on the UI thread.
            Func<string, string, string, CancellationToken, Task<SetPasswordResult>> setPasswordAsyncDelegate =
                (userName, oldPassword, newPassword, cancellationToken) =>
                Task<SetPasswordResult>.Factory.StartNew(() =>
                    setPasswordDelegate(userName, oldPassword, newPassword, cancellationToken),
                    CancellationToken.None,
                    TaskCreationOptions.None,
                    TaskScheduler.Default);
            presenter = new SetPasswordPresenter(this, oldCredential, setPasswordAsyncDelegate);
            // OnViewLoaded runs when the form is first shown, after construction has finished and
            // the presenter exists.
            Load += HandleViewLoaded;
        }

        public NetworkCredential NetworkCredentials { get; set; }

        /// <summary>
        /// Unlike the methods below, this property reads and writes noteLabel1 without marshalling,
        /// so it must be used on the UI thread.
        /// </summary>
        public string NoteMessage
        {
            get { return noteLabel1.Text; }
            set { noteLabel1.Text = value; }
        }

        /// <summary>
        /// Locks or unlocks the form while a request is in progress; AllowClose gets the same
        /// value. The user name box is left out because the designer keeps it disabled.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so a background caller waits until the UI thread has
                // applied the change.
                Invoke(new Action<bool>(SetEnabled), new object[] { enabled });
                return;
            }

            AllowClose = enabled;
            cancelButton.Enabled = enabled;
            changePasswordButton.Enabled = enabled;
            oldPasswordTextBox.Enabled = enabled;
            newPasswordTextBox.Enabled = enabled;
            confirmPasswordTextBox.Enabled = enabled;
        }

        public void SetChangeButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetChangeButtonEnabled), new object[] { enabled });
                return;
            }
            changePasswordButton.Enabled = enabled;
        }

        public void SetWaitControlVisible(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetWaitControlVisible), visible);
                return;
            }
            waitPictureBox.Visible = visible;
        }
       
        /// <summary>
        /// errorPanel covers the same area as the two note labels, so making both visible at once
        /// makes them overlap.
        /// </summary>
        public void SetErrorLabelVisible(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetErrorLabelVisible), visible);
                return;
            }
            errorPanel.Visible = visible;
        }

        public void SetErrorLabelText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetErrorLabelText), text);
                return;
            }

            errorControl.GeneralErrorMessageLabel.Text = text;
        }

        public void SetNoteLabelVisible(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetNoteLabelVisible), visible);
                return;
            }
            noteLabel1.Visible = visible;
            noteLabel2.Visible = visible;
        }

        public void SetUserName(string userName)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetUserName), userName);
                return;
            }
            userNameTextBox.Text = userName;
        }

        public void SetOldPassword(string oldPassword)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetOldPassword), oldPassword);
                return;
            }
            oldPasswordTextBox.Text = oldPassword;
        }

        public void SetNewPassword(string newPassword)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetNewPassword), newPassword);
                return;
            }
            newPasswordTextBox.Text = newPassword;
        }

        public void SetConfirmPassword(string confirmPassword)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(SetConfirmPassword), confirmPassword);
                return;
            }
            confirmPasswordTextBox.Text = confirmPassword;
        }

        /// <summary>
        /// Each getter marshals through Invoke, which returns object, and casts the result back to
        /// string.
        /// </summary>
        public string GetUserName()
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(GetUserName));
            }
            return userNameTextBox.Text;
        }

        public string GetOldPassword()
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(GetOldPassword));
            }
            return oldPasswordTextBox.Text;
        }

        public string GetNewPassword()
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(GetNewPassword));
            }
            return newPasswordTextBox.Text;
        }

        public string GetConfirmationPassword()
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(GetConfirmationPassword));
            }
            return confirmPasswordTextBox.Text;
        }

        /// <summary>
        /// Setting DialogResult on a modal form ends ShowDialog and hides the form; passing
        /// DialogResult.None leaves it open.
        /// </summary>
        public void Close(DialogResult dialogResult)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DialogResult>(Close), new object[] { dialogResult });
                return;
            }
            DialogResult = dialogResult;
        }

        public void FocusNewPassword()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(FocusNewPassword));
                return;
            }
            newPasswordTextBox.Focus();
        }
       
        void HandleChangePasswordClicked(object sender, EventArgs e)
        {
            presenter.OnChangePassword();
        }

        /// <summary>
        /// All four text boxes share this handler, and TextChanged also fires when Text is set in
        /// code. The Set… methods above therefore notify the presenter too.
        /// </summary>
        void HandleTextBoxTextChanged(object sender, EventArgs e)
        {
            presenter.OnUserCredentialTextChanged();
        }

        void HandleViewLoaded(object sender, EventArgs e)
        {
            presenter.OnViewLoaded();
        }
    }
}
