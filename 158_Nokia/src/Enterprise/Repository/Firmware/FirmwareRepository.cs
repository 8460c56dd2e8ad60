/*
 * The firmware repository: variant package information and downloads of variant packages (the
 * latest of a product code, or a given variant version) and of a product type's service files.
 * A variant package download first fetches the variant packing list (VPL) to mark the optional
 * files, reports the package information (which can cancel), then downloads the files, leaving
 * optional ones out unless asked for.
 */
namespace Nokia.Enterprise.Repository.Firmware
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using FiReRepository = Nokia.FiRe.Repository;

    /// <summary>
    /// Provides access to the firmware (variant package) repository.
    /// </summary>
    public sealed class FirmwareRepository : Repository
    {
        private const string OptionalFilesXPathProperty = "optionalFilesXPath";

        /// <summary>
        /// Occurs when the information of the variant package being downloaded has been received.
        /// </summary>
        public event EventHandler<VariantPackageInformationReceivedEventArgs> VariantPackageInformationReceived;

        /// <summary>
        /// Gets the information of the latest variant package of a product code.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="productType">The product type.</param>
        /// <returns>The variant package information.</returns>
        public VariantPackageInfo GetVariantPackageInfo(string productCode, string productType)
        {
            var variant = this.FindVariant(this.CreateClient(), productType, productCode, null, null, null);
            return new VariantPackageInfo(variant, this.OptionalFilesXPath);
        }

        /// <summary>
        /// Starts downloading the latest variant package of a product code.
        /// </summary>
        public IAsyncResult BeginDownloadLatestVariantPackage(string productType, string productCode, string swVersion, string certificateInfo,
            string downloadDirectory, bool includeOptionalFiles, AsyncCallback userCallback, object userStateObject)
        {
            var state = new DownloadLatestVariantPackageState(this, productType, productCode, swVersion, certificateInfo, downloadDirectory,
                includeOptionalFiles, userCallback, userStateObject);
            return this.Start(state, s => this.DownloadVariantPackage(state, null));
        }

        /// <summary>
        /// Waits for the download started by <see cref="BeginDownloadLatestVariantPackage"/> and throws its error.
        /// </summary>
        public void EndDownloadLatestVariantPackage(IAsyncResult asyncResult)
        {
            End<DownloadLatestVariantPackageState>(asyncResult);
        }

        /// <summary>
        /// Starts downloading a given variant version of a product code.
        /// </summary>
        public IAsyncResult BeginDownloadVariantVersionPackage(string productType, string productCode, string swVersion, string variantVersion,
            string certificateInfo, string downloadDirectory, bool includeOptionalFiles, AsyncCallback userCallback, object userStateObject)
        {
            var state = new DownloadLatestVariantPackageState(this, productType, productCode, swVersion, certificateInfo, downloadDirectory,
                includeOptionalFiles, userCallback, userStateObject);
            return this.Start(state, s => this.DownloadVariantPackage(state, variantVersion));
        }

        /// <summary>
        /// Waits for the download started by <see cref="BeginDownloadVariantVersionPackage"/> and throws its error.
        /// </summary>
        public void EndDownloadVariantVersionPackage(IAsyncResult asyncResult)
        {
            End<DownloadLatestVariantPackageState>(asyncResult);
        }

        /// <summary>
        /// Starts downloading the service files (type package) of a product type.
        /// </summary>
        /// <param name="productType">The product type.</param>
        /// <param name="downloadDirectory">The directory to download into.</param>
        /// <param name="overwrite">Whether files already in the directory are downloaded again.</param>
        /// <param name="fileTypeFilter">The type of the files to download.</param>
        /// <param name="userCallback">Called when the download is completed.</param>
        /// <param name="userStateObject">The caller's state.</param>
        public IAsyncResult BeginDownloadTypePackage(string productType, string downloadDirectory, bool overwrite, int fileTypeFilter,
            AsyncCallback userCallback, object userStateObject)
        {
            var state = new DownloadTypePackageState(this, productType, downloadDirectory, fileTypeFilter, userCallback, userStateObject);
            return this.Start(state, s => this.DownloadTypePackage(state, overwrite));
        }

        /// <summary>
        /// Waits for the download started by <see cref="BeginDownloadTypePackage"/> and throws its error.
        /// </summary>
        public void EndDownloadTypePackage(IAsyncResult asyncResult)
        {
            End<DownloadTypePackageState>(asyncResult);
        }

        /// <summary>
        /// Reports the status of a service action (update, refurbish, recovery ...) to the repository.
        /// </summary>
        /// <param name="reportStatusArgs">The report; a <see cref="ReportStatus4Parameters"/> carries the further fields.</param>
        /// <returns>The status the repository answers with.</returns>
        public int ReportStatus(ReportStatusArgs reportStatusArgs)
        {
            var state = new ReportStatusState(this, reportStatusArgs, null, null);
            var args = state.ReportStatusArgs;
            var args4 = args as ReportStatus4Parameters ?? new ReportStatus4Parameters();
            var parameters = new FiReRepository.ReportUpdateStatus4Parameters
            {
                OmsiModuleSessionId = args.OmsiModuleSessionId,
                UserSiteLanguageId = args.UserSiteLanguageID,
                TimeStamp = args.TimeStamp,
                IP = args.IP,
                ApplicationName = args.ApplicationName ?? this.AccessProperties.ApplicationName,
                ApplicationVersion = args.ApplicationVersion ?? this.AccessProperties.ApplicationVersion,
                ApplicationVendorName = args.ApplicationVendorName ?? this.AccessProperties.ApplicationVendor,
                ProductType = args.ProductType,
                ProductCode = args.ProductCode,
                BasicProductCode = args.BasicProductCode,
                HwId = args.HwId,
                Imei = args.Imei,
                Imsi = args.Imsi,
                ActionDescription = args.ActionDescription,
                FlashDevice = args.FlashDevice,
                Duration = args.Duration,
                DownloadDuration = args.DownloadDuration,
                UpdateDuration = args.UpdateDuration,
                FirmwareVersionOld = args.FirmwareVersionOld,
                FirmwareVersionNew = args.FirmwareVersionNew,
                FwGrading = args.FwGrading,
                RdInfo = args.RdInfo,
                CurrentMode = args.CurrentMode,
                TargetMode = args.TargetMode,
                LanguagePackageOld = args.LanguagePackageOld,
                LanguagePackageNew = args.LanguagePackageNew,
                Uri = args.Uri,
                UriDescription = args.UriDescription,
                ApiError = args.ApiError,
                ApiErrorText = args.ApiErrorText,
                DebugField = args.DebugField,
                Ext1 = args.Ext1,
                Ext2 = args.Ext2,
                Ext3 = args.Ext3,
                Ext4 = args4.Ext4,
                Ext5 = args4.Ext5,
                Ext6 = args4.Ext6,
                Ext7 = args4.Ext7,
                Ext8 = args4.Ext8,
                Ext9 = args4.Ext9,
                ServiceLayerInfo = args4.ServiceLayerInfo,
                SystemInfo = args4.SystemInfo,
                FlashDeviceInfo = args4.FlashDeviceInfo
            };
            state.Status = this.CreateClient().ReportUpdateStatus4(parameters).Status;
            return state.Status;
        }

        private string OptionalFilesXPath
        {
            get
            {
                var properties = this.AccessProperties.ServerConfiguration.Properties;
                return properties != null ? properties[OptionalFilesXPathProperty] : null;
            }
        }

        private Variant6 FindVariant(FiReRepository.RepositoryClient client, string productType, string productCode, string swVersion,
            string variantVersion, string certificateInfo)
        {
            ICollection<FiReRepository.Variant6> variants;
            try
            {
                variants = client.GetListOfAllLatestVariants2(productType, productCode, FiReRepository.SwVersionInclusion.AllSwVersions,
                    certificateInfo ?? string.Empty, FiReRepository.FileListInclusion.AllFiles);
            }
            catch (Nokia.FiRe.Repository.Exceptions.VariantPackageNotFoundException ex)
            {
                throw new VariantPackageNotFoundException(ex.Message, ex);
            }

            var variant = variants.FirstOrDefault(v =>
                v.ProductCode == productCode &&
                (string.IsNullOrEmpty(swVersion) || (v.VariantPackageVersion != null && v.VariantPackageVersion.SoftwareVersion == swVersion)) &&
                (string.IsNullOrEmpty(variantVersion) || (v.VariantPackageVersion != null && v.VariantPackageVersion.VariantVersion == variantVersion)));
            if (variant == null)
            {
                throw new VariantPackageNotFoundException(string.Format("No variant package of {0} {1} {2} {3} was found.", productType, productCode, swVersion, variantVersion));
            }

            return ToServiceVariant(variant);
        }

        private static Variant6 ToServiceVariant(FiReRepository.Variant6 variant)
        {
            return new Variant6
            {
                variantID = variant.VariantId,
                name = variant.Name,
                productCode = variant.ProductCode,
                mandatoryFilesSize = variant.MandatoryFilesSize,
                optionalFilesSize = variant.OptionalFilesSize,
                files = variant.Files.Select(f => new File4
                {
                    fileName = f.FileName,
                    relativePath = f.RelativePath,
                    fileSize = f.FileSize,
                    downloadURL = f.DownloadUrl,
                    checksum = f.Checksum,
                    checksumType = f.ChecksumType
                }).ToArray(),
                variantPkgVersion = variant.VariantPackageVersion == null ? null : new Nokia.Enterprise.Repository.VariantPackageVersion
                {
                    swVersion = variant.VariantPackageVersion.SoftwareVersion,
                    certificateID = variant.VariantPackageVersion.CertificateId,
                    variantVersion = variant.VariantPackageVersion.VariantVersion
                }
            };
        }

        private void DownloadVariantPackage(DownloadLatestVariantPackageState state, string variantVersion)
        {
            var variant = this.FindVariant(this.CreateClient(), state.ProductType, state.ProductCode, state.SoftwareVersion, variantVersion, state.CertificateInfo);
            Directory.CreateDirectory(state.DownloadDirectory);

            // The packing list first: it tells which files are optional.
            var info = new VariantPackageInfo(variant, this.OptionalFilesXPath);
            var vpl = info.Files.FirstOrDefault(f => f.Name.EndsWith(".vpl", StringComparison.OrdinalIgnoreCase));
            string vplContent = null;
            if (vpl != null)
            {
                var vplFiles = this.DownloadFiles(new[] { vpl }, state.DownloadDirectory, state);
                if (vplFiles.Count == 0)
                {
                    return;
                }

                state.VplLocalFileName = vplFiles[0];
                vplContent = System.IO.File.ReadAllText(state.VplLocalFileName);
                info = new VariantPackageInfo(variant, vplContent, this.OptionalFilesXPath);
            }

            var received = new VariantPackageInformationReceivedEventArgs(info, state.AsyncState);
            this.Raise(this.VariantPackageInformationReceived, received);
            if (received.Cancel)
            {
                state.Cancelled = true;
                return;
            }

            var files = info.Files.Where(f => f != vpl && (state.IncludeOptionalFiles || f.Optional != OptionalStatus.Optional)).ToList();
            this.DownloadFiles(files, state.DownloadDirectory, state);
        }

        private void DownloadTypePackage(DownloadTypePackageState state, bool overwrite)
        {
            var files = this.CreateClient().GetProductConfigFileList5(state.TypeDesignator, state.FileTypeFilter);
            Directory.CreateDirectory(state.DownloadDirectory);
            var repositoryFiles = files.Select(f => new RepositoryFile(new File5
            {
                fileName = f.FileName,
                relativePath = f.RelativePath,
                fileSize = f.FileSize,
                downloadURL = f.DownloadUrl,
                checksum = f.Checksum,
                checksumType = f.ChecksumType,
                fileType = f.FileType
            }));
            if (!overwrite)
            {
                repositoryFiles = repositoryFiles.Where(f =>
                    !System.IO.File.Exists(Path.Combine(Path.Combine(state.DownloadDirectory, f.RelativePath ?? string.Empty), f.Name))).ToList();
            }

            this.DownloadFiles(repositoryFiles, state.DownloadDirectory, state);
        }
    }
}
