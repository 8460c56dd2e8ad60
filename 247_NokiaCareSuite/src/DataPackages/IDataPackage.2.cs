using System;

namespace Nokia.CareSuite.DataPackages
{
    /// <summary>
    /// Interface for managing current data package information.
    /// </summary>
    public interface IDataPackage
    {
        event EventHandler<DataPackageEventArgs> CurrentDataPackageChanged;

        /// <summary>
        ///     Gets or sets the current data package. If the current data package is changed, the CurrentDataPackageChanged
        ///     event is emitted.
        /// </summary>
        /// <value>The current data package. </value>
        DataPackageInfo CurrentDataPackage { get; set; }
    }
}
