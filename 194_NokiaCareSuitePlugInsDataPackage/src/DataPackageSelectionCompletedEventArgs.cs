namespace Nokia.CareSuite.PlugIns.DataPackageSelection
{
    using System;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// Contains the outcome of a data package selection.
    /// </summary>
    public class DataPackageSelectionCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageSelectionCompletedEventArgs"/> class.
        /// </summary>
        /// <param name="selectedDataPackage">The selected data package, or null when none was found.</param>
        /// <param name="error">The error that made the selection fail, or null.</param>
        public DataPackageSelectionCompletedEventArgs(DataPackageInfo selectedDataPackage, Exception error)
        {
            this.SelectedDataPackage = selectedDataPackage;
            this.Error = error;
        }

        /// <summary>
        /// Gets the selected data package, or null when none was found.
        /// </summary>
        public DataPackageInfo SelectedDataPackage { get; private set; }

        /// <summary>
        /// Gets the error that made the selection fail, or null.
        /// </summary>
        public Exception Error { get; private set; }
    }
}
