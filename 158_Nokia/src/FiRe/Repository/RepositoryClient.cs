using System;
using System.Collections.ObjectModel;
using Nokia.Enterprise.Repository;
using Nokia.Enterprise.Repository.ServiceModel;
namespace Nokia.FiRe.Repository
{
    public sealed class RepositoryClient
    {
        /// <summary>
        /// Gets or sets the access properties.
        /// </summary>
        /// <value>
        /// The access properties.
        /// </value>
        public ServerAccessProperties AccessProperties { get; set; }

        /// <summary>
        /// Gets the install packet.
        /// </summary>
        /// <param name="packetId">The packet id.</param>
        /// <returns></returns>
        public InstallPacket GetInstallPacket(long packetId)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.InstallPacket installPacket;
            client.GetInstallPacket(packetId, out installPacket);
            return new InstallPacket(installPacket);
        }

        /// <summary>
        /// Gets the install packet list.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <returns></returns>
        public ReadOnlyCollection<long> GetInstallPacketList(int applicationId)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            long[] packageIDs;
            client.GetInstallPacketList(applicationId, out packageIDs);
            return Array.AsReadOnly(packageIDs);
        }

        /// <summary>
        /// Gets the list of all latest variants.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="includeAllSwVersions">The include all SW versions.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <param name="includeFileList">The include file list.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant5> GetListOfAllLatestVariants(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant5[] variants;
            client.GetListOfAllLatestVariants(productType, productCode, (int)includeAllSwVersions, certificateInfo, (int)includeFileList, out variants);
            Variant5[] serializableVariants = Array.ConvertAll(variants, v => new Variant5(v));
            return Array.AsReadOnly(serializableVariants);
            
        }

        /// <summary>
        /// Gets the list of all latest variants2.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="includeAllSwVersions">The include all SW versions.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <param name="includeFileList">The include file list.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant6> GetListOfAllLatestVariants2(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant6[] variants;
            client.GetListOfAllLatestVariants2(productType, productCode,(int) includeAllSwVersions, certificateInfo,(int) includeFileList, out variants);
            Variant6[] serializableVariants = Array.ConvertAll(variants, v => new Variant6(v));
            return new ReadOnlyCollection<Variant6>(serializableVariants);

        }
        
        /// <summary>
        /// Gets the list of all product codes.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetListOfAllProductCodes(string productType)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            string[] productCodes;
            client.GetListOfAllProductCodes(productType, out productCodes);
            return new ReadOnlyCollection<string>(productCodes);
        }

        /// <summary>
        /// Gets the list of all software versions.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetListOfAllSoftwareVersions(string productType)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            string[] versions;
            client.GetListOfAllSoftwareVersions(productType, out versions);
            return new ReadOnlyCollection<string>(versions);
        }

        /// <summary>
        /// Gets the list of all variants.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="softwareVersion">The software version.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant4> GetListOfAllVariants(string productType, string softwareVersion, string certificateInfo)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant4[] variants;
            client.GetListOfAllVariants(productType, softwareVersion, certificateInfo, out variants);
            var serializableVariants = Array.ConvertAll(variants, v => new Variant4(v));
            return new ReadOnlyCollection<Variant4>(serializableVariants);
        }

        /// <summary>
        /// Gets the list of product codes.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="softwareVersion">The software version.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetListOfProductCodes(string productType, string softwareVersion)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            string[] productCodes;
            client.GetListOfProductCodes(productType, softwareVersion, out productCodes);
            return new ReadOnlyCollection<string>(productCodes);
        }

        /// <summary>
        /// Gets the list of software versions.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetListOfSoftwareVersions(string productCode, string productType)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            string[] versions;
            client.GetListOfSoftwareVersions(productCode, productType, out versions);
            return new ReadOnlyCollection<string>(versions);
        }

        /// <summary>
        /// Gets the list of software versions with variants.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <returns></returns>
        public ReadOnlyCollection<VariantPackageVersion> GetListOfSoftwareVersionsWithVariants(string productCode, string productType, string certificateInfo)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.VariantPackageVersion[] versions;
            client.GetListOfSoftwareVersionsWithVariants(productCode, productType, certificateInfo, out versions);
            var serializableVariants = Array.ConvertAll(versions, v => new VariantPackageVersion(v));
            return new ReadOnlyCollection<VariantPackageVersion>(serializableVariants);
        }

        /// <summary>
        /// Gets the product config file list.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <returns></returns>
        public ReadOnlyCollection< File> GetProductConfigFileList(string productType)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.File[] files = null;
            client.GetProductConfigFileList(productType, out files);

            File[] serializableFiles = Array.ConvertAll(files, (Nokia.Enterprise.Repository.ServiceModel.File f) => new File(f));

            return new ReadOnlyCollection< File>(serializableFiles);
        }

        /// <summary>
        /// Gets the product config file list5.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="fileTypeFilter">The file type filter.</param>
        /// <returns></returns>
        public ReadOnlyCollection<File5> GetProductConfigFileList5(string productType, int fileTypeFilter)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.File5[] files = null;
            client.GetProductConfigFileList5(productType, fileTypeFilter, out files);

            File5[] serializableFiles = Array.ConvertAll(files, (Nokia.Enterprise.Repository.ServiceModel.File5 f) => new File5(f));

            return new ReadOnlyCollection<File5>(serializableFiles);
        }

        /// <summary>
        /// Gets the product list.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Product> GetProductList(string productType)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Product[] products;
            client.GetProductList(productType, out products);
            var serializableProducts = Array.ConvertAll(products, p => new Product(p));
            return new ReadOnlyCollection<Product>(serializableProducts);
        }

        /// <summary>
        /// Gets the releases for product.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Release> GetReleasesForProduct(long productId)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Release[] releases;
            client.GetReleasesForProduct(productId, out releases);
            Release[] serializableReleases = Array.ConvertAll(releases, r => new Release(r));
            return new ReadOnlyCollection<Release>(serializableReleases);
            
        }

        /// <summary>
        /// Gets the release variants.
        /// </summary>
        /// <param name="releaseId">The release id.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant> GetReleaseVariants(long releaseId)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant[] releaseVariants;
            client.GetReleaseVariants(releaseId, out releaseVariants);
            Variant[] serializableVariants = Array.ConvertAll(releaseVariants, v => new Variant(v));
            return new ReadOnlyCollection<Variant>(serializableVariants);
        }

        /// <summary>
        /// Gets the variant.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <returns></returns>
        public Variant GetVariant(string productCode)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant variant;
            client.GetVariant(productCode, out variant);
            return new Variant(variant);
        }

        /// <summary>
        /// Gets the variant2.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <returns></returns>
        public Variant GetVariant2(string productCode, string productType)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant variant;
            client.GetVariant2(productCode, productType, out variant);
            return new Variant(variant);
        }

        /// <summary>
        /// Gets the variant3.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="swVersion">The sw version.</param>
        /// <returns></returns>
        public Variant GetVariant3(string productCode, string productType, string swVersion)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant variant;
            client.GetVariant3(productCode, productType, swVersion,out variant);
            return new Variant(variant);
        }

        /// <summary>
        /// Gets the variant4.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="swVersion">The sw version.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <returns></returns>
        public Variant4 GetVariant4(string productCode, string productType, string swVersion, string certificateInfo)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant4 variant;
            client.GetVariant4(productCode, productType, swVersion,certificateInfo, out variant);
            return new Variant4(variant);
        }

        /// <summary>
        /// Gets the variant5.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="swVersion">The sw version.</param>
        /// <param name="variantVersion">The variant version.</param>
        /// <param name="certificateInfo">The certificate information.</param>
        /// <returns></returns>
        public Variant6 GetVariant5(string productCode, string productType, string swVersion, string variantVersion, string certificateInfo)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.Variant6 variant;
            client.GetVariant5(productCode, productType, swVersion, variantVersion,certificateInfo, out variant);
            return new Variant6(variant);
        }

        /// <summary>
        /// Reports the update status3.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public ReportMessage3 ReportUpdateStatus3(ReportUpdateStatus3Parameters args)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.ReportMessage3 reportMessage;
            client.ReportUpdateStatus3(new ReportStatusArgs(args.OmsiModuleSessionId, args.UserSiteLanguageId, args.TimeStamp, args.IP, args.ApplicationName,
                args.ApplicationVersion, args.ApplicationVendorName, args.ProductType, args.ProductCode,
                args.BasicProductCode, args.HwId, args.Imei, args.Imsi, args.ActionDescription, args.FlashDevice,
                args.Duration, args.DownloadDuration, args.UpdateDuration, args.FirmwareVersionOld,
                args.FirmwareVersionNew, args.FwGrading, args.RdInfo, args.CurrentMode, args.TargetMode,
                args.LanguagePackageOld, args.LanguagePackageNew, args.Uri, args.UriDescription, args.ApiError,
                args.ApiErrorText, args.DebugField, args.Ext1, args.Ext2, args.Ext3), out reportMessage);
            return new ReportMessage3(reportMessage);
        }

        /// <summary>
        /// Reports the update status4.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public ReportMessage4 ReportUpdateStatus4(ReportUpdateStatus4Parameters args)
        {
            VerifyAccessProperties();
            var client = new FiReClient(AccessProperties);
            client.Login();
            Nokia.Enterprise.Repository.ServiceModel.ReportMessage4 reportMessage;
            client.ReportUpdateStatus4(new ReportStatus4Parameters(args.OmsiModuleSessionId, args.UserSiteLanguageId, args.TimeStamp, args.IP, args.ApplicationName,
                args.ApplicationVersion, args.ApplicationVendorName, args.ProductType, args.ProductCode,
                args.BasicProductCode, args.HwId, args.Imei, args.Imsi, args.ActionDescription, args.FlashDevice,
                args.Duration, args.DownloadDuration, args.UpdateDuration, args.FirmwareVersionOld,
                args.FirmwareVersionNew, args.FwGrading, args.RdInfo, args.CurrentMode, args.TargetMode,
                args.LanguagePackageOld, args.LanguagePackageNew, args.Uri, args.UriDescription, args.ApiError,
                args.ApiErrorText, args.DebugField, args.Ext1, args.Ext2, args.Ext3, args.Ext4, args.Ext5, args.Ext6, args.Ext7, args.Ext8, args.Ext9, args.ServiceLayerInfo, args.SystemInfo, args.FlashDeviceInfo), out reportMessage);
            return new ReportMessage4(reportMessage);
        }

        #region async implementation

        private delegate InstallPacket GetInstallPacketCallback(long packetId);
        /// <summary>
        /// Begins the get install packet.
        /// </summary>
        /// <param name="packetId">The packet id.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetInstallPacket(long packetId, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetInstallPacketCallback>(GetInstallPacket);
            result.BaseResult = result.Target.BeginInvoke(packetId, GetAsyncCallback(result, callback), state);
            return result;
        }

        private static AsyncCallback GetAsyncCallback<TTarget>(AsyncResult<TTarget> result, AsyncCallback baseCallback) where TTarget : class
        {
            if (baseCallback == null)
                return null;

            return delegate(IAsyncResult ar)
            {
                result.BaseResult = ar;
                baseCallback(result);
            };
        }

        /// <summary>
        /// Ends the get install packet.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public InstallPacket EndGetInstallPacket(IAsyncResult asyncResult)
        {
            AsyncResult<GetInstallPacketCallback> result = AsyncResultUtility.GetAsyncResult<GetInstallPacketCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<long> GetInstallPacketListCallback(int applicationId);
        /// <summary>
        /// Begins the get install packet list.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetInstallPacketList(int applicationId, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetInstallPacketListCallback>(GetInstallPacketList);
            result.BaseResult = result.Target.BeginInvoke(applicationId, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get install packet list.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<long> EndGetInstallPacketList(IAsyncResult asyncResult)
        {
            AsyncResult<GetInstallPacketListCallback> result = AsyncResultUtility.GetAsyncResult<GetInstallPacketListCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<Variant5> GetListOfAllLatestVariantsCallback(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList);
        /// <summary>
        /// Begins the get list of all latest variants.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="includeAllSwVersions">The include all SW versions.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <param name="includeFileList">The include file list.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfAllLatestVariants(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfAllLatestVariantsCallback>(GetListOfAllLatestVariants);
            result.BaseResult = result.Target.BeginInvoke(productType, productCode, includeAllSwVersions, certificateInfo, includeFileList, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get list of all latest variants.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant5> EndGetListOfAllLatestVariants(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfAllLatestVariantsCallback> result = AsyncResultUtility.GetAsyncResult<GetListOfAllLatestVariantsCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<Variant6> GetListOfAllLatestVariants2Callback(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList);
        /// <summary>
        /// Begins the get list of all latest variants2.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="includeAllSwVersions">The include all SW versions.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <param name="includeFileList">The include file list.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfAllLatestVariants2(string productType, string productCode, SwVersionInclusion includeAllSwVersions, string certificateInfo, FileListInclusion includeFileList, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfAllLatestVariants2Callback>(GetListOfAllLatestVariants2);
            result.BaseResult = result.Target.BeginInvoke(productType, productCode, includeAllSwVersions, certificateInfo, includeFileList, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get list of all latest variants2.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant6> EndGetListOfAllLatestVariants2(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfAllLatestVariants2Callback> result = AsyncResultUtility.GetAsyncResult<GetListOfAllLatestVariants2Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<string> GetListOfAllProductCodesCallback(string productType);
        /// <summary>
        /// Begins the get list of all product codes.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfAllProductCodes(string productType, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfAllProductCodesCallback>(GetListOfAllProductCodes);
            result.BaseResult = result.Target.BeginInvoke(productType, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get list of all product codes.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> EndGetListOfAllProductCodes(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfAllProductCodesCallback> result = AsyncResultUtility.GetAsyncResult<GetListOfAllProductCodesCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<string> GetListOfAllSoftwareVersionsCallback(string productType);
        /// <summary>
        /// Begins the get list of all software verions.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfAllSoftwareVerions(string productType, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfAllSoftwareVersionsCallback>(GetListOfAllSoftwareVersions);
            result.BaseResult = result.Target.BeginInvoke(productType, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get list of all software versions.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> EndGetListOfAllSoftwareVersions(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfAllSoftwareVersionsCallback> result = AsyncResultUtility.GetAsyncResult<GetListOfAllSoftwareVersionsCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<Variant4> GetListOfAllVariantsCallback(string productType, string softwareVersion, string certificateInfo);
        /// <summary>
        /// Begins the get list of all variants.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="softwareVersion">The software version.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfAllVariants(string productType, string softwareVersion, string certificateInfo, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfAllVariantsCallback>(GetListOfAllVariants);
            result.BaseResult = result.Target.BeginInvoke(productType, softwareVersion, certificateInfo, GetAsyncCallback(result, callback), state);
            return result;
        }


        /// <summary>
        /// Ends the get list of all variants.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant4> EndGetListOfAllVariants(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfAllVariantsCallback> result = AsyncResultUtility.GetAsyncResult<GetListOfAllVariantsCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<string> GetListOfProductCodesCallback(string productType, string softwareVersion);
        /// <summary>
        /// Begins the get list of product codes.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="softwareVersion">The software version.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfProductCodes(string productType, string softwareVersion, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfProductCodesCallback>(GetListOfProductCodes);
            result.BaseResult = result.Target.BeginInvoke(productType, softwareVersion, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get list of product codes.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> EndGetListOfProductCodes(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfProductCodesCallback> result = AsyncResultUtility.GetAsyncResult<GetListOfProductCodesCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<string> GetListOfSoftwareVersionsCallback(string productCode, string productType);
        /// <summary>
        /// Begins the get list of software versions.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfSoftwareVersions(string productCode, string productType, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfSoftwareVersionsCallback>(GetListOfSoftwareVersions);
            result.BaseResult = result.Target.BeginInvoke(productCode, productType, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get list of software versions.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> EndGetListOfSoftwareVersions(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfSoftwareVersionsCallback> result = AsyncResultUtility.GetAsyncResult<GetListOfSoftwareVersionsCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<VariantPackageVersion> GetListOfSoftwareVersionsWithVariantsCallback(string productCode, string productType, string certificateInfo);
        /// <summary>
        /// Begins the get list of software versions with variants.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetListOfSoftwareVersionsWithVariants(string productCode, string productType, string certificateInfo, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetListOfSoftwareVersionsWithVariantsCallback>(GetListOfSoftwareVersionsWithVariants);
            result.BaseResult = result.Target.BeginInvoke(productCode, productType, certificateInfo, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get list of software versions with variants.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<VariantPackageVersion> EndGetListOfSoftwareVersionsWithVariants(IAsyncResult asyncResult)
        {
            AsyncResult<GetListOfSoftwareVersionsWithVariantsCallback> result = AsyncResultUtility.GetAsyncResult<GetListOfSoftwareVersionsWithVariantsCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection< File> GetProductConfigFileListCallback(string productType);
        /// <summary>
        /// Begins the get product config file list.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetProductConfigFileList(string productType, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetProductConfigFileListCallback>(GetProductConfigFileList);
            result.BaseResult = result.Target.BeginInvoke(productType, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get product config file list.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection< File> EndGetProductConfigFileList(IAsyncResult asyncResult)
        {
            AsyncResult<GetProductConfigFileListCallback> result = AsyncResultUtility.GetAsyncResult<GetProductConfigFileListCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<File5> GetProductConfigFileList5Callback(string productType, int fileTypeFilter);
        /// <summary>
        /// Begins the get product config file list5.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="fileTypeFilter">The file type filter.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetProductConfigFileList5(string productType, int fileTypeFilter, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetProductConfigFileList5Callback>(GetProductConfigFileList5);
            result.BaseResult = result.Target.BeginInvoke(productType, fileTypeFilter, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get product config file list5.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<File5> EndGetProductConfigFileList5(IAsyncResult asyncResult)
        {
            AsyncResult<GetProductConfigFileList5Callback> result = AsyncResultUtility.GetAsyncResult<GetProductConfigFileList5Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<Product> GetProductListCallback(string productType);
        /// <summary>
        /// Begins the get product list.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetProductList(string productType, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetProductListCallback>(GetProductList);
            result.BaseResult = result.Target.BeginInvoke(productType, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get product list.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Product> EndGetProductList(IAsyncResult asyncResult)
        {
            AsyncResult<GetProductListCallback> result = AsyncResultUtility.GetAsyncResult<GetProductListCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<Release> GetReleasesForProductCallback(long productId);
        /// <summary>
        /// Begins the get releases for product.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetReleasesForProduct(long productId, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetReleasesForProductCallback>(GetReleasesForProduct);
            result.BaseResult = result.Target.BeginInvoke(productId, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get releases for product.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Release> EndGetReleasesForProduct(IAsyncResult asyncResult)
        {
            AsyncResult<GetReleasesForProductCallback> result = AsyncResultUtility.GetAsyncResult<GetReleasesForProductCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReadOnlyCollection<Variant> GetReleaseVariantsCallback(long releaseId);
        /// <summary>
        /// Begins the get release variants.
        /// </summary>
        /// <param name="releaseId">The release id.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetReleaseVariants(long releaseId, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetReleaseVariantsCallback>(GetReleaseVariants);
            result.BaseResult = result.Target.BeginInvoke(releaseId, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get release variants.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReadOnlyCollection<Variant> EndGetReleaseVariants(IAsyncResult asyncResult)
        {
            AsyncResult<GetReleaseVariantsCallback> result = AsyncResultUtility.GetAsyncResult<GetReleaseVariantsCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate Variant GetVariantCallback(string productCode);
        /// <summary>
        /// Begins the get variant.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetVariant(string productCode, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetVariantCallback>(GetVariant);
            result.BaseResult = result.Target.BeginInvoke(productCode, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get variant.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public Variant EndGetVariant(IAsyncResult asyncResult)
        {
            AsyncResult<GetVariantCallback> result = AsyncResultUtility.GetAsyncResult<GetVariantCallback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate Variant GetVariant2Callback(string productCode, string productType);
        /// <summary>
        /// Begins the get variant2.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetVariant2(string productCode, string productType, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetVariant2Callback>(GetVariant2);
            result.BaseResult = result.Target.BeginInvoke(productCode, productType, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get variant2.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public Variant EndGetVariant2(IAsyncResult asyncResult)
        {
            AsyncResult<GetVariant2Callback> result = AsyncResultUtility.GetAsyncResult<GetVariant2Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate Variant GetVariant3Callback(string productCode, string productType, string swVersion);
        /// <summary>
        /// Begins the get variant3.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="swVersion">The sw version.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetVariant3(string productCode, string productType, string swVersion, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetVariant3Callback>(GetVariant3);
            result.BaseResult = result.Target.BeginInvoke(productCode, productType, swVersion, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get variant3.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public Variant EndGetVariant3(IAsyncResult asyncResult)
        {
            AsyncResult<GetVariant3Callback> result = AsyncResultUtility.GetAsyncResult<GetVariant3Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate Variant4 GetVariant4Callback(string productCode, string productType, string swVersion, string certificateInfo);
        /// <summary>
        /// Begins the get variant4.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="swVersion">The sw version.</param>
        /// <param name="certificateInfo">The certificate info.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetVariant4(string productCode, string productType, string swVersion, string certificateInfo, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetVariant4Callback>(GetVariant4);
            result.BaseResult = result.Target.BeginInvoke(productCode, productType, swVersion,certificateInfo, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get variant4.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public Variant4 EndGetVariant4(IAsyncResult asyncResult)
        {
            AsyncResult<GetVariant4Callback> result = AsyncResultUtility.GetAsyncResult<GetVariant4Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate Variant6 GetVariant5Callback(string productCode, string productType, string swVersion, string variantVersion, string certificateInfo);
        /// <summary>
        /// Begins the get variant5.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">Type of the product.</param>
        /// <param name="swVersion">The sw version.</param>
        /// <param name="variantVersion">The variant version.</param>
        /// <param name="certificateInfo">The certificate information.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginGetVariant5(string productCode, string productType, string swVersion, string variantVersion, string certificateInfo, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<GetVariant5Callback>(GetVariant5);
            result.BaseResult = result.Target.BeginInvoke(productCode, productType, swVersion,variantVersion, certificateInfo, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the get variant5.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public Variant6 EndGetVariant5(IAsyncResult asyncResult)
        {
            AsyncResult<GetVariant5Callback> result = AsyncResultUtility.GetAsyncResult<GetVariant5Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReportMessage3 ReportUpdateStatus3Callback(ReportUpdateStatus3Parameters args);
        /// <summary>
        /// Begins the report update status3.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginReportUpdateStatus3(ReportUpdateStatus3Parameters args, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<ReportUpdateStatus3Callback>(ReportUpdateStatus3);
            result.BaseResult = result.Target.BeginInvoke(args, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the report update status3.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReportMessage3 EndReportUpdateStatus3(IAsyncResult asyncResult)
        {
            AsyncResult<ReportUpdateStatus3Callback> result = AsyncResultUtility.GetAsyncResult<ReportUpdateStatus3Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        private delegate ReportMessage4 ReportUpdateStatus4Callback(ReportUpdateStatus4Parameters args);
        /// <summary>
        /// Begins the report update status4.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns></returns>
        public IAsyncResult BeginReportUpdateStatus4(ReportUpdateStatus4Parameters args, AsyncCallback callback, object state)
        {
            var result = new AsyncResult<ReportUpdateStatus4Callback>(ReportUpdateStatus4);
            result.BaseResult = result.Target.BeginInvoke(args, GetAsyncCallback(result, callback), state);
            return result;
        }

        /// <summary>
        /// Ends the report update status4.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        /// <returns></returns>
        public ReportMessage4 EndReportUpdateStatus4(IAsyncResult asyncResult)
        {
            AsyncResult<ReportUpdateStatus4Callback> result = AsyncResultUtility.GetAsyncResult<ReportUpdateStatus4Callback>(asyncResult);
            return result.Target.EndInvoke(result.BaseResult);
        }

        #endregion async implementation


        #region argumentChecks

        private static void VerifyAccessProperties(ServerAccessProperties serverAccessProperties)
        {
            if (serverAccessProperties == null)
            {
                throw new ArgumentException("serverAccessProperties is null.");
            }
            if (string.IsNullOrEmpty(serverAccessProperties.ApplicationVendor))
            {
                throw new ArgumentException("ApplicationVendor is null or empty.");
            }
            if (string.IsNullOrEmpty(serverAccessProperties.ApplicationName))
            {
                throw new ArgumentException("ApplicationName is null or empty.");
            }
            if (string.IsNullOrEmpty(serverAccessProperties.ApplicationVersion))
            {
                throw new ArgumentException("ApplicationVersion is null or empty.");
            }
            if (serverAccessProperties.ServerConfiguration == null)
            {
                throw new ArgumentException("ServerConfiguration is null.");
            }
            if (serverAccessProperties.ServerConfiguration.AuthenticationRequired)
            {
                if (serverAccessProperties.ServerConfiguration.AuthenticationMethod == AuthenticationMethod.None)
                {
                    throw new ArgumentException("Authentication method cannot be 'None' when authentication is required.");
                }
                if (string.IsNullOrEmpty(serverAccessProperties.UserName))
                {
                    throw new ArgumentException("UserName is null or empty.");
                }
                
            }
            else if(serverAccessProperties.ServerConfiguration.AuthenticationMethod != AuthenticationMethod.None)
            {
                throw new ArgumentException("Authentication method must be 'None' when authentication is disabled.");
            }

            
            if (string.IsNullOrEmpty(serverAccessProperties.ServerConfiguration.AuthenticationUrl))
            {
                throw new ArgumentException("AuthenticationUrl is null or empty.");
            }
            if (string.IsNullOrEmpty(serverAccessProperties.ServerConfiguration.RepositoryUrl))
            {
                throw new ArgumentException("RepositoryUrl is null or empty.");
            }
        }

        private void VerifyAccessProperties()
        {
            RepositoryClient.VerifyAccessProperties(AccessProperties);
        }

        #endregion argumentChecks
    }

}
