/*
 * Describes the download of the service files for one product type as a snapshot of progress whose
 * properties are set only in constructors. The public constructor creates the not-started
 * snapshot. The internal constructors derive later snapshots that keep the id, product type and
 * directory of the earlier one while replacing the progress values, and one of them also swaps in
 * a new firmware repository. Every path ends in the private constructor, which validates and
 * assigns all properties.
 */
namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;
    using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
    using Nokia.Enterprise.Repository.Firmware;

    /// <summary>
    /// Provides data for service file download events.
    /// </summary>
    /// <remarks>
    /// See members documentation for details.
    /// </remarks>
    public sealed class ServiceFilePackageDownloadTask : DownloadTask
    {
        /// <summary>
        /// The product type string serves as both the task id and ProductType, so two tasks created
        /// for the same product type carry equal ids.
        /// </summary>
        public ServiceFilePackageDownloadTask(string productType, string downloadDirectory) :
            this(
                productType,
                productType,
                downloadDirectory,
                DownloadTaskState.NotStarted,
                0,
                0,
                0, 
                string.Empty,
                default(Exception),
                default(FirmwareRepository))
        {
        }

        /// <summary>
        /// Carries over the firmware repository from other. other must be non-null, since its
        /// members are read before validation.
        /// </summary>
        internal ServiceFilePackageDownloadTask(ServiceFilePackageDownloadTask other, DownloadTaskState state, long bytesReceived, long totalBytesToReceive, int progressPercentage, string progressMessage, Exception error) : 
            this(
                other.Id, 
                other.ProductType, 
                other.DownloadDirectory, 
                state, 
                bytesReceived, 
                totalBytesToReceive, 
                progressPercentage, 
                progressMessage, 
                error, 
                other.FirmwareRepository)
        {
 	    }

        /// <summary>
        /// Replaces the firmware repository with the one given, which may be null.
        /// </summary>
        internal ServiceFilePackageDownloadTask(
            ServiceFilePackageDownloadTask other, 
            DownloadTaskState state, 
            long bytesReceived, 
            long totalBytesToReceive, 
            int progressPercentage, 
            string progressMessage, 
            Exception error,
            FirmwareRepository firmwareRepository) :
            this(
                other.Id,
                other.ProductType,
                other.DownloadDirectory,
                state,
                bytesReceived,
                totalBytesToReceive,
                progressPercentage,
                progressMessage,
                error,
                firmwareRepository)
        {
        }

        private ServiceFilePackageDownloadTask(
            object taskId,
            string productType,
            string downloadDirectory,
            DownloadTaskState state,
            long bytesReceived,
            long totalBytesToReceive,
            int progressPercentage,
            string progressMessage,
            Exception error,
            FirmwareRepository firmwareRepository)
        {
            // A null or empty product type, including one passed to the public constructor, fails
            // here with an ArgumentException; taskId itself is not checked.
            if (string.IsNullOrEmpty(productType))
            {
                throw new ArgumentException(Resources.ArgumentException_EmptyProductType, "productType");
            }

            // Only null is rejected for the directory; an empty string is accepted.
            if (downloadDirectory == null)
            {
                throw new ArgumentNullException("downloadDirectory");  
            }

            // The type is fixed to ServiceFilePackage for every instance.
            this.Type = DownloadTaskType.ServiceFilePackage;
            this.Id = taskId;
            this.ProductType = productType;
            this.DownloadDirectory = downloadDirectory;
            this.State = state;
            this.BytesReceived = bytesReceived;
            this.TotalBytesToReceive = totalBytesToReceive;
            this.ProgressPercentage = progressPercentage;
            this.Message = progressMessage;
            this.Error = error;
            // This is null for a not-started task created through the public constructor.
            this.FirmwareRepository = firmwareRepository;
        }

        /// <summary>
        /// A value indicating that type of the product for which service files are being downloaded.
        /// </summary>
        public string ProductType { get; private set; }

        /// <summary>
        /// Gets the FiRe repository-specific download task object used internally.
        /// </summary>
        /// <value>
        /// A <see cref="FirmwareRepository"/> object.
        /// </value>
        internal FirmwareRepository FirmwareRepository { get; private set; }
    }
}
