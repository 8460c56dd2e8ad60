/*
 * Fills the launch list with the installed applications and keeps it in step with the model: a
 * double-click (or Enter/Space) on a row runs that application, pointing at a row shows its
 * description in the main window, and the sign-out link of a row invalidates the application's
 * stored credentials. Each row shows whether credentials are stored for its application.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Controls;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
    using Nokia.CareSuite.Applications.ApplicationLauncher.View;

    /// <summary>
    /// Presenter of the launch list.
    /// </summary>
    internal sealed class LaunchListPresenter
    {
        private readonly IApplicationLauncherMainFormView mainView;
        private readonly ILaunchListView view;
        private readonly IApplicationLauncherModel model;
        private List<IApplicationLaunchDisplay> displays = new List<IApplicationLaunchDisplay>();

        public LaunchListPresenter(IApplicationLauncherMainFormView mainView, ILaunchListView view, IApplicationLauncherModel model)
        {
            this.mainView = mainView;
            this.view = view;
            this.model = model;
        }

        public void Initialize()
        {
            this.displays = this.view.Initialize(this.model.ApplicationInfoList);
            foreach (IApplicationLaunchDisplay display in this.displays)
            {
                display.SetCredentialStatus(this.model.ReadCredentialStatus(display.ApplicationInfo, CredentialStatusSources.LaunchCredential));
                display.CommandExecuted += this.HandleDisplayCommandExecuted;
            }

            this.view.ListViewEventOccurred += this.HandleListViewEventOccurred;
            this.model.CredentialChanged += this.HandleModelCredentialChanged;
        }

        private void HandleListViewEventOccurred(object sender, ListViewEventArgs e)
        {
            var applicationInfo = e.StateObject as ApplicationSoftwareInfo;
            switch (e.EventType)
            {
                case ListViewEventType.DoubleClick:
                    this.mainView.SetCursor(Cursors.WaitCursor);
                    try
                    {
                        this.model.RunApplication(applicationInfo);
                    }
                    finally
                    {
                        this.mainView.SetCursor(Cursors.Default);
                    }

                    break;

                case ListViewEventType.MouseEnter:
                case ListViewEventType.Enter:
                    this.mainView.SetApplicationDescription(applicationInfo.Description ?? string.Empty);
                    break;

                case ListViewEventType.MouseLeave:
                    this.mainView.SetApplicationDescription(string.Empty);
                    break;
            }
        }

        private void HandleDisplayCommandExecuted(object sender, UpdateCommandEventArgs e)
        {
            var display = (IApplicationLaunchDisplay)sender;
            if (e.UpdateCommand == UpdateCommand.SignOut)
            {
                this.model.InvalidateCredentials(display.ApplicationInfo);
            }
        }

        private void HandleModelCredentialChanged(object sender, CredentialsChangedEventArgs e)
        {
            foreach (IApplicationLaunchDisplay display in this.displays)
            {
                if (display.ApplicationInfo.ApplicationId == e.ApplicationId.ToString(System.Globalization.CultureInfo.InvariantCulture))
                {
                    display.SetCredentialStatus(this.model.ReadCredentialStatus(display.ApplicationInfo, CredentialStatusSources.LaunchCredential));
                }
            }
        }
    }
}
