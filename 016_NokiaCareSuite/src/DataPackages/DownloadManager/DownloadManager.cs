/*
 * Runs data-package downloads and reports them through started, progress, per-file and completed
 * events. StartDownload dispatches on the task type to one of two paths. Three types use a
 * repository's Begin/End calls with callbacks; the rest use a download client's Task, a
 * cancellation token and a nested progress object that turns per-file reports into task-level
 * snapshots. Both paths register the task Id in activeTasks under syncRoot, and the repository
 * path also records its repository and IAsyncResult in activeRepositories. Cancellation and
 * completion remove these entries, and a late callback that finds them gone returns without
 * reporting anything.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages.DownloadManager.Internal;
using Nokia.CareSuite.DataPackages.DownloadManager.Tasks;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.Integration.Enterprise;
using Nokia.Enterprise.Repository;
using Nokia.Enterprise.Repository.Firmware;
using Nokia.Enterprise.Repository.InstallationPackets;
using Nokia.FiRe.Download;
using Nokia.FiRe.Repository;
using Resources = Nokia.CareSuite.DataPackages.DownloadManager.Properties.Resources;

namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    /// <summary>
    /// The download manager class is a Castor component that can be run to allow applications to download data packages.
    /// </summary>
    [Export(typeof(IDownloadManager))]
    [Obsolete("Use Nokia.CareSuite.Downloads.DownloadManager instead.")]
    public sealed class DownloadManager : IDownloadManager
    {
        /// <summary>
        /// Size threshold in bytes used by FileToSkip. A file strictly larger than 100000 counts as
        /// a firmware file, so one of exactly 100000 bytes does not. The test is independent of the
        /// optional flag, so a large optional file counts as both firmware and content.
        /// </summary>
        private const long SmallFileSizeLimit = 100000;

        /// <summary>
        /// Guards both dictionaries: every read or write of activeTasks or activeRepositories in
        /// this class happens inside it. Repository-path events and the cancellation event are
        /// raised only after it is released, so those subscribers run without holding it.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Serializes event raising on the download-client path: DownloadStarted, each report from
        /// the nested progress classes and DownloadCompleted are all raised while holding it. A
        /// progress report from another thread therefore waits until DownloadStarted has been
        /// raised. Because the lock is reentrant, a report made on the starting thread itself does
        /// not block and can come first.
        /// </summary>
        private readonly object syncEvent = new object();

        /// <summary>
        /// Builds a new firmware or installation-packet repository for each repository-path
        /// download; that repository then serves as the download's key in activeRepositories.
        /// </summary>
        private readonly RepositoryFactory repositoryFactory;
        /// <summary>
        /// Creates a new download client for each client-path download: Variant, Variant4 to
        /// Variant6, the three batch types and both install-packet types.
        /// </summary>
        private readonly DownloadClientFactory downloadClientFactory;

        /// <summary>
        /// Maps a task Id to the task the manager holds for it. An Id present here means the
        /// download is running: each start method returns early for a known Id, and removing the Id
        /// is how cancellation and completion tell late callbacks to do nothing. Repository-path
        /// handlers replace the value with newer snapshots, while client-path entries keep the task
        /// object that was passed to StartDownload.
        /// </summary>
        private readonly Dictionary<object, DownloadTask> activeTasks = new Dictionary<object, DownloadTask>();

        /// <summary>
        /// Maps each repository started on the repository path to the IAsyncResult returned by its
        /// Begin call. CancelDownload needs that result for CancelAsync, and the repository
        /// handlers test membership to tell a live download from a cancelled or finished one.
        /// </summary>
        private readonly Dictionary<Repository, IAsyncResult> activeRepositories = new Dictionary<Repository, IAsyncResult>();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadManager"/> class.
        /// </summary>
        [ImportingConstructor]
        public DownloadManager(IFiReManager fiReManager, IApplicationInfo applicationInfo) :
            this(new RepositoryFactory(fiReManager, new EnterpriseConverter(applicationInfo)), new DownloadClientFactory(fiReManager))
        {
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Takes the factories directly. The public constructor builds both from the injected
        /// IFiReManager and wraps the application info in an EnterpriseConverter for the repository
        /// factory. Nothing is created or started until StartDownload.
        /// </summary>
        internal DownloadManager(RepositoryFactory repositoryFactory, DownloadClientFactory downloadClientFactory)
        {
            this.repositoryFactory = repositoryFactory;
            this.downloadClientFactory = downloadClientFactory;
        }

        #endregion

        #region Public IDownloadManager Properties

        /// <summary>
        /// Downloads the list currently being processed by download manager.
        /// </summary>
        public ReadOnlyCollection<DownloadTask> Tasks
        {
            // Returns a snapshot. The values are copied into a new array inside syncRoot, so later
            // starts, completions or cancellations do not change a collection a caller already
            // holds. Order follows dictionary enumeration, which is not guaranteed to match start
            // order. For repository-path tasks the entries are the latest progress snapshots; for
            // client-path tasks they are the objects passed to StartDownload.
            get
            {
                lock (this.syncRoot)
                {
                    return Array.AsReadOnly(this.activeTasks.Values.ToArray());
                }
            }
        }

        #endregion

        #region Public IDownloadManager Events

        /// <summary>
        /// Occurs when a download has started.
        /// </summary>
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadStarted;

        /// <summary>
        /// Occurs when a file download has started.
        /// </summary>
        public event EventHandler<TaskFileDownloadEventArgs<FileDownloadStartedEventArgs>> FileDownloadStarted;

        /// <summary>
        /// Occurs when the download progress for an download has changed.
        /// </summary>
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Occurs when an download has finished. this can event can happen independent 
        /// of whether the process was a success, was canceled, timed out, or whatever.
        /// </summary>
        public event EventHandler<DownloadTaskChangedEventArgs> DownloadCompleted;

        /// <summary>
        /// Occurs when a file download has completed.
        /// </summary>
        public event EventHandler<TaskFileDownloadEventArgs<FileDownloadCompletedEventArgs>> FileDownloadCompleted;

        #endregion

        #region Public IDownloadManager Methods

        /// <summary>
        /// Starts the specified download task.
        /// </summary>
        public void StartDownload(DownloadTask task)
        {
            // Dispatches on Type, then casts with as. If Type does not match the task's runtime
            // class, the cast yields null and the chosen method fails on its first use of the
            // task. A null task throws here when Type is read. Starting an Id that is already
            // running is ignored by each target method, and no event is raised.
            switch (task.Type)
            {
                // The first three types run through repository Begin/End calls and callbacks. The
                // types from Variant onward run through the download client, with a
                // CancellationTokenSource carried in the task.
                case DownloadTaskType.VariantPackage:
                    this.StartDownloadVariantPackage(task as VariantPackageDownloadTask);
                    break;

                case DownloadTaskType.ServiceFilePackage:
                    this.StartDownloadServiceFilePackage(task as ServiceFilePackageDownloadTask);
                    break;

                case DownloadTaskType.InstallationPackage:
                    this.StartDownloadInstallationPackage(task as InstallationPackageDownloadTask);
                    break;

                case DownloadTaskType.Variant:
                    this.StartDownloadVariant(task as VariantDownloadTask);
                    break;

                case DownloadTaskType.Variant4:
                    this.StartDownloadVariant4(task as Variant4DownloadTask);
                    break;

                case DownloadTaskType.Variant5:
                    this.StartDownloadVariant5(task as Variant5DownloadTask);
                    break;

                case DownloadTaskType.Variant6:
                    this.StartDownloadVariant6(task as Variant6DownloadTask);
                    break;

                case DownloadTaskType.FileBatch:
                    this.StartDownloadFileBatch(task as FileBatchDownloadTask);
                    break;

                case DownloadTaskType.File4Batch:
                    this.StartDownloadFile4Batch(task as File4BatchDownloadTask);
                    break;

                case DownloadTaskType.File5Batch:
                    this.StartDownloadFile5Batch(task as File5BatchDownloadTask);
                    break;

                case DownloadTaskType.InstallPacket:
                    this.StartDownloadInstallPacket(task as InstallPacketDownloadTask);
                    break;

                case DownloadTaskType.InstallPacket4:
                    this.StartDownloadInstallPacket4(task as InstallPacket4DownloadTask);
                    break;

                // Any other type throws before anything is registered or raised.
                default:
                    throw new InvalidOperationException("Provided download task type is not supported.");
            }
        }

        /// <summary>
        /// Cancels the specified download task.
        /// </summary>
        public void CancelDownload(DownloadTask task)
        {
            // Built inside the lock but raised after it, so DownloadCompleted subscribers run
            // without holding syncRoot.
            DownloadTask cancelledTask = null;

            lock (this.syncRoot)
            {
                // An Id that was never started, has already finished or was already cancelled
                // returns without an event. Cancelling twice therefore raises DownloadCompleted
                // from here at most once.
                if (!this.activeTasks.ContainsKey(task.Id))
                {
                    return;
                }

                Repository repository = null;
                // The stored entry, not the caller's object, supplies the state copied into the
                // cancelled snapshot, so repository-path cancellations keep the last recorded byte
                // counts. The switch picks its case by the caller's Type but casts the stored
                // entry. Both share the Id, so they are expected to be the same type.
                DownloadTask readTask = this.activeTasks[task.Id];

                switch (task.Type)
                {
                    case DownloadTaskType.VariantPackage:
                        // Detaches the information and file-start handlers this manager attached
                        // for variant packages. The progress handler, which all repository types
                        // share, is detached after the switch.
                        repository = ((VariantPackageDownloadTask)readTask).FirmwareRepository;
                        ((FirmwareRepository)repository).VariantPackageInformationReceived -= this.HandleFirmwareRepositoryVariantPackageInformationReceived;
                        repository.FileDownloadStarted -= this.HandleFirmwareRepositoryFileDownloadStarted;

                        // The cancelled snapshot keeps bytes received, total and error from the
                        // stored entry, and sets state Canceled with percentage 100.
                        cancelledTask = new VariantPackageDownloadTask(
                            (VariantPackageDownloadTask)readTask,
                            DownloadTaskState.Canceled,
                            readTask.BytesReceived,
                            readTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            readTask.Error);

                        break;

                    case DownloadTaskType.ServiceFilePackage:
                        // Service file packages only attached the progress handler, so nothing
                        // else is detached in this case.
                        repository = ((ServiceFilePackageDownloadTask)readTask).FirmwareRepository;

                        cancelledTask = new ServiceFilePackageDownloadTask(
                            (ServiceFilePackageDownloadTask)readTask,
                            DownloadTaskState.Canceled,
                            readTask.BytesReceived,
                            readTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadServiceFilePackageCanceled,
                            readTask.Error);

                        break;

                    case DownloadTaskType.InstallationPackage:
                        // Handled like the service file case, but with the installation-packet
                        // repository held by the task.
                        repository = ((InstallationPackageDownloadTask)readTask).InstallationPacketRepository;

                        cancelledTask = new InstallationPackageDownloadTask(
                            (InstallationPackageDownloadTask)readTask,
                            DownloadTaskState.Canceled,
                            readTask.BytesReceived,
                            readTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadInstallationPackageCanceled,
                            readTask.Error);

                        break;

                    case DownloadTaskType.Variant:
                        // Client-path cancellation. Cancelling the source signals the token that
                        // StartDownloadVariant passed to the download client. Once the Id is
                        // removed after this switch, the download's continuation finds it gone and
                        // returns, so the Canceled snapshot built here is the completion that gets
                        // reported.
                        var variantTask = (VariantDownloadTask)readTask;

                        variantTask.CancellationTokenSouce.Cancel();

                        // Rebuilt field by field from the stored entry with state Canceled and
                        // percentage 100. It reuses the same CancellationTokenSource, so the
                        // snapshot stays linked to the cancelled token.
                        cancelledTask = new VariantDownloadTask(
                            variantTask.Id,
                            variantTask.Variant,
                            variantTask.DownloadDirectory,
                            variantTask.UserState,
                            DownloadTaskState.Canceled,
                            variantTask.BytesReceived,
                            variantTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            variantTask.Error,
                            variantTask.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.Variant4:
                        // Variant4 follows the Variant case: cancel the token, then copy the
                        // stored entry as Canceled.
                        var variant4Task = (Variant4DownloadTask)readTask;

                        variant4Task.CancellationTokenSouce.Cancel();

                        cancelledTask = new Variant4DownloadTask(
                            variant4Task.Id,
                            variant4Task.Variant4,
                            variant4Task.DownloadDirectory,
                            variant4Task.UserState,
                            DownloadTaskState.Canceled,
                            variant4Task.BytesReceived,
                            variant4Task.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            variant4Task.Error,
                            variant4Task.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.Variant5:
                        // Variant5 follows the Variant case with its own task type.
                        var variant5Task = (Variant5DownloadTask)readTask;

                        variant5Task.CancellationTokenSouce.Cancel();

                        cancelledTask = new Variant5DownloadTask(
                            variant5Task.Id,
                            variant5Task.Variant5,
                            variant5Task.DownloadDirectory,
                            variant5Task.UserState,
                            DownloadTaskState.Canceled,
                            variant5Task.BytesReceived,
                            variant5Task.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            variant5Task.Error,
                            variant5Task.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.Variant6:
                        // Variant6 follows the Variant case with its own task type.
                        var variant6Task = (Variant6DownloadTask)readTask;

                        variant6Task.CancellationTokenSouce.Cancel();

                        cancelledTask = new Variant6DownloadTask(
                            variant6Task.Id,
                            variant6Task.Variant6,
                            variant6Task.DownloadDirectory,
                            variant6Task.UserState,
                            DownloadTaskState.Canceled,
                            variant6Task.BytesReceived,
                            variant6Task.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            variant6Task.Error,
                            variant6Task.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.FileBatch:
                        // The batch and install-packet cases below repeat the same two steps:
                        // cancel the shared token, then build a Canceled copy carrying the stored
                        // byte counts and error.
                        var fileBatchTask = (FileBatchDownloadTask)readTask;

                        fileBatchTask.CancellationTokenSouce.Cancel();

                        cancelledTask = new FileBatchDownloadTask(
                            fileBatchTask.Id,
                            fileBatchTask.Files,
                            fileBatchTask.DownloadDirectory,
                            fileBatchTask.UserState,
                            DownloadTaskState.Canceled,
                            fileBatchTask.BytesReceived,
                            fileBatchTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            fileBatchTask.Error,
                            fileBatchTask.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.File4Batch:
                        // File4 batch cancellation, same two steps as the file batch case.
                        var file4BatchTask = (File4BatchDownloadTask)readTask;

                        file4BatchTask.CancellationTokenSouce.Cancel();

                        cancelledTask = new File4BatchDownloadTask(
                            file4BatchTask.Id,
                            file4BatchTask.Files,
                            file4BatchTask.DownloadDirectory,
                            file4BatchTask.UserState,
                            DownloadTaskState.Canceled,
                            file4BatchTask.BytesReceived,
                            file4BatchTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            file4BatchTask.Error,
                            file4BatchTask.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.File5Batch:
                        // File5 batch cancellation, same two steps as the file batch case.
                        var file5BatchTask = (File5BatchDownloadTask)readTask;

                        file5BatchTask.CancellationTokenSouce.Cancel();

                        cancelledTask = new File5BatchDownloadTask(
                            file5BatchTask.Id,
                            file5BatchTask.Files,
                            file5BatchTask.DownloadDirectory,
                            file5BatchTask.UserState,
                            DownloadTaskState.Canceled,
                            file5BatchTask.BytesReceived,
                            file5BatchTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadVariantPackageCanceled,
                            file5BatchTask.Error,
                            file5BatchTask.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.InstallPacket:
                        // Install packet cancellation; the copy carries the install packet instead
                        // of a variant or file list.
                        var installPacketTask = (InstallPacketDownloadTask)readTask;

                        installPacketTask.CancellationTokenSouce.Cancel();

                        cancelledTask = new InstallPacketDownloadTask(
                            installPacketTask.Id,
                            installPacketTask.InstallPacket,
                            installPacketTask.DownloadDirectory,
                            installPacketTask.UserState,
                            DownloadTaskState.Canceled,
                            installPacketTask.BytesReceived,
                            installPacketTask.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadInstallationPackageCanceled,
                            installPacketTask.Error,
                            installPacketTask.CancellationTokenSouce);

                        break;

                    case DownloadTaskType.InstallPacket4:
                        // Install packet 4 cancellation, same as the install packet case.
                        var installPacketTask4 = (InstallPacket4DownloadTask)readTask;

                        installPacketTask4.CancellationTokenSouce.Cancel();

                        cancelledTask = new InstallPacket4DownloadTask(
                            installPacketTask4.Id,
                            installPacketTask4.InstallPacket,
                            installPacketTask4.DownloadDirectory,
                            installPacketTask4.UserState,
                            DownloadTaskState.Canceled,
                            installPacketTask4.BytesReceived,
                            installPacketTask4.TotalBytesToReceive,
                            100,
                            Resources.DownloadProgressMessage_DownloadInstallationPackageCanceled,
                            installPacketTask4.Error,
                            installPacketTask4.CancellationTokenSouce);

                        break;
                }

                // Client-path types are never put into activeRepositories, so removing the Id is
                // all that is needed here. The continuation in the start method handles the
                // download task's end.
                if (readTask.Type == DownloadTaskType.Variant ||
                    readTask.Type == DownloadTaskType.Variant4 ||
                    readTask.Type == DownloadTaskType.Variant5 ||
                    readTask.Type == DownloadTaskType.Variant6 ||
                    readTask.Type == DownloadTaskType.FileBatch ||
                    readTask.Type == DownloadTaskType.File4Batch ||
                    readTask.Type == DownloadTaskType.File5Batch ||
                    readTask.Type == DownloadTaskType.InstallPacket ||
                    readTask.Type == DownloadTaskType.InstallPacket4)
                {
                    this.activeTasks.Remove(task.Id);
                }
                else
                {
                    // Repository path: the progress handler is detached before cancelling. A
                    // handler call already waiting on syncRoot cannot check activeRepositories
                    // until this block exits. By then the repository has been removed, so that
                    // call returns without raising anything.
                    repository.DownloadProgress -= this.HandleRepositoryDownloadProgress;

                    // The indexer throws KeyNotFoundException if the repository is missing. The
                    // start methods add the task and its repository inside one locked block, and
                    // completion removes them together.
                    var currentAsyncResult = this.activeRepositories[repository];

                    // Cancels the pending Begin operation, then removes both entries inside the
                    // same lock. When the completion callback later finds its repository gone, it
                    // returns without calling End or raising a second completion.
                    repository.CancelAsync(currentAsyncResult);
                    this.activeTasks.Remove(task.Id);
                    this.activeRepositories.Remove(repository);
                }
            }

            // Each type StartDownload accepts has a case above, so cancelledTask is set whenever
            // execution gets here.
            this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(cancelledTask));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true only for the caller that actually removes the Id. Client-path continuations
        /// use a false result to learn that CancelDownload removed it first and has already
        /// reported the cancellation.
        /// </summary>
        private bool RemoveActiveTask(object taskId)
        {
            lock (this.syncRoot)
            {
                return this.activeTasks.Remove(taskId);
            }
        }

        /// <summary>
        /// Decides whether a variant-package file is left out. Take DownloadContentFiles false and
        /// DownloadFirmwareFiles true: an optional 50000-byte file is skipped as content, and a
        /// mandatory 200000-byte file is kept as firmware. An optional 200000-byte file is skipped
        /// because it is also content. A mandatory file of 100000 bytes or less is neither kind and
        /// is never skipped.
        /// </summary>
        private static bool FileToSkip(
            RepositoryFile repositoryFile,
            VariantPackageDownloadTask task)
        {
            var isFirmwareFile = repositoryFile.Size > SmallFileSizeLimit;

            var isContentFile = repositoryFile.Optional == OptionalStatus.Optional;

            return (isContentFile && !task.DownloadContentFiles) ||
                   (isFirmwareFile && !task.DownloadFirmwareFiles);
        }

        /// <summary>
        /// Turns a download Task's exception into the error reported on completion. Null input,
        /// such as the Exception of a task that did not fault, gives null. Nested
        /// AggregateExceptions are flattened, and if exactly one exception remains it is returned
        /// alone. So AggregateException(AggregateException(IOException)) reports the IOException.
        /// With two or more, the original unflattened AggregateException is returned.
        /// </summary>
        private static Exception GetInnerException(AggregateException exception)
        {
            if (exception == null)
            {
                return null;
            }

            AggregateException flattenedException = exception.Flatten();

            return flattenedException.InnerExceptions.Count == 1 ? flattenedException.InnerExceptions[0] : exception;
        }

        /// <summary>
        /// Repository path for variant packages. All setup happens inside syncRoot, and repository
        /// callbacks also take syncRoot and check activeRepositories, so none of them can act on a
        /// half-registered download. DownloadStarted is raised after the lock is released.
        /// </summary>
        private void StartDownloadVariantPackage(VariantPackageDownloadTask task)
        {
            DownloadTask startedTask;

            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // Strips a trailing Products folder from the task's directory; see
                // ReadDownloadPath.
                string downloadDirectory = this.ReadDownloadPath(task);

                // A new repository per download, which becomes this download's key in
                // activeRepositories.
                var firmwareRepository = this.repositoryFactory.CreateFirmwareRepository();

                // Handlers are attached before the Begin call so events raised as soon as the
                // download starts are not missed. The information handler fills in the total size,
                // and the file handler decides which files to skip.
                firmwareRepository.VariantPackageInformationReceived += this.HandleFirmwareRepositoryVariantPackageInformationReceived;
                firmwareRepository.FileDownloadStarted += this.HandleFirmwareRepositoryFileDownloadStarted;
                firmwareRepository.DownloadProgress += this.HandleRepositoryDownloadProgress;

                // These forwarders wrap each repository file event with the caller's task and
                // raise it as the manager's own file event. They raise without taking syncRoot and
                // without consulting activeRepositories.
                firmwareRepository.FileDownloadStarted += (sender, args) => this.RaiseEvent(this.FileDownloadStarted, new TaskFileDownloadEventArgs<FileDownloadStartedEventArgs>(task, args));
                firmwareRepository.FileDownloadCompleted += (sender, args) => this.RaiseEvent(this.FileDownloadCompleted, new TaskFileDownloadEventArgs<FileDownloadCompletedEventArgs>(task, args));
                
                // Total bytes start at zero because the package size is unknown until
                // VariantPackageInformationReceived arrives. The snapshot carries the repository
                // and is passed as the Begin call's state, so the completion callback reads the
                // repository back from it.
                startedTask = new VariantPackageDownloadTask(
                    task, 
                    DownloadTaskState.InProgress, 
                    0, 
                    0, 
                    0, 
                    Resources.DownloadProgressMessage_DownloadVariantPackageStarted,
                    null, 
                    firmwareRepository);

                // Registered before Begin, so a callback that fires early already finds the Id.
                this.activeTasks.Add(startedTask.Id, startedTask);

                IAsyncResult asyncResult;

                // A null or empty VariantVersion downloads the latest variant; otherwise the named
                // version is downloaded. Each branch has its own completion callback because each
                // must call its matching End method.
                if (string.IsNullOrEmpty(task.VariantVersion))
                {
                    asyncResult = firmwareRepository.BeginDownloadLatestVariantPackage(
                        task.ProductType, 
                        task.ProductCode, 
                        task.SoftwareVersion,
                        null,
                        downloadDirectory,
                        task.DownloadContentFiles,
                        this.HandleFirmwareRepositoryDownloadVariantPackageCompleted,
                        startedTask);
                }
                else
                {
                    asyncResult = firmwareRepository.BeginDownloadVariantVersionPackage(
                        task.ProductType,
                        task.ProductCode,
                        task.SoftwareVersion,
                        task.VariantVersion,
                        null,
                        downloadDirectory,
                        task.DownloadContentFiles,
                        this.HandleFirmwareRepositoryDownloadVariantVersionPackageCompleted,
                        startedTask);
                }

                // Stored so CancelDownload can hand this IAsyncResult to CancelAsync.
                this.activeRepositories.Add(firmwareRepository, asyncResult);
            }

            // startedTask is the InProgress snapshot with zero totals; the real total arrives in a
            // later DownloadProgressChanged.
            this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
        }

        /// <summary>
        /// Client path for Variant tasks; the other client-path start methods below repeat this
        /// sequence with their own task, client call and progress types. The caller's task object
        /// is registered inside syncRoot, which reserves the Id. A second start with the same Id
        /// returns at the check, while the rest of the setup runs outside the lock.
        /// </summary>
        private void StartDownloadVariant(VariantDownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // This original object stays in activeTasks until the continuation or
                // CancelDownload removes it. Progress snapshots are only raised, never stored
                // here.
                this.activeTasks.Add(task.Id, task);
            }

            // The total is the sum of the variant's file sizes: files of 3000 and 7000 bytes give
            // 10000. The progress object divides by this total for its percentage. The snapshot
            // starts at zero bytes and zero percent.
            var startedTask = new VariantDownloadTask(
                   task.Id,
                   task.Variant,
                   task.DownloadDirectory,
                   task.UserState,
                   DownloadTaskState.InProgress,
                   0,
                   task.Variant.Files.Sum(file => file.FileSize),
                   0,
                   Resources.DownloadProgressMessage_DownloadVariantPackageStarted,
                   task.Error,
                   task.CancellationTokenSouce);

            // Uses the same DownloadDirectory as the caller's task, with a trailing Products
            // folder stripped.
            var downloadDirectory = this.ReadDownloadPath(startedTask);
            
            // A new client per download, so no client state is shared between downloads.
            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            // Turns the client's per-file reports into DownloadProgressChanged events built from
            // startedTask.
            var progress = new VariantDownloadProgress(this, startedTask);

            Task download;

            // Starting the download and raising DownloadStarted inside syncEvent means a progress
            // report from another thread, which takes the same lock, cannot be raised before
            // DownloadStarted.
            lock (this.syncEvent)
            {
                // The token comes from the caller's CancellationTokenSource, which is the same
                // source CancelDownload cancels.
                download = downloadClient.DownloadVariantAsync(downloadDirectory, task.Variant, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            // The continuation has no outcome filter, so it runs after success, fault or
            // cancellation. ExecuteSynchronously lets it run on the thread that completes the
            // download task, when possible, without another scheduling step.
            download.ContinueWith(
                t =>
                {
                    // A false result means CancelDownload already removed the Id and raised the
                    // Canceled snapshot, so nothing more is reported.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Reported as Completed whatever the outcome; a failure shows only through the
                    // error. On success bytes received equals the total, for example 10000 of
                    // 10000. On a fault the count comes from startedTask, which keeps its starting
                    // zero. A failure therefore reports 0 of 10000 together with the unwrapped
                    // exception.
                    var finishedDownloadTask = new VariantDownloadTask(
                        startedTask.Id,
                        startedTask.Variant,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadVariantPackageCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    // Held so completion cannot be raised while a progress report from another
                    // thread is still being raised.
                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Same sequence as StartDownloadVariant for Variant4 tasks: sizes come from
        /// Variant4.Files, the client call is DownloadVariant4Async, and reports go through
        /// Variant4DownloadProgress.
        /// </summary>
        private void StartDownloadVariant4(Variant4DownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // Reserves the Id before any slow setup, so a duplicate start returns at the check
                // above.
                this.activeTasks.Add(task.Id, task);
            }

            // The total is the sum of the Variant4 file sizes; bytes and percentage start at zero.
            var startedTask = new Variant4DownloadTask(
                   task.Id,
                   task.Variant4,
                   task.DownloadDirectory,
                   task.UserState,
                   DownloadTaskState.InProgress,
                   0,
                   task.Variant4.Files.Sum(file => file.FileSize),
                   0,
                   Resources.DownloadProgressMessage_DownloadVariantPackageStarted,
                   task.Error,
                   task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new Variant4DownloadProgress(this, startedTask);

            Task download;

            // Progress from other threads waits here until DownloadStarted has been raised.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadVariant4Async(downloadDirectory, task.Variant4, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            download.ContinueWith(
                t =>
                {
                    // False means CancelDownload got here first and already reported the
                    // cancellation.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Completed in every outcome: the full total on success, or the zero starting
                    // count plus the unwrapped error on a fault.
                    var finishedDownloadTask = new Variant4DownloadTask(
                        startedTask.Id,
                        startedTask.Variant4,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadVariantPackageCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Variant5 counterpart of StartDownloadVariant. It registers the Id, totals
        /// Variant5.Files, starts DownloadVariant5Async with the task's token and reports through
        /// Variant5DownloadProgress.
        /// </summary>
        private void StartDownloadVariant5(Variant5DownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // The Id is reserved under syncRoot before the snapshot and client are built.
                this.activeTasks.Add(task.Id, task);
            }

            var startedTask = new Variant5DownloadTask(
                   task.Id,
                   task.Variant5,
                   task.DownloadDirectory,
                   task.UserState,
                   DownloadTaskState.InProgress,
                   0,
                   task.Variant5.Files.Sum(file => file.FileSize),
                   0,
                   Resources.DownloadProgressMessage_DownloadVariantPackageStarted,
                   task.Error,
                   task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new Variant5DownloadProgress(this, startedTask);

            Task download;

            // While this is held, progress from other threads cannot be raised ahead of
            // DownloadStarted.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadVariant5Async(downloadDirectory, task.Variant5, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            // Runs for every outcome of the download task.
            download.ContinueWith(
                t =>
                {
                    // Skipped when cancellation has already removed the Id and reported it.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Completed with the full total on success, or with the starting zero count
                    // and the unwrapped exception on a fault.
                    var finishedDownloadTask = new Variant5DownloadTask(
                        startedTask.Id,
                        startedTask.Variant5,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadVariantPackageCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Variant6 counterpart of StartDownloadVariant, using Variant6.Files,
        /// DownloadVariant6Async and Variant6DownloadProgress.
        /// </summary>
        private void StartDownloadVariant6(Variant6DownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // The caller's object, not the InProgress snapshot, is what activeTasks holds
                // while this download runs.
                this.activeTasks.Add(task.Id, task);
            }

            var startedTask = new Variant6DownloadTask(
                   task.Id,
                   task.Variant6,
                   task.DownloadDirectory,
                   task.UserState,
                   DownloadTaskState.InProgress,
                   0,
                   task.Variant6.Files.Sum(file => file.FileSize),
                   0,
                   Resources.DownloadProgressMessage_DownloadVariantPackageStarted,
                   task.Error,
                   task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new Variant6DownloadProgress(this, startedTask);

            Task download;

            // Same ordering guarantee as the other client paths: DownloadStarted is raised before
            // other threads can raise progress.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadVariant6Async(downloadDirectory, task.Variant6, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            download.ContinueWith(
                t =>
                {
                    // Returns quietly when CancelDownload has already reported this Id.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // The byte count depends on IsFaulted only; a cancelled download task that
                    // still finds its Id registered is reported with the full total.
                    var finishedDownloadTask = new Variant6DownloadTask(
                        startedTask.Id,
                        startedTask.Variant6,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadVariantPackageCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Client path for a plain list of files. The total is the sum of task.Files sizes, and the
        /// messages use the file-batch resources instead of the variant ones.
        /// </summary>
        private void StartDownloadFileBatch(FileBatchDownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                this.activeTasks.Add(task.Id, task);
            }

            // Starts at zero bytes and zero percent, with the sum of the file sizes as the total
            // that FileBatchDownloadProgress divides by.
            var startedTask = new FileBatchDownloadTask(
                task.Id,
                task.Files,
                task.DownloadDirectory,
                task.UserState,
                DownloadTaskState.InProgress,
                0,
                task.Files.Sum(file => file.FileSize),
                0,
                Resources.DownloadProgressMessage_DownloadFileBatchStarted,
                task.Error,
                task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new FileBatchDownloadProgress(this, startedTask);

            Task download;

            // Held so progress from other threads waits until DownloadStarted has been raised.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadFileBatchAsync(downloadDirectory, task.Files, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            download.ContinueWith(
                t =>
                {
                    // A false result means the cancellation has already been reported.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Completed in every outcome; only the error and the byte count tell success
                    // from failure.
                    var finishedDownloadTask = new FileBatchDownloadTask(
                        startedTask.Id,
                        startedTask.Files,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadFileBatchCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Same file-batch sequence for File4 batches: DownloadFile4BatchAsync with
        /// File4BatchDownloadProgress.
        /// </summary>
        private void StartDownloadFile4Batch(File4BatchDownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // Reserves the Id; the snapshot and client are built after the lock is released.
                this.activeTasks.Add(task.Id, task);
            }

            var startedTask = new File4BatchDownloadTask(
                task.Id,
                task.Files,
                task.DownloadDirectory,
                task.UserState,
                DownloadTaskState.InProgress,
                0,
                task.Files.Sum(file => file.FileSize),
                0,
                Resources.DownloadProgressMessage_DownloadFileBatchStarted,
                task.Error,
                task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new File4BatchDownloadProgress(this, startedTask);

            Task download;

            // Same start-then-announce ordering under syncEvent as the other client paths.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadFile4BatchAsync(downloadDirectory, task.Files, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            download.ContinueWith(
                t =>
                {
                    // Does nothing if the Id was removed by CancelDownload.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Full total on success, or the zero starting count and unwrapped exception on
                    // a fault.
                    var finishedDownloadTask = new File4BatchDownloadTask(
                        startedTask.Id,
                        startedTask.Files,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadFileBatchCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Same file-batch sequence for File5 batches: DownloadFile5BatchAsync with
        /// File5BatchDownloadProgress.
        /// </summary>
        private void StartDownloadFile5Batch(File5BatchDownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // Reserves the Id before the rest of the setup.
                this.activeTasks.Add(task.Id, task);
            }

            var startedTask = new File5BatchDownloadTask(
                task.Id,
                task.Files,
                task.DownloadDirectory,
                task.UserState,
                DownloadTaskState.InProgress,
                0,
                task.Files.Sum(file => file.FileSize),
                0,
                Resources.DownloadProgressMessage_DownloadFileBatchStarted,
                task.Error,
                task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new File5BatchDownloadProgress(this, startedTask);

            Task download;

            // DownloadStarted is raised inside the same lock that progress reports need.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadFile5BatchAsync(downloadDirectory, task.Files, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            download.ContinueWith(
                t =>
                {
                    // Returns if cancellation already removed and reported the Id.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Completed in every outcome, with the file-batch completion message.
                    var finishedDownloadTask = new File5BatchDownloadTask(
                        startedTask.Id,
                        startedTask.Files,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadFileBatchCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Client path for install packets. The total is the sum of InstallPacket.Files sizes, and
        /// the messages use the installation-package resources.
        /// </summary>
        private void StartDownloadInstallPacket(InstallPacketDownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // The caller's object is held in activeTasks until the continuation or
                // CancelDownload removes it.
                this.activeTasks.Add(task.Id, task);
            }

            var startedTask = new InstallPacketDownloadTask(
                task.Id,
                task.InstallPacket,
                task.DownloadDirectory,
                task.UserState,
                DownloadTaskState.InProgress,
                0,
                task.InstallPacket.Files.Sum(file => file.FileSize),
                0,
                Resources.DownloadProgressMessage_DownloadInstallationPackageStarted,
                task.Error,
                task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new InstallPacketDownloadProgress(this, startedTask);

            Task download;

            // Keeps progress from other threads behind DownloadStarted.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadInstallPacketAsync(downloadDirectory, task.InstallPacket, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            download.ContinueWith(
                t =>
                {
                    // Stops here when the cancellation was reported first.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Completed with the full total on success, or zero bytes and the unwrapped
                    // error on a fault.
                    var finishedDownloadTask = new InstallPacketDownloadTask(
                        startedTask.Id,
                        startedTask.InstallPacket,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadInstallationPackageCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Install packet 4 counterpart of StartDownloadInstallPacket, using
        /// DownloadInstallPacket4Async and InstallPacket4DownloadProgress.
        /// </summary>
        private void StartDownloadInstallPacket4(InstallPacket4DownloadTask task)
        {
            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // Reserves the Id under syncRoot.
                this.activeTasks.Add(task.Id, task);
            }

            var startedTask = new InstallPacket4DownloadTask(
                task.Id,
                task.InstallPacket,
                task.DownloadDirectory,
                task.UserState,
                DownloadTaskState.InProgress,
                0,
                task.InstallPacket.Files.Sum(file => file.FileSize),
                0,
                Resources.DownloadProgressMessage_DownloadInstallationPackageStarted,
                task.Error,
                task.CancellationTokenSouce);

            var downloadDirectory = this.ReadDownloadPath(startedTask);

            var downloadClient = this.downloadClientFactory.CreateDownloadClient();

            var progress = new InstallPacket4DownloadProgress(this, startedTask);

            Task download;

            // Same start-then-announce ordering under syncEvent.
            lock (this.syncEvent)
            {
                download = downloadClient.DownloadInstallPacket4Async(downloadDirectory, task.InstallPacket, progress, task.CancellationTokenSouce.Token);
                this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
            }

            download.ContinueWith(
                t =>
                {
                    // Nothing is reported if CancelDownload already removed the Id.
                    if (!this.RemoveActiveTask(startedTask.Id))
                    {
                        // task is cancelled
                        return;
                    }

                    // Completed in every outcome, with the installation-package completion
                    // message.
                    var finishedDownloadTask = new InstallPacket4DownloadTask(
                        startedTask.Id,
                        startedTask.InstallPacket,
                        startedTask.DownloadDirectory,
                        startedTask.UserState,
                        DownloadTaskState.Completed,
                        t.IsFaulted ? startedTask.BytesReceived : startedTask.TotalBytesToReceive,
                        startedTask.TotalBytesToReceive,
                        100,
                        Resources.DownloadProgressMessage_DownloadInstallationPackageCompleted,
                        GetInnerException(t.Exception),
                        startedTask.CancellationTokenSouce);

                    lock (this.syncEvent)
                    {
                        this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(finishedDownloadTask));
                    }
                },
                TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Repository path for service file packages. Unlike ReadDownloadPath, this forces the
        /// directory to end in Products: C:\Data becomes C:\Data\Products, while C:\Data\products,
        /// compared without case, is kept as it is. The package then goes into a subfolder named
        /// after the product type.
        /// </summary>
        private void StartDownloadServiceFilePackage(ServiceFilePackageDownloadTask task)
        {
            DownloadTask startedTask;

            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                // DirectoryInfo throws for a null or empty directory. That happens inside the lock
                // before anything is registered, and the exception reaches the caller of
                // StartDownload.
                var products = new DirectoryInfo(task.DownloadDirectory);

                var directory =
                    string.Compare(products.Name, "Products", StringComparison.OrdinalIgnoreCase) == 0 ?
                    products.FullName :
                    Path.Combine(products.FullName, "Products");

                var firmwareRepository = this.repositoryFactory.CreateFirmwareRepository();

                // Only the progress handler is attached; this type has no information or per-file
                // handling.
                firmwareRepository.DownloadProgress += this.HandleRepositoryDownloadProgress;

                // Totals start at zero; for this type the progress handler takes them from each
                // progress event.
                startedTask = new ServiceFilePackageDownloadTask(
                    task,
                    DownloadTaskState.InProgress,
                    0,
                    0,
                    0,
                    Resources.DownloadProgressMessage_DownloadServiceFilePackageStarted,
                    null,
                    firmwareRepository);

                // Registered before Begin so that early callbacks find the Id.
                this.activeTasks.Add(startedTask.Id, startedTask);

                // Downloads into Products\<ProductType>. Completion goes to
                // HandleFirmwareRepositoryDownloadServiceFilePackageCompleted with startedTask as
                // the state.
                var asyncResult = firmwareRepository.BeginDownloadTypePackage(
                    task.ProductType,
                    Path.Combine(directory, task.ProductType),
                    true,
                    2,
                    this.HandleFirmwareRepositoryDownloadServiceFilePackageCompleted,
                    startedTask);

                // Paired with the task entry inside the same lock so CancelDownload and the
                // handlers can find this download.
                this.activeRepositories.Add(firmwareRepository, asyncResult);
            }

            this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
        }

        /// <summary>
        /// Repository path for installation packages, with the same registration order as the
        /// service file method. The directory is passed on as given, with no Products handling.
        /// </summary>
        private void StartDownloadInstallationPackage(InstallationPackageDownloadTask task)
        {
            DownloadTask startedTask;

            lock (this.syncRoot)
            {
                if (this.activeTasks.ContainsKey(task.Id))
                {
                    // task is already running
                    return;
                }

                var installationPacketRepository = this.repositoryFactory.CreateInstallationPacketRepository();

                installationPacketRepository.DownloadProgress += this.HandleRepositoryDownloadProgress;

                startedTask = new InstallationPackageDownloadTask(
                    task,
                    DownloadTaskState.InProgress,
                    0,
                    0,
                    0,
                    Resources.DownloadProgressMessage_DownloadInstallationPackageStarted,
                    null,
                    installationPacketRepository);

                this.activeTasks.Add(startedTask.Id, startedTask);

                // The package is identified by PackageId, and startedTask travels as the state to
                // the completion callback.
                var asyncResult = installationPacketRepository.BeginDownloadPacket(
                    task.PackageId,
                    task.DownloadDirectory,
                    this.HandleInstallationPacketRepositoryDownloadInstallationPackageCompleted,
                    startedTask);

                this.activeRepositories.Add(installationPacketRepository, asyncResult);
            }

            this.RaiseEvent(this.DownloadStarted, new DownloadTaskChangedEventArgs(startedTask));
        }

        /// <summary>
        /// Sets the real total once the variant package's metadata arrives. If both file kinds are
        /// wanted, the package's Size is the total; otherwise the total is the sum of the sizes of
        /// files that FileToSkip keeps. Example with files of 500000 (mandatory), 40000 (optional)
        /// and 30000 (mandatory): firmware only gives 530000, and content only gives 70000.
        /// </summary>
        private void HandleFirmwareRepositoryVariantPackageInformationReceived(object sender, VariantPackageInformationReceivedEventArgs e)
        {
            DownloadTask task;

            lock (this.syncRoot)
            {
                // The sender is cast to FirmwareRepository. A repository no longer in
                // activeRepositories was cancelled or has finished, so the event is dropped.
                if (!this.activeRepositories.ContainsKey((FirmwareRepository)sender))
                {
                    // task is cancelled
                    return;
                }

                // The state is the snapshot passed to the Begin call. Its Id finds the current
                // stored entry, whose flags decide the total.
                var fileTask = (VariantPackageDownloadTask)e.UserState;
                var readTask = (VariantPackageDownloadTask)this.activeTasks[fileTask.Id];

                var fileBytesToDownload = 0L;

                if (readTask.DownloadFirmwareFiles && readTask.DownloadContentFiles)
                {
                    fileBytesToDownload = e.VariantPackage.Size;
                }
                else
                {
                    fileBytesToDownload += e.VariantPackage.Files.Where(
                        repositoryFile => !FileToSkip(repositoryFile, readTask)).Sum(repositoryFile => repositoryFile.Size);
                }

                // The first progress message shows zero of the new total.
                var progressMessage = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(0),
                    new DataLength(fileBytesToDownload));

                // The new snapshot records the software and variant versions the repository
                // resolved, which matters when the latest variant was requested. It keeps the
                // current state.
                task = new VariantPackageDownloadTask(
                    fileTask,
                    e.VariantPackage.SoftwareVersion,
                    e.VariantPackage.VariantVersion,
                    fileTask.State,
                    0,
                    fileBytesToDownload,
                    0,
                    progressMessage,
                    null);
                
                // Storing it makes the total available to the progress handler and the completion
                // callbacks, which read TotalBytesToReceive from the stored entry.
                this.activeTasks[fileTask.Id] = task;
            }

            this.RaiseEvent(this.DownloadProgressChanged, new DownloadTaskChangedEventArgs(task));
        }

        /// <summary>
        /// Decides per file whether the repository skips it. Events carrying any other state type
        /// are ignored and SkipFile is left as the repository set it; the same happens for events
        /// from a repository that is no longer registered.
        /// </summary>
        private void HandleFirmwareRepositoryFileDownloadStarted(object sender, FileDownloadStartedEventArgs e)
        {
            if (!(e.UserState is VariantPackageDownloadTask))
            {
                return;
            }

            // Only the membership check needs syncRoot. The skip decision uses the flags on the
            // task in the event state, not the shared dictionaries.
            lock (this.syncRoot)
            {
                if (!this.activeRepositories.ContainsKey((FirmwareRepository)sender))
                {
                    // task is cancelled
                    return;
                }
            }

            var task = (VariantPackageDownloadTask)e.UserState;

            e.SkipFile = FileToSkip(e.RepositoryFile, task);
        }

        /// <summary>
        /// Progress handler shared by all three repository types. It drops events from unregistered
        /// repositories and builds an InProgress snapshot from the event's byte count and
        /// percentage. The snapshot is stored in activeTasks and raised after the lock is released.
        /// </summary>
        private void HandleRepositoryDownloadProgress(object sender, DownloadProgressEventArgs e)
        {
            DownloadTask task = null;

            lock (this.syncRoot)
            {
                if (!this.activeRepositories.ContainsKey((Repository)sender))
                {
                    // task is cancelled
                    return;
                }

                var fileTask = (DownloadTask)e.UserState;
                // The stored entry matters for variant packages, whose total was set by the
                // information handler rather than taken from the event.
                var readTask = this.activeTasks[fileTask.Id];

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(e.BytesReceived),
                    new DataLength(readTask.TotalBytesToReceive));

                switch (fileTask.Type)
                {
                    case DownloadTaskType.VariantPackage:
                        task = new VariantPackageDownloadTask(
                            (VariantPackageDownloadTask)fileTask,
                            DownloadTaskState.InProgress,
                            e.BytesReceived,
                            readTask.TotalBytesToReceive,
                            e.ProgressPercentage,
                            message,
                            null);

                        break;
                    case DownloadTaskType.ServiceFilePackage:
                        // Service file and installation packages take their total from the event
                        // itself, so the message is rebuilt with that total.
                        message = string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.DownloadProgressMessage_StringFormat,
                            new DataLength(e.BytesReceived),
                            new DataLength(e.TotalBytesToReceive));

                        task = new ServiceFilePackageDownloadTask(
                            (ServiceFilePackageDownloadTask)fileTask,
                            DownloadTaskState.InProgress,
                            e.BytesReceived,
                            e.TotalBytesToReceive,
                            e.ProgressPercentage,
                            message,
                            null);

                        break;

                    case DownloadTaskType.InstallationPackage:
                        message = string.Format(
                            CultureInfo.InvariantCulture,
                            Resources.DownloadProgressMessage_StringFormat,
                            new DataLength(e.BytesReceived),
                            new DataLength(e.TotalBytesToReceive));

                        task = new InstallationPackageDownloadTask(
                            (InstallationPackageDownloadTask)fileTask,
                            DownloadTaskState.InProgress,
                            e.BytesReceived,
                            e.TotalBytesToReceive,
                            e.ProgressPercentage,
                            message,
                            null);

                        break;
                }

                // Storing the snapshot keeps Tasks and the completion callbacks up to date.
                // Completion reads BytesReceived from here when the download fails.
                this.activeTasks[fileTask.Id] = task;
            }

            this.RaiseEvent(this.DownloadProgressChanged, new DownloadTaskChangedEventArgs(task));
        }

        /// <summary>
        /// Completion callback for a latest-variant download; the repository comes from the
        /// snapshot passed as state. If the repository is no longer registered, CancelDownload has
        /// already cancelled and reported the download, so this returns without calling End.
        /// </summary>
        private void HandleFirmwareRepositoryDownloadVariantPackageCompleted(IAsyncResult asyncResult)
        {
            var fileTask = (VariantPackageDownloadTask)asyncResult.AsyncState;

            Exception error = null;

            var firmwareRepository = fileTask.FirmwareRepository;
            DownloadTask task;

            lock (this.syncRoot)
            {
                if (!this.activeRepositories.ContainsKey(firmwareRepository))
                {
                    // task is cancelled
                    return;
                }

                // End is called inside the lock. Any exception it rethrows is logged and kept as
                // the task's error instead of escaping the callback.
                try
                {
                    firmwareRepository.EndDownloadLatestVariantPackage(asyncResult);
                }
                catch (Exception exception)
                {
                    Tracer<DownloadManager>.WriteError(
                        exception,
                        "Download variant package for \"{0} | {1} | {2}\" failed.",
                        fileTask.ProductType,
                        fileTask.ProductCode,
                        fileTask.SoftwareVersion);

                    error = exception;
                }

                var readTask = this.activeTasks[fileTask.Id];

                // The value passed as bytes received: the last stored count on failure, the full
                // total on success. Example: with a total of 530000, a failure after 200000
                // reported bytes gives 200000 of 530000, and success gives 530000 of 530000.
                var progressPercentage = error != null ? readTask.BytesReceived : readTask.TotalBytesToReceive;

                // State is Completed and percentage 100 in every outcome; the error is what marks
                // a failure.
                task = new VariantPackageDownloadTask(
                    fileTask,
                    DownloadTaskState.Completed,
                    progressPercentage,
                    readTask.TotalBytesToReceive,
                    100,
                    Resources.DownloadProgressMessage_DownloadVariantPackageCompleted,
                    error);

                // Both entries are removed before the event is raised, so Tasks no longer lists
                // the download and a later CancelDownload finds nothing.
                this.activeTasks.Remove(fileTask.Id);
                this.activeRepositories.Remove(firmwareRepository);
            }

            this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(task));
        }

        /// <summary>
        /// Same steps as the latest-variant callback, for a specific VariantVersion. It ends with
        /// EndDownloadVariantVersionPackage and also logs the version.
        /// </summary>
        private void HandleFirmwareRepositoryDownloadVariantVersionPackageCompleted(IAsyncResult asyncResult)
        {
            var fileTask = (VariantPackageDownloadTask)asyncResult.AsyncState;

            Exception error = null;

            var firmwareRepository = fileTask.FirmwareRepository;
            DownloadTask task;

            lock (this.syncRoot)
            {
                // A missing repository means the cancellation was already reported, so End is not
                // called.
                if (!this.activeRepositories.ContainsKey(firmwareRepository))
                {
                    // task is cancelled
                    return;
                }

                try
                {
                    firmwareRepository.EndDownloadVariantVersionPackage(asyncResult);
                }
                catch (Exception exception)
                {
                    Tracer<DownloadManager>.WriteError(
                        exception,
                        "Download variant package for \"{0} | {1} | {2} | {3}\" failed.",
                        fileTask.ProductType,
                        fileTask.ProductCode,
                        fileTask.SoftwareVersion,
                        fileTask.VariantVersion);

                    error = exception;
                }

                var readTask = this.activeTasks[fileTask.Id];

                var progressPercentage = error != null ? readTask.BytesReceived : readTask.TotalBytesToReceive;

                task = new VariantPackageDownloadTask(
                    fileTask,
                    DownloadTaskState.Completed,
                    progressPercentage,
                    readTask.TotalBytesToReceive,
                    100,
                    Resources.DownloadProgressMessage_DownloadVariantPackageCompleted,
                    error);

                this.activeTasks.Remove(fileTask.Id);
                this.activeRepositories.Remove(firmwareRepository);
            }

            this.RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(task));
        }

        /// <summary>
        /// Completion callback for service file packages. It follows the same steps as the variant
        /// callbacks and ends with EndDownloadTypePackage.
        /// </summary>
        private void HandleFirmwareRepositoryDownloadServiceFilePackageCompleted(IAsyncResult asyncResult)
        {
            var fileTask = (ServiceFilePackageDownloadTask)asyncResult.AsyncState;

            Exception error = null;

            var firmwareRepository = fileTask.FirmwareRepository;
            DownloadTask task;

            lock (this.syncRoot)
            {
                if (!this.activeRepositories.ContainsKey(firmwareRepository))
                {
                    // task is cancelled
                    return;
                }

                try
                {
                    firmwareRepository.EndDownloadTypePackage(asyncResult);
                }
                catch (Exception exception)
                {
                    Tracer<DownloadManager>.WriteError(
                        exception,
                        "Download service file package for product type \"{0}\" failed.",
                        fileTask.ProductType);

                    error = exception;
                }

                var readTask = this.activeTasks[fileTask.Id];

                // On success the total here is the last one that a progress event reported for
                // this type.
                var progressPercentage = error != null ? readTask.BytesReceived : readTask.TotalBytesToReceive;

                task = new ServiceFilePackageDownloadTask(
                    fileTask,
                    DownloadTaskState.Completed,
                    progressPercentage,
                    readTask.TotalBytesToReceive,
                    100,
                    Resources.DownloadProgressMessage_DownloadServiceFilePackageCompleted,
                    error);
                
                this.activeTasks.Remove(fileTask.Id);
                this.activeRepositories.Remove(firmwareRepository);
            }

            RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(task));
        }

        /// <summary>
        /// Completion callback for installation packages. It ends with EndDownloadPacket, and the
        /// log message names the PackageId.
        /// </summary>
        private void HandleInstallationPacketRepositoryDownloadInstallationPackageCompleted(IAsyncResult asyncResult)
        {
            var fileTask = (InstallationPackageDownloadTask)asyncResult.AsyncState;

            Exception error = null;

            var installationPacketRepository = fileTask.InstallationPacketRepository;
            DownloadTask task;

            lock (this.syncRoot)
            {
                if (!this.activeRepositories.ContainsKey(installationPacketRepository))
                {
                    // task is cancelled
                    return;
                }

                try
                {
                    installationPacketRepository.EndDownloadPacket(asyncResult);
                }
                catch (Exception exception)
                {
                    Tracer<DownloadManager>.WriteError(
                        exception,
                        "Download installation package with Id = " + fileTask.PackageId + " failed.");

                    error = exception;
                }

                var readTask = this.activeTasks[fileTask.Id];

                // Bytes received on failure, the full total on success, as in the variant
                // callbacks.
                var progressPercentage = error != null ? readTask.BytesReceived : readTask.TotalBytesToReceive;

                task = new InstallationPackageDownloadTask(
                    fileTask,
                    DownloadTaskState.Completed,
                    progressPercentage,
                    readTask.TotalBytesToReceive,
                    100,
                    Resources.DownloadProgressMessage_DownloadInstallationPackageCompleted,
                    error);

                this.activeTasks.Remove(fileTask.Id);
                this.activeRepositories.Remove(installationPacketRepository);
            }

            RaiseEvent(this.DownloadCompleted, new DownloadTaskChangedEventArgs(task));
        }

        /// <summary>
        /// Invokes the handler synchronously on the calling thread, with the manager as sender. A
        /// null handler, meaning no subscribers, does nothing. An exception thrown by a subscriber
        /// propagates to whoever raised the event, such as a repository callback or a download
        /// continuation.
        /// </summary>
        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> eventHandler, TEventArgs eventArgs) where TEventArgs : EventArgs
        {
            var handler = eventHandler;

            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Returns the full path of the parent of a directory named Products, in any case, and
        /// otherwise the directory's own full path. For example, C:\Data\Products gives C:\Data,
        /// while C:\Data stays C:\Data. DirectoryInfo resolves a relative directory against the
        /// current directory.
        /// </summary>
        private string ReadDownloadPath(DownloadTask startedTask)
        {
            var downloadDirectory = new DirectoryInfo(startedTask.DownloadDirectory);

            var downloadPath =
                string.Compare(downloadDirectory.Name, "Products", StringComparison.OrdinalIgnoreCase) == 0 &&
                downloadDirectory.Parent != null ?
                downloadDirectory.Parent.FullName :
                downloadDirectory.FullName;

            return downloadPath;
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Progress adapter for Variant downloads; the nested classes below repeat it for their own
        /// task types. For each file the download client calls Started, then Progress one or more
        /// times, then Completed. The class keeps the bytes of finished files and of the current
        /// file, and raises a task-level snapshot on each progress report.
        /// </summary>
        private sealed class VariantDownloadProgress : IBatchProgress<Nokia.FiRe.Repository.File>
        {
            private readonly DownloadManager downloadManager;
            private readonly VariantDownloadTask task;
            /// <summary>
            /// Bytes of the files already completed, seeded from the task's BytesReceived, which is
            /// zero for the snapshots the start methods pass in.
            /// </summary>
            private long taskBytesReceived;
            /// <summary>
            /// Latest byte count reported for the file in progress; it is added to
            /// taskBytesReceived when that file completes.
            /// </summary>
            private long fileBytesReceived;
            /// <summary>
            /// Last computed percentage, placed into each snapshot.
            /// </summary>
            private int taskProgressPercentage;

            public VariantDownloadProgress(DownloadManager downloadManager, VariantDownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                // Starts from the task's own counts; the start methods pass snapshots with zero
                // bytes and zero percent.
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(Nokia.FiRe.Repository.File file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<Nokia.FiRe.Repository.File> fileProgress)
            {
                // The code treats fileProgress.BytesReceived as the running count for the current
                // file, so it replaces the stored value rather than adding to it.
                this.fileBytesReceived = fileProgress.BytesReceived;

                // Example with a 10000-byte total: after a 3000-byte file completes, a report of
                // 3500 for the next file gives 6500.
                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Multiplies before dividing, in long arithmetic, then truncates: 6500 gives 65
                // and 6499 gives 64.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                // A new snapshot for each report, built from the started task. It is raised but
                // not stored in activeTasks.
                DownloadTask progressTask = new VariantDownloadTask(
                    this.task.Id,
                    this.task.Variant,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                // Uses the same lock as the start method and continuation, so this report cannot
                // interleave with DownloadStarted or DownloadCompleted raised from other threads.
                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(Nokia.FiRe.Repository.File file)
            {
                // Adds the file's last reported count. A file with no progress report after it
                // started adds zero.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting as VariantDownloadProgress for Variant4 tasks, with File4 items as the
        /// reported files.
        /// </summary>
        private sealed class Variant4DownloadProgress : IBatchProgress<File4>
        {
            private readonly DownloadManager downloadManager;
            private readonly Variant4DownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public Variant4DownloadProgress(DownloadManager downloadManager, Variant4DownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(File4 file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<File4> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Percentage of the Variant4 total, computed in long arithmetic and truncated.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new Variant4DownloadTask(
                    this.task.Id,
                    this.task.Variant4,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                // Serialized with DownloadStarted and DownloadCompleted through syncEvent.
                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(File4 file)
            {
                // Moves the finished file's count into the running total.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting as VariantDownloadProgress for Variant5 tasks, also reporting File4
        /// items.
        /// </summary>
        private sealed class Variant5DownloadProgress : IBatchProgress<File4>
        {
            private readonly DownloadManager downloadManager;
            private readonly Variant5DownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public Variant5DownloadProgress(DownloadManager downloadManager, Variant5DownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(File4 file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<File4> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Truncating percentage of the Variant5 total.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new Variant5DownloadTask(
                    this.task.Id,
                    this.task.Variant5,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                // Raised under syncEvent like the other progress reports.
                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(File4 file)
            {
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting as VariantDownloadProgress for Variant6 tasks, reporting File4 items.
        /// </summary>
        private class Variant6DownloadProgress : IBatchProgress<File4>
        {
            private readonly DownloadManager downloadManager;
            private readonly Variant6DownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public Variant6DownloadProgress(DownloadManager downloadManager, Variant6DownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(File4 file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<File4> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Truncating percentage of the Variant6 total.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new Variant6DownloadTask(
                    this.task.Id,
                    this.task.Variant6,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(File4 file)
            {
                // Folds the completed file's bytes into the task count.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting as VariantDownloadProgress for plain file batches; snapshots carry the
        /// batch's file list.
        /// </summary>
        private sealed class FileBatchDownloadProgress : IBatchProgress<Nokia.FiRe.Repository.File>
        {
            private readonly DownloadManager downloadManager;
            private readonly FileBatchDownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public FileBatchDownloadProgress(DownloadManager downloadManager, FileBatchDownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(Nokia.FiRe.Repository.File file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<Nokia.FiRe.Repository.File> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Percentage of the sum of the batch's file sizes, truncated.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new FileBatchDownloadTask(
                    this.task.Id,
                    this.task.Files,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(Nokia.FiRe.Repository.File file)
            {
                // Adds the last count reported for the finished file.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting for File4 batches.
        /// </summary>
        private sealed class File4BatchDownloadProgress : IBatchProgress<File4>
        {
            private readonly DownloadManager downloadManager;
            private readonly File4BatchDownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public File4BatchDownloadProgress(DownloadManager downloadManager, File4BatchDownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(File4 file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<File4> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Truncating percentage of the File4 batch total.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new File4BatchDownloadTask(
                    this.task.Id,
                    this.task.Files,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(File4 file)
            {
                // Adds the finished file's count to the batch total.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting for File5 batches, reporting File5 items.
        /// </summary>
        private sealed class File5BatchDownloadProgress : IBatchProgress<File5>
        {
            private readonly DownloadManager downloadManager;
            private readonly File5BatchDownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public File5BatchDownloadProgress(DownloadManager downloadManager, File5BatchDownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(File5 file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<File5> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Truncating percentage of the File5 batch total.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new File5BatchDownloadTask(
                    this.task.Id,
                    this.task.Files,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(File5 file)
            {
                // Adds the finished file's count to the batch total.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting for install packets; snapshots carry the install packet.
        /// </summary>
        private sealed class InstallPacketDownloadProgress : IBatchProgress<Nokia.FiRe.Repository.File>
        {
            private readonly DownloadManager downloadManager;
            private readonly InstallPacketDownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public InstallPacketDownloadProgress(DownloadManager downloadManager, InstallPacketDownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(Nokia.FiRe.Repository.File file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<Nokia.FiRe.Repository.File> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Percentage of the sum of the install packet's file sizes, truncated.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new InstallPacketDownloadTask(
                    this.task.Id,
                    this.task.InstallPacket,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                lock (this.downloadManager.syncEvent)
                {
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(Nokia.FiRe.Repository.File file)
            {
                // Adds the finished file's count to the packet total.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        /// <summary>
        /// Same accounting for install packet 4 tasks, reporting File4 items.
        /// </summary>
        private sealed class InstallPacket4DownloadProgress : IBatchProgress<File4>
        {
            private readonly DownloadManager downloadManager;
            private readonly InstallPacket4DownloadTask task;
            private long taskBytesReceived;
            private long fileBytesReceived;
            private int taskProgressPercentage;

            public InstallPacket4DownloadProgress(DownloadManager downloadManager, InstallPacket4DownloadTask task)
            {
                this.downloadManager = downloadManager;
                this.task = task;
                this.taskBytesReceived = task.BytesReceived;
                this.taskProgressPercentage = task.ProgressPercentage;
            }

            public void ReportFileDownloadStarted(File4 file)
            {
                this.fileBytesReceived = 0;
            }

            public void ReportFileDownloadProgress(FileProgress<File4> fileProgress)
            {
                this.fileBytesReceived = fileProgress.BytesReceived;

                var bytesReceived = this.taskBytesReceived + fileProgress.BytesReceived;

                // Truncating percentage of the install packet total.
                this.taskProgressPercentage = (int)(bytesReceived * 100 / this.task.TotalBytesToReceive);

                var message = string.Format(
                    CultureInfo.InvariantCulture,
                    Resources.DownloadProgressMessage_StringFormat,
                    new DataLength(bytesReceived),
                    new DataLength(this.task.TotalBytesToReceive));

                DownloadTask progressTask = new InstallPacket4DownloadTask(
                    this.task.Id,
                    this.task.InstallPacket,
                    this.task.DownloadDirectory,
                    this.task.UserState,
                    DownloadTaskState.InProgress,
                    bytesReceived,
                    this.task.TotalBytesToReceive,
                    this.taskProgressPercentage,
                    message,
                    this.task.Error,
                    this.task.CancellationTokenSouce);

                lock (this.downloadManager.syncEvent)
                {
                    // Raised under syncEvent so it stays ordered with the start and completion
                    // events.
                    this.downloadManager.RaiseEvent(this.downloadManager.DownloadProgressChanged, new DownloadTaskChangedEventArgs(progressTask));
                }
            }

            public void ReportFileDownloadCompleted(File4 file)
            {
                // Adds the finished file's count to the packet total.
                this.taskBytesReceived += this.fileBytesReceived;
            }
        }

        #endregion
    }
}
