/*
 * Drives the set-password dialog through ISetPasswordView. OnViewLoaded prefills the user name and
 * old password from the stored credential, and OnUserCredentialTextChanged keeps the change button
 * enabled only while all four fields hold text. OnChangePassword first checks that the new
 * password matches its confirmation, then calls the injected asynchronous set-password delegate.
 * While that call runs, the wait control is shown and the view is disabled. A continuation then
 * re-enables the view and either stores the new credential and closes with OK, or shows an error
 * message.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.SignIn.Properties;
using Nokia.CareSuite.PlugIns.SignIn.SupplyChain;

namespace Nokia.CareSuite.PlugIns.SignIn.SetPassword
{
    internal class SetPasswordPresenter
    {
        /// <summary>
        /// Invoked with the user name, old password, new password and a token, in that order, and
        /// resolves to a SetPasswordResult that selects which outcome is shown.
        /// </summary>
        private readonly Func<string, string, string, CancellationToken, Task<SetPasswordResult>>
            setPasswordDelegateAsync;
        private readonly ISetPasswordView view;

        #region Member Functions

        public void OnViewLoaded()
        {
            view.SetUserName(oldCredential.UserName);
            view.SetOldPassword(oldCredential.Password);
            view.FocusNewPassword();
        }

        /// <summary>
        /// Supplies only the initial field values; the change request reads the user name and old
        /// password back from the view, so edits made there take effect.
        /// </summary>
        private readonly NetworkCredential oldCredential;

        public void OnChangePassword()
        {
            string newPassword = view.GetNewPassword();
            string newConfirmationPassword = view.GetConfirmationPassword();

            // Ordinal exact comparison; on mismatch both fields are
            // cleared and no server call is made.
            if (!string.Equals(newPassword, newConfirmationPassword, StringComparison.Ordinal))
            {
                view.SetNewPassword(string.Empty);
                view.SetConfirmPassword(string.Empty);
                view.FocusNewPassword();
                view.SetNoteLabelVisible(false);
                view.SetErrorLabelText(Resources.SetPassword_Error_DifferentNewAndConfirm);
                view.SetErrorLabelVisible(true);

                return;
            }

            // The view is locked before the call so the fields cannot change while the request is
            // outstanding; the continuation undoes both the wait control and the lock whatever the
            // outcome.
            view.SetWaitControlVisible(true);
            view.SetEnabled(false);

            string userName = view.GetUserName();
            string oldPassword = view.GetOldPassword();

            // A new CancellationToken can never be cancelled, so the request always runs to
            // completion. ContinueWith without a scheduler argument uses TaskScheduler.Current, so
            // the view calls inside the continuation may come from a pool thread.
            setPasswordDelegateAsync.Invoke(userName, oldPassword, newPassword, new CancellationToken())
                .ContinueWith(t =>
                                  {
                                      view.SetWaitControlVisible(false);
                                      // The view is re-enabled before the result is examined, so
                                      // it is usable again after any outcome, including the OK
                                      // path that then closes it.
                                      view.SetEnabled(true);
                                      // This fallback text is shown only when a faulted task
                                      // carries no exception object.
                                      string message = Resources.SignIn_ErrorMessage_UnknownError;

                                      if (t.IsFaulted)
                                      {
                                          Tracer<SetPasswordPresenter>.WriteError(t.Exception);
                                          if (t.Exception != null)
                                              message = t.Exception.GetBaseException().Message;
                                          view.SetErrorLabelText(message);
                                          view.SetErrorLabelVisible(true);

                                          return;
                                      }

                                      SetPasswordResult supplyChainResult = t.Result;
                                      if (supplyChainResult == SetPasswordResult.OK)
                                      {
                                          // Uses the new password captured before the call, so the
                                          // caller can read back the user name paired with the
                                          // password just submitted.
                                          view.NetworkCredentials = new NetworkCredential(userName, newPassword);
                                          view.Close(DialogResult.OK);
                                          return;
                                      }

                                      SetPasswordResult result = supplyChainResult;
                                      // Each rejection maps to its own resource string; for
                                      // example, PasswordTooWeak selects
                                      // SetPassword_Error_PasswordTooWeak, and after the switch
                                      // both new-password fields are cleared for re-entry.
                                      switch (result)
                                      {
                                          case SetPasswordResult.InvalidUserName:
                                              message = Resources.SetPassword_Error_InvalidUserName;
                                              break;
                                          case SetPasswordResult.UserNotExternal:
                                              message = Resources.SetPassword_Error_UserNotExternal;
                                              break;
                                          case SetPasswordResult.InvalidOldPassword:
                                              message = Resources.SetPassword_Error_InvalidOldPassword;
                                              break;
                                          case SetPasswordResult.PasswordLocked:
                                              message = Resources.SetPassword_Error_PasswordLocked;
                                              break;
                                          case SetPasswordResult.PasswordTooWeak:
                                              message = Resources.SetPassword_Error_PasswordTooWeak;
                                              break;
                                          case SetPasswordResult.OnOfThreeLastPasswords:
                                              message = Resources.SetPassword_Error_OnOfThreeLastPasswords;
                                              break;
                                          case SetPasswordResult.PasswordNotAllowed:
                                              message = Resources.SetPassword_Error_PasswordNotAllowed;
                                              break;
                                          default:
                                              throw new ArgumentOutOfRangeException();
                                      }

                                      view.FocusNewPassword();
                                      view.SetNewPassword(string.Empty);
                                      view.SetConfirmPassword(string.Empty);
                                      view.SetErrorLabelText(message);
                                      view.SetErrorLabelVisible(true);

                                      return;
                                  });
        }

        public void OnUserCredentialTextChanged()
        {
            // Example: with the user name, old password and new password filled but the
            // confirmation empty, this is true, so the button stays disabled until the last field
            // gets text.
            bool isSomeOfTextMissing = string.IsNullOrEmpty(view.GetUserName()) ||
                                       string.IsNullOrEmpty(view.GetOldPassword()) ||
                                       string.IsNullOrEmpty(view.GetNewPassword()) ||
                                       string.IsNullOrEmpty(view.GetConfirmationPassword());

            view.SetChangeButtonEnabled(!isSomeOfTextMissing);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetPasswordPresenter"/> class.
        /// </summary>
        public SetPasswordPresenter(ISetPasswordView view, NetworkCredential oldCredential,
                                    Func<string, string, string, CancellationToken, Task<SetPasswordResult>>
                                        setPasswordDelegateAsync)
        {
            this.view = view;
            this.oldCredential = oldCredential;
            this.setPasswordDelegateAsync = setPasswordDelegateAsync;
        }

        #endregion
    }
}
