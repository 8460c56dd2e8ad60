namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.DataPackageSelection;

    /// <summary>
    /// State behind the status strip: network mode, downloads and data package selection.
    /// </summary>
    internal interface IStatusStripModel
    {
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        event EventHandler<EventArgs> DataPackageSelectionStarted;

        event EventHandler<DataPackageSelectionCompletedEventArgs> DataPackageSelectionCompleted;

        event EventHandler<InteractionEventArgs> InteractionRequested;

        int DownloadsInProgress { get; }

        DataPackageInfo SelectedDataPackage { get; }

        ApplicationNetworkModeInfo GetApplicationNetworkMode();

        void SetApplicationNetworkMode(bool isOnlineMode);

        void CancelAllDownloads();

        void OpenSelectedDataPackageLocation();

        void RescanDataPackages();
    }
}
