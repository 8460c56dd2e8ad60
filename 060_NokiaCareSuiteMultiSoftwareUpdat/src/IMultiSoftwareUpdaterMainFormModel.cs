/*
 * Declares what the main-form presenter needs from its model: reading and setting the network
 * mode, listing and cancelling download tasks, the tool-menu feature list, activating a feature,
 * and starting Fuse or exiting. It also declares four events, and the presenter subscribes to all
 * of them in its constructor.
 */
namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    using System.Collections.ObjectModel;

    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.Features.Incubation;
    using Nokia.CareSuite.MultiTools.FeatureHost;
    using Nokia.CareSuite.Net;

    /// <summary>
    /// CareSuite main form model
    /// </summary>
    public interface IMultiSoftwareUpdaterMainFormModel
    {
        #region Events

        event System.EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// The presenter may set Cancel on these args to keep online mode when the user declines to
        /// cancel running downloads.
        /// </summary>
        event System.EventHandler<IsOnlineModeChangingEventArgs> ApplicationNetworkModeChanging;

        event System.EventHandler<MultiTools.ConnectionReservation.ReservationStateChangedEventArgs> ReservationStateChanged;
        
        event System.EventHandler<ActiveFeatureChangedEventArgs> ActiveFeatureChanged;

        #endregion

        #region Methods

        void StartFuse();

        void ApplicationExit();

        ReadOnlyCollection<FeatureInfo> GetToolMenuItems();

        ApplicationNetworkModeInfo GetApplicationNetworkMode();

        void SetApplicationNetworkMode(bool onlineMode);

        /// <summary>
        /// The presenter calls this once for each task returned by GetDownloadManagerTasks, after
        /// the user agrees to go offline.
        /// </summary>
        void CancelDownloadManagerTask(DownloadTask downloadTask);

        ReadOnlyCollection<DownloadTask> GetDownloadManagerTasks();
        void ActivateFeature(string featureName);
        #endregion
    }
}
