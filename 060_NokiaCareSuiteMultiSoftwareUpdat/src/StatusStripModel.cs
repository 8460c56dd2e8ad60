/*
 * Adapts an IApplicationNetworkMode to IStatusStripModel. Reads and writes pass straight through,
 * and the source's CurrentModeChanged is raised again as ApplicationNetworkModeChanged, with the
 * same args but this model as sender.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using Nokia.CareSuite.Net;

    internal sealed class StatusStripModel : IStatusStripModel
    {
        #region Fields

        private readonly IApplicationNetworkMode applicationNetworkMode;

        #endregion

        #region Constructors

        public StatusStripModel(IApplicationNetworkMode applicationNetworkMode)
        {
            this.applicationNetworkMode = applicationNetworkMode;
            // Subscribing in the constructor forwards every mode change from the source from
            // construction onward.
            this.applicationNetworkMode.CurrentModeChanged += this.HandleCurrentModeChanged;
        }

        #endregion

        #region Events

        public event System.EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        #endregion

        #region Methods

        public ApplicationNetworkModeInfo GetApplicationNetworkMode()
        {
            return this.applicationNetworkMode.GetCurrentMode();
        }

        public void SetApplicationNetworkMode(bool onlineMode)
        {
            this.applicationNetworkMode.SetOnlineMode(onlineMode);
        }

        private void HandleCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.OnApplicationNetworkModeChanged(e);
        }

        private void OnApplicationNetworkModeChanged(ApplicationNetworkModeChangedEventArgs args)
        {
            // Copying the delegate to a local keeps the null check and the call on the same value,
            // even if a subscriber is removed in between on another thread.
            var handler = this.ApplicationNetworkModeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        #endregion
    }
}
