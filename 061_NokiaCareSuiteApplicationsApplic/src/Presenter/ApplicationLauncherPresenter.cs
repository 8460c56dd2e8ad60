/*
 * Drives the main window: on activation it fills the feature list (the installed applications and
 * their updates) and starts reporting the model's errors and the updates found; deactivation stops
 * that and releases the model. Exiting asks the model to close the application.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Presenter
{
    using System;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;

    /// <summary>
    /// Presenter of the application launcher main window.
    /// </summary>
    internal sealed class ApplicationLauncherPresenter
    {
        /// <summary>
        /// Name of the feature that shows the installed applications.
        /// </summary>
        public const string ApplicationsFeatureName = "Applications";

        /// <summary>
        /// Name of the feature that shows the application updates.
        /// </summary>
        public const string UpdatesFeatureName = "Updates";

        private readonly IApplicationLauncherMainFormView view;
        private readonly IApplicationLauncherModel model;

        public ApplicationLauncherPresenter(IApplicationLauncherMainFormView view, IApplicationLauncherModel model)
        {
            this.view = view;
            this.model = model;
        }

        public void Activate()
        {
            this.view.InitializeFeatures(new[]
                {
                    new Feature(ApplicationsFeatureName, ApplicationsFeatureName, Resources.ApplicationsFeatureIcon),
                    new Feature(UpdatesFeatureName, UpdatesFeatureName, Resources.UpdatesFeatureIcon)
                });

            this.model.ModelErrorOccurred += this.HandleModelErrorOccurred;
            this.model.UpdateProcessStatusChanged += this.HandleUpdateProcessStatusChanged;
        }

        public void Deactivate()
        {
            this.model.ModelErrorOccurred -= this.HandleModelErrorOccurred;
            this.model.UpdateProcessStatusChanged -= this.HandleUpdateProcessStatusChanged;
            this.model.Dispose();
        }

        public void OnExitApplication()
        {
            this.model.CloseApplication();
        }

        private void HandleModelErrorOccurred(object sender, ModelErrorEventArgs e)
        {
            if (e.Error != null)
            {
                this.view.ShowErrorDialog(e.Error);
            }
            else
            {
                this.view.ShowWarningDialog(e.ErrorMessage);
            }
        }

        private void HandleUpdateProcessStatusChanged(object sender, UpdateProcessEventArgs e)
        {
            if (e.Status == UpdateStatus.OutOfDate)
            {
                this.view.SetUpdatesAvailableStatus(Resources.UpdatesAvailableStatus_OutOfDate, true);
            }
        }
    }
}
