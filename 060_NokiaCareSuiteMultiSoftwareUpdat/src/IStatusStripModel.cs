/*
 * Network-mode reads, writes and change notices for StatusStripPresenter; StatusStripModel
 * supplies them from an IApplicationNetworkMode.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using Nokia.CareSuite.Net;

    internal interface IStatusStripModel
    {
        #region Events

        event System.EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        #endregion

        #region Methods

        ApplicationNetworkModeInfo GetApplicationNetworkMode();

        void SetApplicationNetworkMode(bool onlineMode);

        #endregion
    }
}
