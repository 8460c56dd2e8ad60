using System;
using System.Collections.Generic;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    /// <summary>
    /// Data package duplicated event args
    /// </summary>
    public sealed class DataPackageDuplicatedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageDuplicatedEventArgs"/> class.
        /// </summary>
        /// <param name="dataPackages">The data packages.</param>
        public DataPackageDuplicatedEventArgs(IEnumerable<DataPackageInfo> dataPackages)
        {
            if (dataPackages == null)
            {
                throw new ArgumentNullException(nameof(dataPackages));
            }

            this.DataPackages = dataPackages;
        }

        /// <summary>
        /// Gets the data packages.
        /// </summary>
        /// <value>The data packages.</value>
        public IEnumerable<DataPackageInfo> DataPackages { get; private set; }
    }
}
