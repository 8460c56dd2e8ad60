/*
 * Combines three services (network mode, download manager and data package selection) into one
 * model for the status strip. The constructor subscribes to each service event it forwards. Each
 * handler re-raises the matching event of this class with the same arguments, through RaiseEvent,
 * with this model as sender. Calls from the presenter go straight through to the services. The
 * model keeps no state beyond the service references.
 */
using System;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.PlugIns.DataPackageSelection;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageAccess;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    /// <summary>
    /// Its properties read the services live on each access, so DownloadsInProgress and
    /// SelectedDataPackage always reflect the services' current state.
    /// </summary>
    internal class StatusStripModel : IStatusStripModel
    {
        readonly IApplicationNetworkMode applicationNetworkMode;
        readonly IDownloadManager downloadManager;
        readonly IDataPackageSelection dataPackageSelection;
        readonly ISystemHelper systemHelper;

        /// <summary>
        /// Supplies a new SystemHelper; the internal overload lets a different ISystemHelper be
        /// injected for opening folders.
        /// </summary>
        public StatusStripModel(IApplicationNetworkMode applicationNetworkMode, IDownloadManager downloadManager, IDataPackageSelection dataPackageSelection)
            : this(applicationNetworkMode, downloadManager, dataPackageSelection, new SystemHelper())
        {
        }

        /// <summary>
        /// Every forwarded event is subscribed before this returns, so later service events reach
        /// this model's subscribers. The subscriptions are never removed, so each service holds a
        /// reference to this instance through its handlers.
        /// </summary>
        internal StatusStripModel(IApplicationNetworkMode applicationNetworkMode, IDownloadManager downloadManager, IDataPackageSelection dataPackageSelection, ISystemHelper systemHelper)
        {
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;

            this.applicationNetworkMode.CurrentModeChanged += this.HandleCurrentModeChanged;
            this.applicationNetworkMode.IsOnlineModeChanging += this.HandleCurrentModeChanging;

            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
            this.dataPackageSelection = dataPackageSelection;
            this.systemHelper = systemHelper;

            this.downloadManager.DownloadStarted += this.HandleDownloadManagerDownloadStarted;
            this.downloadManager.DownloadCompleted += this.HandleDownloadManagerDownloadCompleted;
            this.dataPackageSelection.SelectionStarted += this.HandleDataPackageSelectionSelectionStarted;
            this.dataPackageSelection.SelectionCompleted += this.HandleDataPackageSelectionSelectionCompleted;
            this.dataPackageSelection.SelectedDataPackageChanged += this.HandleDataPackageSelectionSelectedDataPackageChanged;
            this.dataPackageSelection.InteractionRequested += this.HandleInteractionRequested;
        }

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;
        public event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;
        public event EventHandler<EventArgs> DataPackageSelectionStarted;
        public event EventHandler<DataPackageSelectionCompletedEventArgs> DataPackageSelectionCompleted;
        public event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;
        public event EventHandler<InteractionEventArgs> InteractionRequested;

        /// <summary>
        /// Counts every task the download manager currently holds. The presenter reads this before
        /// going offline to decide whether to warn.
        /// </summary>
        public int DownloadsInProgress
        {
            get { return this.downloadManager.Tasks.Count; }
        }

        public DataPackageInfo SelectedDataPackage
        {
            get { return this.dataPackageSelection.SelectedDataPackage; }
        }

        public ApplicationNetworkModeInfo GetApplicationNetworkMode()
        {
            return this.applicationNetworkMode.GetCurrentMode();
        }

        public void SetApplicationNetworkMode(bool isOnlineMode)
        {
            this.applicationNetworkMode.SetOnlineMode(isOnlineMode);
        }

        /// <summary>
        /// Asks the manager to cancel each task in its Tasks collection, in enumeration order.
        /// </summary>
        public void CancelAllDownloads()
        {
            foreach (var task in this.downloadManager.Tasks)
            {
                this.downloadManager.CancelDownload(task);
            }
        }

        /// <summary>
        /// Does nothing when no package is selected. Otherwise the system helper opens the
        /// package's VplPath.
        /// </summary>
        public void OpenSelectedDataPackageLocation()
        {
            DataPackageInfo selectedPackage = this.dataPackageSelection.SelectedDataPackage;
            if (selectedPackage != null)
            {
                this.systemHelper.OpenExplorer(selectedPackage.VplPath);
            }
        }

        public void RescanDataPackages()
        {
            this.dataPackageSelection.RescanDataPackages();
        }

        /// <summary>
        /// Each handler below forwards one service event unchanged, so subscribers see this model
        /// as sender rather than the service.
        /// </summary>
        void HandleCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            RaiseEvent<ApplicationNetworkModeChangedEventArgs>(this.ApplicationNetworkModeChanged, e);
        }

        /// <summary>
        /// The same arguments object is passed on, so a Cancel set by a subscriber is visible to
        /// the service that raised the event.
        /// </summary>
        void HandleCurrentModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            RaiseEvent<IsOnlineModeChangingEventArgs>(this.IsOnlineModeChanging, e);
        }

        void HandleDataPackageSelectionSelectionStarted(object sender, EventArgs e)
        {
            RaiseEvent<EventArgs>(this.DataPackageSelectionStarted, e);
        }

        void HandleDataPackageSelectionSelectionCompleted(object sender, DataPackageSelectionCompletedEventArgs e)
        {
            RaiseEvent<DataPackageSelectionCompletedEventArgs>(this.DataPackageSelectionCompleted, e);
        }

        void HandleDataPackageSelectionSelectedDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            RaiseEvent<DataPackageEventArgs>(this.SelectedDataPackageChanged, e);
        }

        void HandleDownloadManagerDownloadStarted(object sender, DownloadTaskChangedEventArgs e)
        {
            RaiseEvent<DownloadTaskChangedEventArgs>(this.DownloadStarted, e);
        }

        void HandleDownloadManagerDownloadCompleted(object sender, Nokia.CareSuite.DataPackages.DownloadManager.DownloadTaskChangedEventArgs e)
        {
            RaiseEvent<DownloadTaskChangedEventArgs>(this.DownloadCompleted, e);
        }

        /// <summary>
        /// A Response written by a subscriber lands on the same InteractionEventArgs object that
        /// the data package selection raised.
        /// </summary>
        void HandleInteractionRequested(object sender, InteractionEventArgs e)
        {
            RaiseEvent<InteractionEventArgs>(this.InteractionRequested, e);
        }

        /// <summary>
        /// Skips the call when the event has no subscribers (a null delegate). The delegate is
        /// copied into the parameter, so a concurrent unsubscribe cannot null it between the check
        /// and the call.
        /// </summary>
        void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> eventHandler, TEventArgs eventArgs) where TEventArgs : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(this, eventArgs);
            }
        }
    }
}
