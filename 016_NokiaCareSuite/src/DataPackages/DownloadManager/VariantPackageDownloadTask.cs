using System;
using System.Security.Permissions;

using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
using Nokia.Enterprise.Repository.Firmware;

namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    /// <summary>
    /// Describes a task to for downloading data packages.
    /// </summary>
    public sealed class VariantPackageDownloadTask : DownloadTask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VariantPackageDownloadTask"/> class.
        /// </summary>
        /// <param name="productType">The type of the product. Cannot be <see langword="null" />.</param>
        /// <param name="productCode">The code name of the product. Cannot be <see langword="null" />.</param>
        /// <param name="softwareVersion">The version of the software downloaded for the product. Cannot be <see langword="null" />.</param>
        /// <param name="downloadFirmwareFiles"><see langword="true"/> if files belonging to the firmware package descended from the specified softwareVersion should be downloaded; otherwise <see langword="false"/>.</param>
        /// <param name="downloadContentFiles"><see langword="true"/> if content files descended from the specified softwareVersion should be downloaded; otherwise <see langword="false"/>.</param>
        /// <param name="downloadDirectory">The directory to download variant package into. Cannot be <see langword="null" />.</param>
        /// <exception cref="ArgumentException">If <paramref name="productType"/> is <see langword="null" />.
        /// -or- If <paramref name="productCode"/> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentNullException">If <paramref name="downloadDirectory"/> is <see langword="null" />.</exception>
        public VariantPackageDownloadTask(string productType, string productCode, string softwareVersion, bool downloadFirmwareFiles, bool downloadContentFiles, string downloadDirectory)
            : this(productType + productCode + softwareVersion + downloadFirmwareFiles + downloadContentFiles, productType, productCode, softwareVersion, string.Empty, downloadFirmwareFiles, downloadContentFiles, downloadDirectory, DownloadTaskState.NotStarted, 0, 0, 0, string.Empty, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VariantPackageDownloadTask"/> class.
        /// </summary>
        /// <param name="productType">The type of the product. Cannot be <see langword="null" />.</param>
        /// <param name="productCode">The code name of the product. Cannot be <see langword="null" />.</param>
        /// <param name="softwareVersion">The version of the software downloaded for the product. Cannot be <see langword="null" />.</param>
        /// <param name="variantVersion">The version number of the variant package software. Cannot be <see langword="null" />.</param>
        /// <param name="downloadFirmwareFiles"><see langword="true"/> if files belonging to the firmware package descended from the specified variantVersion should be downloaded; otherwise <see langword="false"/>.</param>
        /// <param name="downloadContentFiles"><see langword="true"/> if content files descended from the specified variantVersion should be downloaded; otherwise <see langword="false"/>.</param>
        /// <param name="downloadDirectory">The directory to download variant package into. Cannot be <see langword="null" />.</param>
        /// <exception cref="ArgumentException">If <paramref name="productType"/> is <see langword="null" />.
        /// -or- If <paramref name="productCode"/> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentNullException">If <paramref name="downloadDirectory"/> is <see langword="null" />.</exception>
        public VariantPackageDownloadTask(string productType, string productCode, string softwareVersion, string variantVersion, bool downloadFirmwareFiles, bool downloadContentFiles, string downloadDirectory)
            : this(productType + productCode + softwareVersion + variantVersion + downloadFirmwareFiles + downloadContentFiles, productType, productCode, softwareVersion, variantVersion, downloadFirmwareFiles, downloadContentFiles, downloadDirectory, DownloadTaskState.NotStarted, 0, 0, 0, string.Empty, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VariantPackageDownloadTask"/> class with initialization data from an existing
        /// <see cref="VariantPackageDownloadTask"/> and allows overriding how it is initialized.
        /// Mainly used for the purpose of internal clone operations.
        /// </summary>
        /// <param name="other">The existing object to copy from. Cannot be <see langword="null" />.</param>
        /// <param name="state">Download task state to assign the new task.</param>
        /// <param name="bytesReceived">The value of the BytesReceived property.</param>
        /// <param name="totalBytesToReceive">The value of the TotalBytesToReceive property.</param>
        /// <param name="progressPercentage">The value of the ProgressPercentage property.</param>
        /// <param name="progressMessage">The value of the ProgressMessage property.</param>
        /// <param name="error">The error details if the task finished with FaultedWithError state.</param>
        /// <param name="firmwareRepository">The current server FirmwareRepository.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="other"/> is <see langword="null" />.</exception>
        internal VariantPackageDownloadTask(VariantPackageDownloadTask other, DownloadTaskState state, long bytesReceived, long totalBytesToReceive, int progressPercentage, string progressMessage, Exception error, FirmwareRepository firmwareRepository)
            : this(other.Id, other.ProductType, other.ProductCode, other.SoftwareVersion, other.VariantVersion, other.DownloadFirmwareFiles, other.DownloadContentFiles, other.DownloadDirectory, state, bytesReceived, totalBytesToReceive, progressPercentage, progressMessage, error, firmwareRepository)
        {
        }

        internal VariantPackageDownloadTask(VariantPackageDownloadTask other, DownloadTaskState state, long bytesReceived, long totalBytesToReceive, int progressPercentage, string progressMessage, Exception error)
            : this(other.Id, other.ProductType, other.ProductCode, other.SoftwareVersion, other.VariantVersion, other.DownloadFirmwareFiles, other.DownloadContentFiles, other.DownloadDirectory, state, bytesReceived, totalBytesToReceive, progressPercentage, progressMessage, error, other.FirmwareRepository)
        {
        }

        internal VariantPackageDownloadTask(VariantPackageDownloadTask other, string softwareVersion, string variantVersion, DownloadTaskState state, long bytesReceived, long totalBytesToReceive, int progressPercentage, string progressMessage, Exception error)
            : this(other.Id, other.ProductType, other.ProductCode, softwareVersion, variantVersion, other.DownloadFirmwareFiles, other.DownloadContentFiles, other.DownloadDirectory, state, bytesReceived, totalBytesToReceive, progressPercentage, progressMessage, error, other.FirmwareRepository)
        {
        }

        private VariantPackageDownloadTask(object taskId, string productType, string productCode, string softwareVersion, string variantVersion, bool downloadFirmwareFiles, bool downloadContentFiles, string downloadDirectory, DownloadTaskState state, long bytesReceived, long totalBytesToReceive, int progressPercentage, string progressMessage, Exception error, FirmwareRepository firmwareRepository)
        {
            if (string.IsNullOrEmpty(productType))
            {
                throw new ArgumentException(Resources.ArgumentException_EmptyProductType, "productType");
            }

            if (string.IsNullOrEmpty(productCode))
            {
                throw new ArgumentException(Resources.ArgumentException_EmptyProductCode, "productCode");
            }

            if (downloadDirectory == null)
            {
                throw new ArgumentNullException("downloadDirectory");
            }

            Type = DownloadTaskType.VariantPackage;

            Id = taskId;
            ProductType = productType;
            ProductCode = productCode;
            SoftwareVersion = softwareVersion;
            VariantVersion = variantVersion;
            DownloadFirmwareFiles = downloadFirmwareFiles;
            DownloadContentFiles = downloadContentFiles;
            DownloadDirectory = downloadDirectory;

            State = state;
            BytesReceived = bytesReceived;
            TotalBytesToReceive = totalBytesToReceive;
            ProgressPercentage = progressPercentage;
            Message = progressMessage;
            Error = error;
            FirmwareRepository = firmwareRepository;
        }

        /// <summary>
        /// Gets the type of the product the software will be downloaded for.
        /// </summary>
        public string ProductType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the code name of the product the software will be downloaded for.
        /// </summary>
        public string ProductCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the version of the device software to download.
        /// </summary>
        public string SoftwareVersion
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the version number the variant package software to be downloaded.
        /// </summary>
        public string VariantVersion
        {
            get;
            private set;
        }
        
        /// <summary>
        /// <see langword="true"/> if files belonging to the firmware package descended from the specified softwareVersion should be downloaded; otherwise <see langword="false"/>.
        /// </summary>
        public bool DownloadFirmwareFiles
        {
            get;
            private set;
        }

        /// <summary>
        /// <see langword="true"/> if content files descended from the specified softwareVersion should be downloaded; otherwise <see langword="false"/>.
        /// </summary>
        public bool DownloadContentFiles
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the <see cref="FirmwareRepository"/> that was used when the variant package was downloaded.
        /// Can be <see langword="null"/> if the <see cref="DownloadTask"/> have not been completed successfully.
        /// </summary>
        internal FirmwareRepository FirmwareRepository
        {
            get;
            private set;
        }
    }
}
