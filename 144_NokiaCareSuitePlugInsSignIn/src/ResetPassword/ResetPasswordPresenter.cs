/*
 * Drives the reset-password dialog. OnResetPassword shows a wait indicator, disables the view and
 * calls the supply chain API on a default-scheduler task, using the user name given at
 * construction. A continuation then re-enables the view in every outcome. After that it closes the
 * dialog with OK, shows a mapped message for a known failure code, or shows the fault's own
 * message.
 */
using Nokia.CareSuite.PlugIns.SignIn.SupplyChain;
using System;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite.PlugIns.SignIn.Properties;

namespace Nokia.CareSuite.PlugIns.SignIn.ResetPassword
{
    internal class ResetPasswordPresenter
    {
        private readonly IResetPasswordView view;

        private readonly string userName;
        private readonly SupplyChainApi supplyChainApi;

        public ResetPasswordPresenter(IResetPasswordView view, string userName, SupplyChainApi supplyChainApi)
        {
            this.view = view;
            this.userName = userName;
            this.supplyChainApi = supplyChainApi;
        }

        public void OnResetPassword()
        {
            view.SetWaitControlVisible(true);
            view.SetEnabled(false);

            // TaskScheduler.Default queues the blocking API call to the thread pool instead of
            // running it on the caller's thread.
            Task<Nokia.CareSuite.PlugIns.SignIn.SupplyChain.ResetPasswordResult>
                .Factory
                .StartNew(() =>
                              {
                                  return supplyChainApi.ResetPassword(userName);
                              }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default)
                .ContinueWith(t =>
                                  {
                                      // These are undone before any branch, so the wait indicator
                                      // and disabled state end with the call whatever its result.
                                      view.SetWaitControlVisible(false);
                                      view.SetEnabled(true);

                                      // This stays the message if the task is faulted but
                                      // Exception is null.
                                      var errorMessage = Resources.SignIn_ErrorMessage_UnknownError;

                                      if (t.IsFaulted)
                                      {
                                          Diagnostics.Tracer<Nokia.CareSuite.PlugIns.SignIn.SupplyChain.ResetPasswordResult>.WriteError(t.Exception);

                                          if (t.Exception != null)
                                          {
                                              errorMessage = t.Exception.GetBaseException().Message;
                                          }

                                          view.SetErrorLabelText(errorMessage);
                                          view.SetErrorLabelVisible(true);
                                          // Returning here leaves the note label as it was; only
                                          // the result-code path below hides it.
                                          return;
                                      }

                                      var result = t.Result;

                                      // OK ends the dialog with DialogResult.OK; every other code
                                      // falls through to the switch.
                                      if (result == Nokia.CareSuite.PlugIns.SignIn.SupplyChain.ResetPasswordResult.OK)
                                      {
                                          view.Close(System.Windows.Forms.DialogResult.OK);
                                          return;
                                      }

                                      switch (result)
                                          {
                                              case Nokia.CareSuite.PlugIns.SignIn.SupplyChain.ResetPasswordResult.InvalidUserName:
                                                    errorMessage = Resources.ResetPassword_Error_InvalidUserName;
                                                    break;
                                              case Nokia.CareSuite.PlugIns.SignIn.SupplyChain.ResetPasswordResult.UserNotExternal:
                                                    errorMessage = Resources.ResetPassword_Error_UserNotExternal;
                                                    break;
                                              // Any other result code throws inside the
                                              // continuation, so that task faults and the view
                                              // gets no error text.
                                              default: throw new ArgumentOutOfRangeException();
                                          }

                                      view.SetNoteLabelVisible(false);
                                      view.SetErrorLabelText(errorMessage);
                                      view.SetErrorLabelVisible(true);
                                  });
        }
    }
}
