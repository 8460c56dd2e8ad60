/*
 * Carries the data package that DataPackage has just made current to CurrentDataPackageChanged
 * handlers. It is fixed at construction and is null when the current package was cleared.
 */
namespace Nokia.CareSuite.DataPackages
{
    using System;

    /// <summary>
    /// Event argument class for CurrentDataPackageChanged event.
    /// </summary>
    public class DataPackageEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageEventArgs"/> class.
        /// </summary>
        /// <param name="dataPackageInfo">The data package information.</param>
        public DataPackageEventArgs(DataPackageInfo dataPackageInfo)
        {
            this.DataPackageInfo = dataPackageInfo;
        }

        /// <summary>
        /// Gets the data package information.
        /// </summary>
        /// <value>
        /// The data package information.
        /// </value>
        public DataPackageInfo DataPackageInfo { get; private set; }
    }
}
