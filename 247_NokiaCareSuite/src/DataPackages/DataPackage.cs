/*
 * Holds the product data package currently in use and announces each new value through
 * CurrentDataPackageChanged. The event is raised synchronously from the setter with the new value,
 * which may be null.
 */
namespace Nokia.CareSuite.DataPackages
{
    using System;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Implementation for <see cref="IDataPackage"/>.
    /// </summary>
    [Export(typeof(IDataPackage))]
    public sealed class DataPackage : IDataPackage
    {
        /// <summary>
        /// The current data package.
        /// </summary>
        private DataPackageInfo currentDataPackage;

        /// <summary>
        /// CurrentDataPackageChanged event that can be subscribed by other components.
        /// If the new downloaded data package information is different than the current,
        /// after the file download, or if the data package is null, then the event will be triggered.
        /// </summary>
        public event EventHandler<DataPackageEventArgs> CurrentDataPackageChanged;

        /// <summary>
        /// Gets or sets the value of selected data package.
        /// </summary>
        public DataPackageInfo CurrentDataPackage
        {
            get
            {
                return this.currentDataPackage;
            }

            set
            {
                // This is a reference comparison, since DataPackageInfo defines no equality of its
                // own. Assigning the same instance again raises nothing, while a new instance with
                // identical fields still raises the event.
                if (this.currentDataPackage == value)
                {
                    return;
                }

                // The field is updated before the event fires, so handlers that read
                // CurrentDataPackage see the new value.
                this.currentDataPackage = value;
                this.OnCurrentDataPackageChanged(new DataPackageEventArgs(value));
            }
        }

        /// <summary>
        /// Method that trigger on current data package changed.
        /// </summary>
        /// <param name="e">
        /// The <see cref="DataPackageEventArgs"/> instance containing the event data.
        /// </param>
        private void OnCurrentDataPackageChanged(DataPackageEventArgs e)
        {
            var handler = this.CurrentDataPackageChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
