/*
 * Runs sign-in for user groups that use the NCOM scheme. It sends a heartbeat to the account API,
 * may ask the user for a new password, then runs FireAuthentication and shows the outcome on the
 * host view. HandleAuthenticationAsync chains three steps, and the first and last run on the
 * caller's synchronization context so that dialogs and status controls are touched on the UI
 * thread. The steps share the heartbeat status code and a cancellation source. When a new password
 * is set, the caller's NetworkCredential object is updated in place, so later requests use the new
 * values.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.UserGroupHandlers
{
    using System;
    using System.Diagnostics;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.SignIn.Extensions;
    using Nokia.CareSuite.PlugIns.SignIn.Fire;
    using Nokia.CareSuite.PlugIns.SignIn.Internals;
    using Nokia.CareSuite.PlugIns.SignIn.SetPassword;
    using Nokia.CareSuite.PlugIns.SignIn.SupplyChain;
    using Nokia.CareSuite.PlugIns.SignIn.SupplyChain.Fluent;

    using Resources = Nokia.CareSuite.PlugIns.SignIn.Properties.Resources;

    internal class SupplyChainGroupHandler : IUserGroupHandler
    {
        /// <summary>
        /// Both addresses are opened from the links of the error control, and Process.Start hands
        /// each one to the system's default handler.
        /// </summary>
        private const string ForgotUserNameLink = "https://supplychain.example/ui/noauth/forgot_username";
        private const string ForgotPasswordLink = "https://supplychain.example/ui/noauth/forgot_password";

        /// <summary>
        /// Used when the group's SupplyChainUrl property is null or empty.
        /// </summary>
        private const string SupplyChainDefaultUrl = "https://supplychain.example/api/account";

        private readonly ISignInStatusHostView view;
        private readonly ISelectedProxy selectedProxy;
        private readonly string heartBeatApplicationName;
        private readonly IFormHost formHost;

        public SupplyChainGroupHandler(ISignInStatusHostView view, ISelectedProxy selectedProxy, string heartBeatApplicationName, IFormHost formHost)
        {
            this.view = view;
            this.selectedProxy = selectedProxy;
            this.heartBeatApplicationName = heartBeatApplicationName;
            this.formHost = formHost;

            // Each new handler instance adds its own click handlers to the control that the view
            // returns here.
            var control = this.view.GetStatusControl<SupplyChainErrorControl>();
            control.ResetPasswordLink.LinkClicked += this.HandleResetPasswordLinkClicked;
            control.ChangeUserNameLink.LinkClicked += this.HandleChangeUserNameLinkClicked;
        }

        #region IUserGroupHandler Members

        public bool CanHandle(UserGroup userGroup)
        {
            // Only the authentication scheme decides; no other group property is looked at.
            return userGroup.AuthenticationScheme == AuthenticationScheme.NCOM;
        }

        public void HandleGroupChanged(UserGroup userGroup)
        {
            // Switching to this group only swaps in the login control; no request is sent until
            // authentication is asked for.
            var supplyChainControl = view.GetStatusControl<SupplyChainLoginControl>();
            view.SetStatusControl(supplyChainControl);
        }

        public Task<FireAuthenticationData> HandleAuthenticationAsync(NetworkCredential credentials, UserGroup userGroup)
        {
            // The scheduler is captured from the calling thread, so this method must be called
            // where a synchronization context exists, such as the UI thread. Otherwise
            // TaskScheduler.FromCurrentSynchronizationContext throws InvalidOperationException.
            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            var fireAuth = new FireAuthentication(selectedProxy);

            var handler = new WebRequestHandler();
            // The proxy filter has no predicate, so it applies to every request this handler
            // sends.
            handler.AddRequestConfiguration(request => request.Proxy = this.selectedProxy.Proxy.ToWebProxy());
            // Basic authentication is added only to requests whose path contains /status/. The
            // header is built from this credentials object each time a request is sent, so the
            // in-place changes made below are seen.
            handler.ForHeartbeatRequests().AddBasicAuthentication(credentials);

            var supplyChainApiUrl = userGroup.PropertyCollection[UserGroupProperty.SupplyChainUrl];
            if (string.IsNullOrEmpty(supplyChainApiUrl))
            {
                supplyChainApiUrl = SupplyChainDefaultUrl;
            }

            SupplyChainApi api = new SupplyChainApi(new Uri(supplyChainApiUrl), handler);

            // Cancelled only when the heartbeat reports PasswordExpired. Its token is attached to
            // the FireAuthentication step, which is then skipped and ends as cancelled.
            var tokenSource = new CancellationTokenSource();
            // Written by the first continuation and read by the last; it stays OK when the
            // heartbeat fails.
            var heartbeatStatusCode = HeartbeatStatusCode.OK;
            return
                api.HeartbeatAsync(heartBeatApplicationName)
                    .ContinueWith(
                        t =>
                        {
                            // A failed heartbeat is only logged: the chain goes on, and
                            // FireAuthentication still runs with the original credentials.
                            if (t.IsFaulted)
                            {
                                Tracer<SupplyChainGroupHandler>.WriteError(t.Exception);
                                return;
                            }

                            Tracer<SupplyChainGroupHandler>.WriteInformation("Heartbeat result: {0}", t.Result);

                            heartbeatStatusCode = t.Result.Code;
                            if (heartbeatStatusCode == HeartbeatStatusCode.DefaultPassword || heartbeatStatusCode == HeartbeatStatusCode.PasswordExpiring)
                            {
                                // Shown both for a default password and for a password about to
                                // expire. api.SetPassword is passed in so the dialog can submit
                                // the change itself.
                                var passwordDialog = new SetPasswordView(credentials, api.SetPassword);

                                string message = t.Result.Message;
                                var expirationDate = t.Result.ExpirationDate;
                                if (heartbeatStatusCode == HeartbeatStatusCode.PasswordExpiring && expirationDate.HasValue)
                                {
                                    // Example: an expiration 3 days and 20 hours away gives a Days
                                    // value of 3, because Days drops the partial day. A date
                                    // already past gives zero or a negative count.
                                    var daysLeft = expirationDate.Value - DateTime.Now;
                                    message = string.Format(Resources.PasswordExpiringFormat, daysLeft.Days);
                                }

                                passwordDialog.NoteMessage = message;
                                // If the dialog is cancelled, the credentials stay unchanged and
                                // sign-in continues with the old password.
                                if (formHost.ShowDialog(view, passwordDialog) == DialogResult.OK)
                                {
                                    NetworkCredential networkCredentials = passwordDialog.NetworkCredentials;

                                    // Copying into the existing object, rather than replacing it,
                                    // keeps valid the reference held by the basic-authentication
                                    // filter and by the next step.
                                    credentials.UserName = networkCredentials.UserName;
                                    credentials.Password = networkCredentials.Password;
                                    return;
                                }
                            }
                            else if (heartbeatStatusCode == HeartbeatStatusCode.PasswordExpired)
                            {
                                // Cancelling here makes the next continuation skip
                                // FireAuthentication; no dialog is shown for an expired password.
                                tokenSource.Cancel();
                                return;
                            }
                        },
                        scheduler)
                    .ContinueWith(_ => fireAuth.ExecuteAsync(credentials, userGroup), tokenSource.Token)
                    .Unwrap()
                    .ContinueWith(
                        t =>
                        {
                            // Faults here come from FireAuthentication. Authentication errors get
                            // the control with the reset links, and all other errors get the
                            // general error control.
                            if (t.IsFaulted)
                            {
                                var message = FireAuthenticationErrorHelper.GetDefaultErrorMessage(t.Exception);
                                Control control;
                                if (!FireAuthenticationErrorHelper.IsAuthenticationError(t.Exception))
                                {
                                    control = view.GetStatusControl<GeneralErrorControl>();
                                    ((GeneralErrorControl)control).GeneralErrorMessageLabel.Text = message;
                                }
                                else
                                {
                                    control = view.GetStatusControl<SupplyChainErrorControl>();
                                    ((SupplyChainErrorControl)control).GeneralErrorMessageLabel.Text = message;
                                }

                                view.SetStatusControl(control);
                            }

                            // Also reached when the FireAuthentication step was cancelled. In that
                            // case t is cancelled, not faulted, so only this message is shown.
                            if (heartbeatStatusCode == HeartbeatStatusCode.PasswordExpired)
                            {
                                var control = view.GetStatusControl<GeneralErrorControl>();
                                control.GeneralErrorMessageLabel.Text = Resources.SignIn_ErrorMessage_PasswordExpired;
                                view.SetStatusControl(control);
                            }

                            // Returning the task itself and unwrapping it passes its result, fault
                            // or cancellation through to the caller after the view has been
                            // updated.
                            return t;
                        },
                        scheduler)
                    .Unwrap();
        }

        #endregion

        private void HandleChangeUserNameLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(ForgotUserNameLink);
        }

        private void HandleResetPasswordLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(ForgotPasswordLink);
        }
    }
}
