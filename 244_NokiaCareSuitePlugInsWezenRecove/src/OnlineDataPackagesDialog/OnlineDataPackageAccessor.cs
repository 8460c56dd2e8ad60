namespace Nokia.CareSuite.PlugIns.WezenRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.FiReIntegration;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// This provides access to online data packages.
    /// </summary>
    internal class OnlineDataPackageAccessor
    {
        private readonly DataPackagesAccessor dataPackagesAccessor;
        private readonly IFiReConverter converter;

        /// <summary>
        /// Delegate for the asynchronous data packages accessor.
        /// </summary>
        /// <param name="productType">Product type to select.</param>
        /// <returns>Returns list of data packages.</returns>
        private delegate IEnumerable<SoftwareVersionItem> DataPackagesAccessor(string productType);

        private RepositoryClient repositoryClient;

        public OnlineDataPackageAccessor(IFiReConverter converter)
        {
            this.converter = converter;
            this.repositoryClient = new RepositoryClient();
            dataPackagesAccessor = GetDataPackages;
        }

        /// <summary>
        /// This let us do callback.
        /// </summary>
        /// <param name="productType">product type.</param>
        /// <param name="callback">Callback being invoked.</param>
        /// <param name="state">Current state.</param>
        /// <returns>Returns asynchronous data packages.</returns>
        public IAsyncResult BeginGetDataPackages(string productType, AsyncCallback callback, object state)
        {
            return dataPackagesAccessor.BeginInvoke(productType, callback, state);
        }

        /// <summary>
        /// Returns list of data packages.
        /// </summary>
        /// <param name="productType">Product type to search</param>
        /// <returns>List containing information of all data packages</returns>
        public IEnumerable<SoftwareVersionItem> GetDataPackages(string productType)
        {
            var softwareVersionList = new List<SoftwareVersionItem>();

            if (productType != null)
            {
                try
                {
                    var repositoryVariants = repositoryClient.GetListOfAllLatestVariants2(
                                                                    productType,
                                                                    null,
                                                                    SwVersionInclusion.AllSwVersions,
                                                                    null,
                                                                    FileListInclusion.None);

                    foreach (var repositoryVariant in repositoryVariants)
                    {
                        softwareVersionList.Add(new SoftwareVersionItem(
                            repositoryVariant.ProductCode,
                            repositoryVariant.Name,
                            repositoryVariant.VariantPackageVersion.SoftwareVersion,
                            repositoryVariant.VariantPackageVersion.VariantVersion,
                            null));
                    }
                }
                catch (Exception e)
                {
                    Tracer<OnlineDataPackageAccessor>.WriteError(e, "Unable to get data package list");
                    throw;
                }
            }

            return softwareVersionList;
        }

        /// <summary>
        /// This let us do callback.
        /// </summary>
        /// <param name="result">Where we are doing result.</param>
        /// <returns>Returns data packages.</returns>
        public IEnumerable<SoftwareVersionItem> EndGetDataPackages(IAsyncResult result)
        {
            return dataPackagesAccessor.EndInvoke(result);
        }

        /// <summary>
        /// This sets properties.
        /// </summary>
        /// <param name="configuration">Configuration which are setting.</param>
        public void SetAccessProperties(FiReManagerConfiguration configuration)
        {
            this.repositoryClient.AccessProperties = converter.ToServerAccessProperties(configuration);
        }

        internal void SetRepositoryClient(RepositoryClient client)
        {
            this.repositoryClient = client;
        }
    }
}
