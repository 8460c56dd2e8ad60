namespace Nokia.CareSuite.PlugIns.DataPackageSelection
{
    using System;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// Selects the data package for the product that is connected.
    /// </summary>
    public interface IDataPackageSelection
    {
        /// <summary>
        /// Occurs when the selection of a data package starts.
        /// </summary>
        event EventHandler<EventArgs> SelectionStarted;

        /// <summary>
        /// Occurs when the selection of a data package has completed, with or without a data package.
        /// </summary>
        event EventHandler<DataPackageSelectionCompletedEventArgs> SelectionCompleted;

        /// <summary>
        /// Occurs when the selected data package has changed.
        /// </summary>
        event EventHandler<DataPackageEventArgs> SelectedDataPackageChanged;

        /// <summary>
        /// Occurs when the selection needs the user's decision.
        /// </summary>
        event EventHandler<InteractionEventArgs> InteractionRequested;

        /// <summary>
        /// Gets the selected data package, or null when none is selected.
        /// </summary>
        DataPackageInfo SelectedDataPackage { get; }

        /// <summary>
        /// Scans the local data packages again and selects the data package for the connected product anew.
        /// </summary>
        void RescanDataPackages();
    }
}
