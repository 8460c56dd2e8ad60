/*
 * Serves user groups whose authentication scheme is Anonymous, NOL or NOE. It picks the status
 * control the host view shows for the group. After a sign-in attempt fails, it swaps in the
 * matching error control. FireAuthentication performs the sign-in through the selected proxy, and
 * the continuation that updates controls is scheduled on the caller's synchronization context.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.SignIn.Fire;
using Nokia.CareSuite.PlugIns.SignIn.Internals;

namespace Nokia.CareSuite.PlugIns.SignIn.UserGroupHandlers
{
    internal class LegacyGroupHandler : IUserGroupHandler
    {
        private readonly ISignInStatusHostView view;
        private readonly ISelectedProxy selectedProxy;

        public LegacyGroupHandler(ISignInStatusHostView view, ISelectedProxy selectedProxy)
        {
            this.view = view;
            this.selectedProxy = selectedProxy;
        }

        /// <summary>
        /// These three schemes must match the cases in both switches below; any other scheme
        /// reaching them throws ArgumentOutOfRangeException.
        /// </summary>
        public bool CanHandle(UserGroup userGroup)
        {
            return userGroup.AuthenticationScheme == AuthenticationScheme.Anonymous || userGroup.AuthenticationScheme == AuthenticationScheme.NOL || userGroup.AuthenticationScheme == AuthenticationScheme.NOE;
        }

        public void HandleGroupChanged(UserGroup userGroup)
        {
            Control control;

            switch (userGroup.AuthenticationScheme)
            {
                case AuthenticationScheme.Anonymous:
                case AuthenticationScheme.NOE:
                    {
                        control = this.view.GetStatusControl<GeneralLoginControl>();
                        break;
                    }
                case AuthenticationScheme.NOL:
                    {
                        control = this.view.GetStatusControl<NokiaOnlineLoginControl>();
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();

            }

            this.view.SetStatusControl(control);
        }

        public Task<FireAuthenticationData> HandleAuthenticationAsync(NetworkCredential credentials, UserGroup userGroup)
        {
            // FromCurrentSynchronizationContext throws InvalidOperationException when there is no
            // current context. This method must therefore be called on the UI thread so that the
            // continuation can touch controls.
            TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            FireAuthentication authentication = new FireAuthentication(selectedProxy);
            // ContinueWith returns a task of a task. Unwrap flattens it, so the caller sees the
            // original result, fault or cancellation only after any error control is in place.
            return authentication.ExecuteAsync(credentials, userGroup).ContinueWith(t =>
            {
                // Only faults change the view; a cancelled or successful task passes through
                // untouched.
                if (t.IsFaulted)
                {
                    // The message is built from the AggregateException that wraps the
                    // authentication failure.
                    string message = FireAuthenticationErrorHelper.GetDefaultErrorMessage(t.Exception);
                    Control control;
                    switch (userGroup.AuthenticationScheme)
                    {
                        case AuthenticationScheme.Anonymous:
                        case AuthenticationScheme.NOE:
                            {
                                GeneralErrorControl statusControl = view.GetStatusControl<GeneralErrorControl>();
                                statusControl.GeneralErrorMessageLabel.Text = message;
                                control = statusControl;
                                break;
                            }
                        case AuthenticationScheme.NOL:
                            {
                                NokiaOnlineErrorControl statusControl = view.GetStatusControl<NokiaOnlineErrorControl>();
                                statusControl.GeneralErrorMessageLabel.Text = message;
                                control = statusControl;
                                break;
                            }
                        default:
                            // An exception thrown here faults the unwrapped task with this
                            // exception in place of the original authentication error.
                            throw new ArgumentOutOfRangeException();
                    }
                    view.SetStatusControl(control);
                }

                return t;
            }, scheduler).Unwrap();
        }
    }
}
