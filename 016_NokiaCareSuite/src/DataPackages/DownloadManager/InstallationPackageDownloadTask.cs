/*
 * Describes the download of one installation package, identified by a numeric package id, as a
 * snapshot of its progress whose properties are only assigned in constructors. The public
 * constructor creates the not-started snapshot. The two internal constructors derive a later
 * snapshot from an earlier one: they keep its id, package id and directory and replace state, byte
 * counts, percentage, message and error. All of them lead into the private constructor, which
 * validates and assigns every property. The internal constructors differ only in whether the
 * repository object is carried over from the earlier snapshot or replaced.
 */
namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;
    using Nokia.CareSuite.DataPackages.DownloadManager.Properties;
    using Nokia.Enterprise.Repository.InstallationPackets;

    /// <summary>
    /// Provides data for installation package download events.
    /// </summary>
    /// <remarks>
    /// See members documentation for details.
    /// </remarks>
    public sealed class InstallationPackageDownloadTask : DownloadTask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationPackageDownloadTask"/> class.
        /// </summary>
        /// <param name="packageId">The identifier of the installation package to download.</param>
        /// <param name="downloadDirectory">A location in a file system where downloaded files will be stored.</param>
        public InstallationPackageDownloadTask(long packageId, string downloadDirectory)
            : this(
                string.Concat(DownloadTaskType.InstallationPackage.ToString(), packageId), 
                packageId, 
                downloadDirectory,
                DownloadTaskState.NotStarted,
                0, 
                0,
                0,
                string.Empty,
                default(Exception),
                default(InstallationPacketRepository))
        {
        }

        /// <summary>
        /// Keeps the repository held by other, so a snapshot built after a repository was attached
        /// still has it. other must be non-null, because its members are read before the private
        /// constructor's checks run.
        /// </summary>
        internal InstallationPackageDownloadTask(
            InstallationPackageDownloadTask other,
            DownloadTaskState state,
            long bytesReceived,
            long totalBytesToReceive,
            int progressPercentage,
            string progressMessage,
            Exception error
            )
            : this(
                other.Id,
                other.PackageId,
                other.DownloadDirectory,
                state,
                bytesReceived,
                totalBytesToReceive,
                progressPercentage,
                progressMessage,
                error,
                other.InstallationPacketRepository)
        {
        }

        /// <summary>
        /// Works like the previous constructor, but attaches the given repository, which may be
        /// null, instead of the one held by other.
        /// </summary>
        internal InstallationPackageDownloadTask(
            InstallationPackageDownloadTask other,
            DownloadTaskState state,
            long bytesReceived,
            long totalBytesToReceive,
            int progressPercentage,
            string progressMessage,
            Exception error,
            InstallationPacketRepository installationPacketRepository
            )
            : this(
                other.Id,
                other.PackageId,
                other.DownloadDirectory,
                state,
                bytesReceived,
                totalBytesToReceive,
                progressPercentage,
                progressMessage,
                error,
                installationPacketRepository)
        {
        }

        private InstallationPackageDownloadTask(
            object taskId,
            long packageId,
            string downloadDirectory,
            DownloadTaskState state,
            long bytesReceived,
            long totalBytesToReceive,
            int progressPercentage,
            string progressMessage,
            Exception error,
            InstallationPacketRepository installationPacketRepository
            )
        {
            // Both checks run before any property is assigned, so a failed construction never
            // yields a partly filled instance.
            if (taskId == null) 
            {
                throw new ArgumentNullException("taskId", Resources.ArgumentNullException_TaskIdIsNull);
            }

            // An empty directory string is rejected as well as null, and the exception message is
            // read from the localized resources.
            if (string.IsNullOrEmpty(downloadDirectory))
            {
                throw new ArgumentException(Resources.ArgumentException_EmptyDownloadDirectory, "downloadDirectory");
            }

            // Type is fixed here rather than passed in, so every instance reports
            // InstallationPackage whichever constructor was used.
            this.Type = DownloadTaskType.InstallationPackage;
            // For tasks created through the public constructor, the id is the enum name followed
            // by the package id. For example, package 42 gives "InstallationPackage42", so two
            // tasks for the same package share an id.
            this.Id = taskId;
            this.PackageId = packageId;
            this.DownloadDirectory = downloadDirectory;
            this.State = state;
            this.BytesReceived = bytesReceived;
            this.TotalBytesToReceive = totalBytesToReceive;
            this.ProgressPercentage = progressPercentage;
            // The message is stored as given; the public constructor starts it as an empty string.
            this.Message = progressMessage;
            this.Error = error;
            // This is null for a task from the public constructor. It changes only through the
            // constructor that takes a repository; the other internal constructor passes the
            // earlier value along.
            this.InstallationPacketRepository = installationPacketRepository;
        }

        /// <summary>
        /// A value indicating the identifier of the installation package being downloaded.
        /// </summary>
        public long PackageId { get; private set; }

        /// <summary>
        /// Gets the FiRe repository-specific download task object used internally.
        /// </summary>
        /// <value>
        /// A <see cref="InstallationPacketRepository"/> object.
        /// </value>
        internal InstallationPacketRepository InstallationPacketRepository { get; private set; }
    }
}
