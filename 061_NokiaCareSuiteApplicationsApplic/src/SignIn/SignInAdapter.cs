/*
 * Signs the user in for an application's updates with the sign-in plug-in's dialog, shown through
 * the form host over the launcher's window, and turns the configuration that the dialog returns
 * into a UserCredential. Closing the dialog with Work offline (Cancel) gives a work-offline
 * credential where the caller allows it, else no sign-in.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.SignIn
{
    using System;
    using System.Windows.Forms;
    using Nokia.Api.Credentials;
    using Nokia.CareSuite.Applications;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.CareSuite.PlugIns.FormHost;
    using Nokia.CareSuite.PlugIns.SignIn;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// Sign-in adapter of the application launcher.
    /// </summary>
    public class SignInAdapter : ISignInAdapter
    {
        private readonly Form owner;
        private readonly ISelectedProxy selectedProxy;
        private readonly IFormHost formHost;
        private readonly IApplicationInfo applicationInfo;
        private readonly IPreferences preferences;

        public SignInAdapter(Form owner, ISelectedProxy selectedProxy, IFormHost formHost, IApplicationInfo applicationInfo, IPreferences preferences)
        {
            this.owner = owner;
            this.selectedProxy = selectedProxy;
            this.formHost = formHost;
            this.applicationInfo = applicationInfo;
            this.preferences = preferences;
        }

        public UserCredential UserCredential { get; private set; }

        public bool SignInRequest(string configurationFilePath, bool showWorkOffline)
        {
            FiReManagerConfiguration configuration = null;
            Func<DialogResult> showDialog = delegate
                {
                    using (var signInView = new SignInView())
                    {
                        signInView.Initialize(this.preferences, this.selectedProxy, this.applicationInfo);
                        signInView.SetIcon(this.owner.Icon);
                        DialogResult dialogResult = this.formHost.ShowDialog(this.owner, signInView);
                        configuration = signInView.FiReManagerConfiguration;
                        return dialogResult;
                    }
                };

            DialogResult result = this.owner.InvokeRequired
                ? (DialogResult)this.owner.Invoke(showDialog)
                : showDialog();

            if (result == DialogResult.OK && configuration != null && !configuration.IsEmpty)
            {
                this.UserCredential = configuration.ToUserCredential();
                return true;
            }

            if (result == DialogResult.Cancel && showWorkOffline)
            {
                this.UserCredential = new UserCredential(null, null, null) { WorkOffline = true };
                return true;
            }

            this.UserCredential = null;
            return false;
        }
    }
}
