/*
 * Fetches the latest data packages for a product type from the firmware repository and turns each
 * returned variant into a DataPackageInfo marked as online checked. A delegate's Begin/End pair
 * lets the lookup run on the thread pool. Server access settings are converted from the manager's
 * configuration at construction and again on each configuration change.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.FiReIntegration;
    using Nokia.FiRe.Repository;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    internal sealed class OnlineDataPackageAccessor
    {
        /// <summary>
        /// Serializes the assignments of AccessProperties made from the constructor and from
        /// configuration-change events.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly DataPackagesAccessor dataPackagesAccessor;
        private readonly IFiReManager fiReManager;
        private readonly IFiReConverter fiReConverter;
        private RepositoryClient repositoryClient;

        public OnlineDataPackageAccessor(IFiReManager fiReManager) : this(fiReManager, new FiReConverter())
        { }

        internal OnlineDataPackageAccessor(IFiReManager fiReManager, IFiReConverter fiReConverter)
        {
            this.fiReManager = fiReManager;
            // Configuration changes go through the same conversion as the initial setup below, so
            // the client's server settings stay current.
            this.fiReManager.ConfigurationChanged += OnFirmwareRepositoryConfigurationChanged;
            this.fiReConverter = fiReConverter;
            this.repositoryClient = new RepositoryClient();
            this.InitializeFiReAccessProperties(fiReManager.Configuration);

            // Wraps the synchronous lookup in a delegate so that BeginGetDataPackages and
            // EndGetDataPackages can use its BeginInvoke and EndInvoke.
            this.dataPackagesAccessor = this.GetDataPackages;
        }


        public IAsyncResult BeginGetDataPackages(string productType, AsyncCallback callback, object state)
        {
            // Each call must be paired with EndGetDataPackages on the returned IAsyncResult to
            // obtain the list.
            return this.dataPackagesAccessor.BeginInvoke(productType, callback, state);
        }

        public IEnumerable<DataPackageInfo> GetDataPackages(string productType)
        {
            var packages = new List<DataPackageInfo>();
            // A null product type skips the repository call and yields an empty list.
            if (productType != null)
            {
                try
                {
                    ReadOnlyCollection<Variant6> variantInfo = this.repositoryClient.GetListOfAllLatestVariants2(productType, null, SwVersionInclusion.LatestSwVersion, null, FileListInclusion.None);
                    foreach (Variant6 variant in variantInfo)
                    {
                        packages.Add(new DataPackageInfo(productType, variant.ProductCode, variant.VariantPackageVersion.SoftwareVersion, variant.VariantPackageVersion.VariantVersion, variant.Name, null, DataPackageOnlineAvailability.Available));
                    }
                }
                catch (Exception ex)
                {
                    // Errors are traced and rethrown, so callers and EndInvoke see the failure
                    // rather than a list that is empty or holds only some variants.
                    Tracer<OnlineDataPackageAccessor>.WriteError(ex, "Unable to get data package list");
                    throw;
                }
            }
            return packages;
        }

        public IEnumerable<DataPackageInfo> EndGetDataPackages(IAsyncResult result)
        {
            return this.dataPackagesAccessor.EndInvoke(result);
        }

        private void InitializeFiReAccessProperties(FiReManagerConfiguration configuration)
        {
            ServerAccessProperties accessProperties = this.fiReConverter.ToServerAccessProperties(configuration);
            lock (this.syncRoot)
            {
                this.repositoryClient.AccessProperties = accessProperties;
            }
        }

        private void OnFirmwareRepositoryConfigurationChanged(object sender, FiReManagerConfigurationChangedEventArgs e)
        {
            this.InitializeFiReAccessProperties(e.NewConfiguration);
        }

        /// <summary>
        /// Swaps in another client as given; later configuration changes set their access
        /// properties on this new client.
        /// </summary>
        internal void SetRepositoryClient(RepositoryClient client)
        {
            this.repositoryClient = client;
        }

        private delegate IEnumerable<DataPackageInfo> DataPackagesAccessor(string productType);
    }
}
