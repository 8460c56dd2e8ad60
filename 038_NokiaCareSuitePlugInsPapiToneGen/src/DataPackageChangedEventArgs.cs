/*
 * Event data telling listeners whether a data package is now selected. The model fills it from
 * whether the new package info is null, and the presenter uses it to choose among the normal,
 * change-mode and no-package view states.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// Represents <see cref="IDataPackage"/> changed event.
    /// </summary>
    public class DataPackageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageChangedEventArgs"/> class.
        /// </summary>
        /// <param name="dataPackageAvailable">Indicates if a <see cref="IDataPackage"/> is available.</param>
        public DataPackageChangedEventArgs(bool dataPackageAvailable)
        {
            // Fixed at construction, because the private setter keeps it read-only for handlers.
            this.DataPackageAvailable = dataPackageAvailable;
        }

        /// <summary>
        /// Gets a value indicating whether a <see cref="IDataPackage"/> is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if a <see cref="IDataPackage"/> is available; <c>false</c> otherwise.
        /// </value>
        public bool DataPackageAvailable { get; private set; }
    }
}
