namespace Nokia.CareSuite.DataPackages
{
    using System;

    /// <summary>
    /// Interface for <see cref="DataPackage"/>.
    /// </summary>
    public interface IDataPackage
    {
        /// <summary>
        /// CurrentDataPackageChanged event that can be subscribed by other components.
        /// If the new downloaded data package information is different than the current,
        /// after the file download, or if the data package is null, then the event will be triggered.
        /// </summary>
        event EventHandler<DataPackageEventArgs> CurrentDataPackageChanged;

        /// <summary>
        /// Gets or sets the value of selected data package.
        /// </summary>
        DataPackageInfo CurrentDataPackage { get; set; }
    }
}
