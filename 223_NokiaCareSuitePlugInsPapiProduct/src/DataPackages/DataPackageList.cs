using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    /// <summary>
    /// Keeps data packages hash codes and data package lists values.<br/>
    /// E.g. This class keeps collection of software versions and variant lists for each software version in this collection.
    /// </summary>
    internal class DataPackageList : IDataPackageList
    {
        /// <summary>
        /// The data packages view.
        /// </summary>
        private readonly IDataPackagesView dataPackagesView;

        /// <summary>
        /// Data packages.
        /// </summary>
        private readonly Dictionary<int, List<DataPackageInfo>> dataPackages;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageList" /> class.
        /// </summary>
        /// <param name="dataPackagesView">The data packages view.</param>
        public DataPackageList(IDataPackagesView dataPackagesView)
        {
            this.dataPackagesView = dataPackagesView;
            this.dataPackages = new Dictionary<int, List<DataPackageInfo>>();
        }

        #region Implementation of IDataPackageList

        /// <summary>
        /// Gets or sets the data package selector.
        /// </summary>
        /// <value>The data package selector.</value>
        public DataPackageSelector DataPackageSelector { get; set; }

        /// <summary>
        /// Gets the preffered data package info.
        /// </summary>
        /// <value>The preffered data package info.</value>
        public DataPackageInfo SelectedDataPackage
        {
            get
            {
                var selectedDataPackage = this.dataPackagesView.SelectedDataPackage;
                if (selectedDataPackage == null)
                {
                    return null;
                }

                int dataPackageHash = this.dataPackagesView.GetDataPackageHashCode(selectedDataPackage);
                selectedDataPackage = this.GetPrefferedDataPackage(this.dataPackages[dataPackageHash]);

                return selectedDataPackage;
            }
        }

        /// <summary>
        /// Adds the specified data packages to the list.
        /// </summary>
        /// <param name="dataPackages">The data packages to add.</param>
        /// <exception cref="System.ArgumentNullException">dataPackages</exception>
        public void Add(IEnumerable<DataPackageInfo> dataPackages)
        {
            if (dataPackages == null)
            {
                throw new ArgumentNullException(nameof(dataPackages));
            }

            foreach (var item in dataPackages)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Adds the specified data package info to the list.
        /// </summary>
        /// <param name="item">The data package to add.</param>
        public void Add(DataPackageInfo item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            int dataPackageHash = this.dataPackagesView.GetDataPackageHashCode(item);

            if (!this.dataPackages.ContainsKey(dataPackageHash))
            {
                this.dataPackages[dataPackageHash] =
                    new List<DataPackageInfo>
                    {
                        new DataPackageInfo(
                            item.ProductType,
                            item.ProductCode,
                            item.SoftwareVersion,
                            item.VariantVersion,
                            item.VariantDescription,
                            item.VplPath,
                            item.OnlineAvailability)
                    };

                this.dataPackagesView.Add(item);
            }
            else
            {
                this.dataPackages[dataPackageHash]
                    .Add(new DataPackageInfo(
                        item.ProductType,
                        item.ProductCode,
                        item.SoftwareVersion,
                        item.VariantVersion,
                        item.VariantDescription,
                        item.VplPath,
                        item.OnlineAvailability));
            }
        }

        /// <summary>
        /// Checks the data package duplication.
        /// </summary>
        /// <param name="dataPackage">The data package information.</param>
        /// <returns>true if data package is duplicated, false otherwise.</returns>
        public bool CheckDataPackageDuplication(DataPackageInfo dataPackage)
        {
            int dataPackageHash = this.dataPackagesView.GetDataPackageHashCode(dataPackage);
            return DataPackageSelector.CheckDataPackageDuplication(this.dataPackages[dataPackageHash], dataPackage);
        }

        /// <summary>
        /// Clears this list.
        /// </summary>
        public void Clear()
        {
            this.dataPackages.Clear();
            this.dataPackagesView.Clear();
        }

        #endregion

        /// <summary>
        /// Gets the preffered data package from the collection.
        /// </summary>
        /// <param name="dataPackageInfos">The data package infos.</param>
        /// <returns>The preferred data package from the collection.</returns>
        private DataPackageInfo GetPrefferedDataPackage(List<DataPackageInfo> dataPackageInfos)
        {
            if (this.DataPackageSelector == null)
            {
                throw new InvalidOperationException("Please set the data package selector first.");
            }

            return DataPackageSelector.GetDataPackage(dataPackageInfos);
        }
    }
}
