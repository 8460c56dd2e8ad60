/*
 * Lets set-password logic drive the dialog without touching controls: it reads and writes the user
 * name and the old, new and confirmation passwords, and toggles input, the change button, a wait
 * indicator, and the error and note labels.
 */
using System.Net;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn.SetPassword
{
    internal interface ISetPasswordView
    {
        /// <summary>
        /// Carries the credentials as one NetworkCredential, next to the separate field getters and
        /// setters below.
        /// </summary>
        NetworkCredential NetworkCredentials { get; set; }

        void FocusNewPassword();

        void SetEnabled(bool enabled);

        void SetChangeButtonEnabled(bool enabled);
        void SetWaitControlVisible(bool visible);

        void SetErrorLabelVisible(bool visible);
        void SetErrorLabelText(string text);

        void SetNoteLabelVisible(bool visible);

        void SetUserName(string userName);

        void SetOldPassword(string oldPassword);
        void SetNewPassword(string newPassword);
        void SetConfirmPassword(string confirmPassword);

        string GetUserName();

        string GetOldPassword();
        string GetNewPassword();
        string GetConfirmationPassword();

        /// <summary>
        /// Ends the dialog with the given result, which the caller can then inspect.
        /// </summary>
        void Close(DialogResult dialogResult);
    }
}
