/*
 * Lists the latest data packages of the selected product type in the firmware repository, on a
 * worker thread, and starts the download of the one the user chooses (the download manager keeps
 * it in the download folder, where the recovery list finds it).
 */
namespace Nokia.CareSuite.PlugIns.PapiRecovery.OnlineDataPackagesDialog
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.FiRe.FiReIntegration;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.FiRe.Repository;

    internal sealed class OnlineDataPackagesDialogModel : IOnlineDataPackagesDialogModel
    {
        private readonly IPapiRecoveryOnlineDialogProvider recoveryModel;
        private readonly IDataPackageDownload dataPackageDownload;

        public OnlineDataPackagesDialogModel(IPapiRecoveryOnlineDialogProvider recoveryModel)
        {
            this.recoveryModel = recoveryModel;
            dataPackageDownload = recoveryModel.GetDataPackageDownload();
            ProductType = recoveryModel.GetCurrentProductType();
        }

        public string ProductType { get; set; }

        public string SoftwareVersion { get; set; }

        public void BeginGetDataPackages(Action<IEnumerable<SoftwareVersionItem>> callback, Action<Exception> errorCallback)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                IEnumerable<SoftwareVersionItem> dataPackages;
                try
                {
                    var repositoryClient = new RepositoryClient();
                    repositoryClient.AccessProperties = new FiReConverter().ToServerAccessProperties(recoveryModel.GetFiReManager().Configuration);
                    dataPackages = repositoryClient
                        .GetListOfAllLatestVariants2(ProductType, null, SwVersionInclusion.AllSwVersions, null, FileListInclusion.None)
                        .Select(variant => new SoftwareVersionItem(
                            variant.ProductCode,
                            variant.Name,
                            variant.VariantPackageVersion.SoftwareVersion,
                            variant.VariantPackageVersion.VariantVersion,
                            null))
                        .ToList();
                }
                catch (Exception exception)
                {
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

            var dataPackageInfo = new DataPackageInfo(ProductType, dataPackage.ProductCode, dataPackage.Version,
                dataPackage.VariantVersion, dataPackage.VariantName, string.Empty, DataPackageOnlineAvailability.Available);
            dataPackageTrace = dataPackageInfo;
            dataPackageDownload.DownloadVariantPackageAsync(dataPackageInfo);
        }
    }
}
