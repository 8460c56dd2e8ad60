/*
 * Runs one mandatory file update for a data package as two chains that start together and run in
 * parallel. The variant chain asks a FiRe repository client for the variant's file list and
 * downloads the small files that are not already on disk. The service chain fetches the product's
 * config file list, downloads the missing files and then extracts any .zip files among them. Each
 * step goes through a private On... method that records an OperationState under one lock and
 * forwards to the owning MandatoryFileUpdater. When the variant download, service download and
 * service unzip states all reach a terminal value, the owner is told the update is complete.
 */
namespace Nokia.CareSuite.PlugIns.MandatoryFileUpdater
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.DataPackages.DownloadManager.Tasks;
    using Nokia.CareSuite.PlugIns.FiRe;
    using Nokia.FiRe.Repository;

    public sealed partial class MandatoryFileUpdater
    {
        /// <summary>
        /// One in-flight update started by MandatoryFileUpdater.UpdateMandatoryFilesAsync; its
        /// callbacks can arrive on several thread-pool threads at once.
        /// </summary>
        internal sealed class MandatoryFileUpdateTask
        {
            /// <summary>
            /// Guards the three states and the two byte totals. It is held while calling into the
            /// owner, so owner events are raised inside it. Monitor locks are reentrant, so the
            /// nested lock in EvaluateCompletionState does not block.
            /// </summary>
            private readonly object syncRoot = new object();

            private readonly MandatoryFileUpdater owner;

            private readonly IFiRe fiRe;

            private readonly IDownloadManager downloadManager;

            private readonly string downloadDirectoryPath;

            private readonly object userState;

            private readonly DataPackageInfo dataPackage;

            /// <summary>
            /// All three states start at Undetermined, the enum default, which is not terminal.
            /// Completion therefore cannot fire until each chain has set its own state.
            /// </summary>
            private OperationState variantFileDownloadState;

            private OperationState serviceFileDownloadState;

            private OperationState serviceFileUnzipState;

            /// <summary>
            /// Set when a download starts and passed as the total with every progress update for
            /// that chain.
            /// </summary>
            private long variantFileBytesToReceive;

            private long serviceFileBytesToReceive;

            public MandatoryFileUpdateTask(MandatoryFileUpdater owner, IFiRe fiRe, IDownloadManager downloadManager, DataPackageInfo dataPackage, string downloadDirectoryPath, object userState)
            {
                this.owner = owner;
                this.fiRe = fiRe;
                this.downloadManager = downloadManager;
                this.dataPackage = dataPackage;
                this.downloadDirectoryPath = downloadDirectoryPath;
                this.userState = userState;
            }

            public object UserState
            {
                get { return this.userState; }
            }

            /// <summary>
            /// Returns as soon as the background work is queued. The two chains are not ordered
            /// against each other, so variant and service events may interleave.
            /// </summary>
            public void Start()
            {
                Task.Factory.StartNew(() =>
                {
                    this.OnVariantFileInformationRetrievalStarting();

                    this.fiRe.CreateRepositoryClient().GetVariant4Async(
                        this.dataPackage.ProductCode,
                        this.dataPackage.ProductType,
                        this.dataPackage.SoftwareVersion,
                        null)
                        .ContinueWith(
                            t =>
                            {
                                // Reported before the fault check. t.Exception is null on success
                                // and an AggregateException on failure.
                                this.OnVariantFileInformationRetrievalCompleted(t.Exception);

                                if (t.IsFaulted)
                                {
                                    Tracer<MandatoryFileUpdater>.WriteWarning(t.Exception, "GetVariant4 call returned an error. Skipping mandatory variant file download.");

                                    // Marking the download Skipped makes the variant state
                                    // terminal, so overall completion can still fire.
                                    this.OnVariantFileDownloadSkipped();
                                    return;
                                }

                                // Keeps only files under 100000 bytes that are not already valid
                                // on disk. For example, a missing 250000-byte file is never
                                // downloaded on this path.
                                var files = t.Result.Files
                                    .Where(f => f.FileSize < 100000L
                                        && !this.ShouldSkipDownload(f.FileName, f.RelativePath, f.FileSize, f.ChecksumType, f.Checksum))
                                    .ToArray();

                                if (files.Length == 0)
                                {
                                    Tracer<MandatoryFileUpdater>.WriteInformation("No files to download. Skipping mandatory variant file download.");

                                    this.OnVariantFileDownloadSkipped();
                                    return;
                                }

                                var batchDownloadTask = new File4BatchDownloadTask(
                                    files,
                                    this.downloadDirectoryPath,
                                    this.dataPackage);

                                // The batch total is recorded before the download starts, so every
                                // progress callback has a total to report against.
                                this.OnVariantFileDownloadStarting(batchDownloadTask.Files.Sum(f => f.FileSize));

                                this.StartDownloadTask(batchDownloadTask, this.OnVariantFileBytesReceived)
                                    .ContinueWith(t2 =>
                                    {
                                        // t2.Exception is set when the download manager reported
                                        // an error, and IsCanceled is set when it reported
                                        // cancellation.
                                        this.OnVariantFileDownloadCompleted(t2.Exception, t2.IsCanceled);
                                    });
                            });

                    // The service chain is started right after the variant request is issued, not
                    // after it finishes.
                    this.OnServiceFileInformationRetrievalStarting();

                    this.fiRe.CreateRepositoryClient().GetProductConfigFileList5Async(
                        this.dataPackage.ProductType,
                        2)
                        .ContinueWith(t =>
                        {
                            this.OnServiceFileInformationRetrievalCompleted(t.Exception);

                            if (t.IsFaulted)
                            {
                                Tracer<MandatoryFileUpdater>.WriteWarning(t.Exception, "GetProductConfigFileList5 call returned an error. Skipping mandatory service file download.");

                                // Both the download and the unzip are marked skipped. Otherwise
                                // the unzip state would stay Undetermined and completion would
                                // never fire.
                                this.OnServiceFileDownloadSkipped();
                                this.OnServiceFileUnzipSkipped();
                                return;
                            }

                            // Every file is placed under "Products/" plus the lower-cased product
                            // type. For example, "RM-123" gives "Products/rm-123", which
                            // GetFullPath maps to the download directory plus "rm-123". Unlike the
                            // variant chain, there is no size limit here.
                            var files = t.Result
                                .Select(f => new File5(f.FileName, "Products/" + this.dataPackage.ProductType.ToLowerInvariant(), f.FileSize, f.DownloadUrl, f.Checksum, f.ChecksumType, f.FileType))
                                .Where(f => !this.ShouldSkipDownload(f.FileName, f.RelativePath, f.FileSize, f.ChecksumType, f.Checksum))
                                .ToArray();

                            if (files.Length == 0)
                            {
                                Tracer<MandatoryFileUpdater>.WriteInformation("No files to download. Skipping mandatory service file download.");

                                this.OnServiceFileDownloadSkipped();
                                this.OnServiceFileUnzipSkipped();
                                return;
                            }

                            var downloadTask = new File5BatchDownloadTask(
                                files,
                                this.downloadDirectoryPath,
                                this.dataPackage.ProductType);

                            this.OnServiceFileDownloadStarting(downloadTask.Files.Sum(f => f.FileSize));

                            this.StartDownloadTask(downloadTask, this.OnServiceFileBytesReceived)
                                .ContinueWith(t2 =>
                                {
                                    this.OnServiceFileDownloadCompleted(t2.Exception, t2.IsCanceled);

                                    // Only a download that ran to completion goes on to unzip. A
                                    // faulted or canceled download skips the unzip.
                                    if (t2.Status != TaskStatus.RanToCompletion)
                                    {
                                        Tracer<MandatoryFileUpdater>.WriteWarning("Mandatory service file download did not run to completion. Skipping mandatory service file unzip.");

                                        this.OnServiceFileUnzipSkipped();
                                        return;
                                    }

                                    // Selects the .zip files by extension, case-insensitively,
                                    // from this batch only. Files filtered out earlier as already
                                    // present are not extracted again.
                                    var zipFilePaths = files
                                        .Where(f => string.Equals(Path.GetExtension(f.FileName), ".zip", StringComparison.OrdinalIgnoreCase))
                                        .Select(f => this.GetFullPath(f.RelativePath, f.FileName))
                                        .ToArray();

                                    if (zipFilePaths.Length == 0)
                                    {
                                        Tracer<MandatoryFileUpdater>.WriteInformation("No files to unzip. Skipping mandatory service file unzip.");

                                        this.OnServiceFileUnzipSkipped();
                                        return;
                                    }

                                    this.OnServiceFileUnzipStarting();

                                    this.StartServiceFileUnzipTask(zipFilePaths)
                                        .ContinueWith(t3 =>
                                        {
                                            // An extraction error arrives here as t3.Exception and
                                            // marks the unzip Faulted.
                                            this.OnServiceFileUnzipCompleted(t3.Exception);
                                        });
                                });
                        });
                });
            }

            /// <summary>
            /// Extracts each archive in turn into the folder that holds it. The first exception
            /// stops the loop and faults the returned task, so later archives are not extracted.
            /// </summary>
            private Task StartServiceFileUnzipTask(IEnumerable<string> zipFilePaths)
            {
                return Task.Factory.StartNew(() =>
                {
                    foreach (string zipFilePath in zipFilePaths)
                    {
                        Sys.Unzip(zipFilePath, Path.GetDirectoryName(zipFilePath));
                    }
                });
            }

            /// <summary>
            /// Turns the shared download manager's events into a Task that completes, faults or
            /// cancels together with this one download.
            /// </summary>
            private Task StartDownloadTask(DownloadTask task, Action<long> progress)
            {
                var completionSource = new TaskCompletionSource<object>();

                EventHandler<DownloadTaskChangedEventArgs> downloadProgressChangedHandler =
                    (s, e) =>
                    {
                        // The manager raises events for every download it runs, so events for
                        // other task Ids are ignored.
                        if (e.Task.Id != task.Id)
                        {
                            return;
                        }

                        progress(e.Task.BytesReceived);
                    };

                // Declared as null first so the lambda can refer to itself when it unsubscribes.
                EventHandler<DownloadTaskChangedEventArgs> downloadCompletedHandler = null;
                downloadCompletedHandler =
                    (s, e) =>
                    {
                        if (e.Task.Id != task.Id)
                        {
                            return;
                        }

                        // Both handlers are removed once this download ends, so they do not stay
                        // attached to the shared manager.
                        this.downloadManager.DownloadCompleted -= downloadCompletedHandler;
                        this.downloadManager.DownloadProgressChanged -= downloadProgressChangedHandler;

                        // Cancellation is checked before the error, so a canceled download that
                        // also carries an error is reported as canceled.
                        if (e.Task.State == DownloadTaskState.Canceled)
                        {
                            completionSource.SetCanceled();
                        }
                        else if (e.Task.Error != null)
                        {
                            completionSource.SetException(e.Task.Error);
                        }
                        else
                        {
                            completionSource.SetResult(null);
                        }
                    };

                // Handlers are attached before StartDownload so that a download finishing quickly
                // cannot raise its completion event unobserved.
                this.downloadManager.DownloadProgressChanged += downloadProgressChangedHandler;
                this.downloadManager.DownloadCompleted += downloadCompletedHandler;
                this.downloadManager.StartDownload(task);

                return completionSource.Task;
            }

            /// <summary>
            /// Undetermined and Started are the only non-terminal values.
            /// </summary>
            private static bool IsCompletionState(OperationState state)
            {
                return state == OperationState.RanToCompletion
                    || state == OperationState.Canceled
                    || state == OperationState.Faulted
                    || state == OperationState.Skipped;
            }

            private void OnVariantFileInformationRetrievalStarting()
            {
                lock (this.syncRoot)
                {
                    this.owner.OnVariantFileInformationRetrievalStarting(this);
                }
            }

            private void OnServiceFileInformationRetrievalStarting()
            {
                lock (this.syncRoot)
                {
                    this.owner.OnServiceFileInformationRetrievalStarting(this);
                }
            }

            /// <summary>
            /// The state, the stored total and the owner's starting event are all handled under the
            /// lock, before any progress for this download can be forwarded.
            /// </summary>
            private void OnVariantFileDownloadStarting(long bytesToReceive)
            {
                lock (this.syncRoot)
                {
                    this.variantFileDownloadState = OperationState.Started;
                    this.variantFileBytesToReceive = bytesToReceive;
                    this.owner.OnVariantFileDownloadStarting(this, bytesToReceive);
                }
            }

            private void OnServiceFileDownloadStarting(long bytesToReceive)
            {
                lock (this.syncRoot)
                {
                    this.serviceFileDownloadState = OperationState.Started;
                    this.serviceFileBytesToReceive = bytesToReceive;
                    this.owner.OnServiceFileDownloadStarting(this, bytesToReceive);
                }
            }

            private void OnServiceFileUnzipStarting()
            {
                lock (this.syncRoot)
                {
                    this.serviceFileUnzipState = OperationState.Started;
                    this.owner.OnServiceFileUnzipStarting(this);
                }
            }

            private void OnVariantFileDownloadSkipped()
            {
                lock (this.syncRoot)
                {
                    this.variantFileDownloadState = OperationState.Skipped;
                    this.EvaluateCompletionState();
                }
            }

            private void OnServiceFileDownloadSkipped()
            {
                lock (this.syncRoot)
                {
                    this.serviceFileDownloadState = OperationState.Skipped;
                    this.EvaluateCompletionState();
                }
            }

            private void OnServiceFileUnzipSkipped()
            {
                lock (this.syncRoot)
                {
                    this.serviceFileUnzipState = OperationState.Skipped;
                    this.EvaluateCompletionState();
                }
            }

            /// <summary>
            /// Forwards the received count as reported by the download task, together with the
            /// total stored in OnVariantFileDownloadStarting.
            /// </summary>
            private void OnVariantFileBytesReceived(long bytesReceived)
            {
                lock (this.syncRoot)
                {
                    this.owner.OnVariantFileDownloadProgressChanged(this, bytesReceived, this.variantFileBytesToReceive);
                }
            }

            private void OnServiceFileBytesReceived(long bytesReceived)
            {
                lock (this.syncRoot)
                {
                    this.owner.OnServiceFileDownloadProgressChanged(this, bytesReceived, this.serviceFileBytesToReceive);
                }
            }

            private void OnVariantFileInformationRetrievalCompleted(Exception error)
            {
                lock (this.syncRoot)
                {
                    this.owner.OnVariantFileInformationRetrievalCompleted(this, error, false);
                }
            }

            private void OnServiceFileInformationRetrievalCompleted(Exception error)
            {
                lock (this.syncRoot)
                {
                    this.owner.OnServiceFileInformationRetrievalCompleted(this, error, false);
                }
            }

            /// <summary>
            /// An error takes precedence over cancellation when choosing the state. The owner still
            /// receives both values exactly as given.
            /// </summary>
            private void OnVariantFileDownloadCompleted(Exception error, bool canceled)
            {
                lock (this.syncRoot)
                {
                    if (error != null)
                    {
                        this.variantFileDownloadState = OperationState.Faulted;
                    }
                    else if (canceled)
                    {
                        this.variantFileDownloadState = OperationState.Canceled;
                    }
                    else
                    {
                        this.variantFileDownloadState = OperationState.RanToCompletion;
                    }

                    this.owner.OnVariantFileDownloadCompleted(this, error, canceled);
                    this.EvaluateCompletionState();
                }
            }

            private void OnServiceFileDownloadCompleted(Exception error, bool canceled)
            {
                lock (this.syncRoot)
                {
                    if (error != null)
                    {
                        this.serviceFileDownloadState = OperationState.Faulted;
                    }
                    else if (canceled)
                    {
                        this.serviceFileDownloadState = OperationState.Canceled;
                    }
                    else
                    {
                        this.serviceFileDownloadState = OperationState.RanToCompletion;
                    }

                    this.owner.OnServiceFileDownloadCompleted(this, error, canceled);
                    this.EvaluateCompletionState();
                }
            }

            /// <summary>
            /// The unzip has no cancellation path, so the owner always receives false for canceled.
            /// </summary>
            private void OnServiceFileUnzipCompleted(Exception error)
            {
                lock (this.syncRoot)
                {
                    if (error != null)
                    {
                        this.serviceFileUnzipState = OperationState.Faulted;
                    }
                    else
                    {
                        this.serviceFileUnzipState = OperationState.RanToCompletion;
                    }

                    this.owner.OnServiceFileUnzipCompleted(this, error, false);
                    this.EvaluateCompletionState();
                }
            }

            /// <summary>
            /// Called after every transition to skipped or completed. The final event always
            /// reports no error and not canceled, whatever the steps returned; individual failures
            /// are visible only through the per-step events.
            /// </summary>
            private void EvaluateCompletionState()
            {
                lock (this.syncRoot)
                {
                    if (IsCompletionState(this.variantFileDownloadState)
                        && IsCompletionState(this.serviceFileDownloadState)
                        && IsCompletionState(this.serviceFileUnzipState))
                    {
                        this.owner.OnMandatoryFileUpdateCompleted(this, null, false);
                    }
                }
            }

            /// <summary>
            /// Strips a leading "Products/" or an exact "Products", ignoring case, so files land
            /// under the download directory itself. For example, ("Products/rm-123", "a.zip") gives
            /// dir\rm-123\a.zip, ("Products", "a.zip") gives dir\a.zip, and other paths are kept as
            /// they are.
            /// </summary>
            private string GetFullPath(string relativePath, string fileName)
            {
                if (relativePath.StartsWith("Products/", StringComparison.OrdinalIgnoreCase))
                {
                    relativePath = relativePath.Substring("Products/".Length);
                }
                else if (relativePath.Equals("Products", StringComparison.OrdinalIgnoreCase))
                {
                    relativePath = string.Empty;
                }

                return Path.Combine(this.downloadDirectoryPath, relativePath, fileName);
            }

            /// <summary>
            /// Returns true only when the local file exists, has the expected length and, for
            /// checksum type 1, has a CRC32 that matches exactly (ordinal comparison). For any
            /// other checksum type, existence and length are enough. For example, a 500-byte file
            /// expected at 500 bytes but with a different CRC32 returns false and is downloaded
            /// again.
            /// </summary>
            private bool ShouldSkipDownload(string fileName, string relativePath, long fileLength, int checksumType, string checksum)
            {
                try
                {
                    string fileFullPath = this.GetFullPath(relativePath, fileName);

                    Sys.FileInfo fileInfo = Sys.FileInfo.FromPath(fileFullPath);

                    if (!fileInfo.Exists)
                    {
                        return false;
                    }

                    if (fileInfo.Length != fileLength)
                    {
                        return false;
                    }

                    if (checksumType == 1) // Crc32
                    {
                        using (Stream fileStream = fileInfo.OpenRead())
                        {
                            return Crc32.CalculateCrc32(fileStream).Equals(checksum, StringComparison.Ordinal);
                        }
                    }

                    return true;
                }
                catch (ArgumentNullException)
                {
                    throw;
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (IOException)
                {
                    return false;
                }
                catch (NotSupportedException)
                {
                    return false;
                }
                catch (System.Security.SecurityException)
                {
                    return false;
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }

            /// <summary>
            /// Undetermined is the default value, held until a chain sets the state.
            /// </summary>
            private enum OperationState
            {
                Undetermined,
                Skipped,
                Started,
                RanToCompletion,
                Faulted,
                Canceled
            }
        }
    }
}
