namespace Nokia.CareSuite.PlugIns.PelravikRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.FiRe.FiReIntegration;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Lists the latest data packages of the selected product in the firmware repository, and
    /// starts the download of the chosen one.
    /// </summary>
    internal sealed class OnlineDataPackagesDialogModel : IOnlineDataPackagesDialogModel
    {
        private readonly IPelravikRecoveryOnlineDialogProvider recoveryModel;
        private readonly RepositoryClient repositoryClient = new RepositoryClient();

        public OnlineDataPackagesDialogModel(IPelravikRecoveryOnlineDialogProvider recoveryModel)
        {
            this.recoveryModel = recoveryModel;
            this.repositoryClient.AccessProperties = new FiReConverter().ToServerAccessProperties(recoveryModel.GetFiReManager().Configuration);
        }

        public void BeginGetDataPackages(Action<IEnumerable<SoftwareVersionItem>> callback, Action<Exception> errorCallback)
        {
            string productType = this.recoveryModel.GetCurrentProductType();
            ThreadPool.QueueUserWorkItem(state =>
            {
                var dataPackages = new List<SoftwareVersionItem>();
                try
                {
                    if (productType != null)
                    {
                        foreach (var variant in this.repositoryClient.GetListOfAllLatestVariants2(productType, null, SwVersionInclusion.AllSwVersions, null, FileListInclusion.None))
                        {
                            dataPackages.Add(new SoftwareVersionItem(variant.ProductCode, variant.Name, variant.VariantPackageVersion.SoftwareVersion, variant.VariantPackageVersion.VariantVersion, null));
                        }
                    }
                }
                catch (Exception exception)
                {
                    Tracer<OnlineDataPackagesDialogModel>.WriteError(exception, "Unable to get data package list");
                    errorCallback(exception);
                    return;
                }

                callback(dataPackages);
            });
        }

        public void StartDataPackageDownload(SoftwareVersionItem dataPackage, out object dataPackageTrace)
        {
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            var downloadTrace = new DataPackageInfo(string.Empty, dataPackage.ProductCode, dataPackage.Version, dataPackage.VariantVersion, string.Empty, string.Empty, default(DataPackageOnlineAvailability));
            dataPackageTrace = downloadTrace;
            this.recoveryModel.GetDataPackageDownload().DownloadVariantPackageAsync(downloadTrace);
        }
    }
}
