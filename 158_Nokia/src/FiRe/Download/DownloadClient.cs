/*
 * Downloads the files listed by repository variants, install packets or plain file sequences into
 * a local directory tree. Each download resumes partial transfers and checks the file size and,
 * for checksum type 1, a CRC-32 value. Each full synchronous method validates its arguments,
 * optionally filters the file list, sums the declared sizes for batch progress, then hands files
 * one at a time to the private DownloadFile pair. That pair skips valid existing files, streams
 * into a prefixed temporary file through InternalWebClient and renames it when finished. The
 * Begin/End methods run the same synchronous methods through delegate BeginInvoke and EndInvoke
 * inside AsyncResult wrappers. Proxy and the two timeouts are the only instance state, read
 * whenever a file's web client is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Nokia.DotNet.Utilities.IO;
using Nokia.FiRe.Repository;
using File = Nokia.FiRe.Repository.File;

// ReSharper disable EmptyGeneralCatchClause

namespace Nokia.FiRe.Download
{
    /// <summary>
    /// Apart from Proxy, Timeout and ReadWriteTimeout it keeps nothing between calls. The core
    /// DownloadFile builds a fresh InternalWebClient for every file, so request, range and response
    /// state never carry over from one file to the next.
    /// </summary>
    public sealed class DownloadClient
    {
        /// <summary>
        /// The defaults give 100 seconds to obtain a response and 300 seconds (5 minutes) for each
        /// stream read or write. These match the field defaults inside InternalWebClient. The proxy
        /// starts as the system default.
        /// </summary>
        public DownloadClient()
        {
            Timeout = TimeSpan.FromMilliseconds( 100000 );
            ReadWriteTimeout = TimeSpan.FromMilliseconds( 300000 );
            // WebRequest.DefaultWebProxy is read once here; callers may assign a different proxy
            // before starting a download.
            Proxy = WebRequest.DefaultWebProxy;
        }

        #region IWebProxy

        /// <summary>
        /// Read in the core DownloadFile and assigned to each new InternalWebClient, so a change
        /// made while a batch is running applies from the next file on.
        /// </summary>
        public IWebProxy Proxy { get; set; }

        #endregion

        #region TimeSpans

        /// <summary>
        /// Applied as HttpWebRequest.Timeout for obtaining each response. The core DownloadFile
        /// casts TotalMilliseconds to int, so the value must stay below int.MaxValue milliseconds,
        /// roughly 24.8 days.
        /// </summary>
        public TimeSpan Timeout { get; set; }

        /// <summary>
        /// Applied as HttpWebRequest.ReadWriteTimeout, the limit on each single read from the
        /// response stream; the same int-millisecond limit applies because of the same cast.
        /// </summary>
        public TimeSpan ReadWriteTimeout { get; set; }

        #endregion

        #region Synchronous calls

        #region DownloadVariant

        /// <summary>
        /// Downloads every file of the variant with no progress reporting and no cancellation. Like
        /// the other short overloads in this region, it fills the missing arguments with null and
        /// delegates to the five-argument overload at the end of the region.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant )
        {
            DownloadVariant( directoryName, variant, null, null, null );
        }

        /// <summary>
        /// The filter decides per file whether it is downloaded; rejected files are neither fetched
        /// nor counted in the progress total.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant
            , Predicate<File> filter )
        {
            DownloadVariant( directoryName, variant, filter, null, null );
        }

        /// <summary>
        /// Progress is raised on the calling thread after every chunk written, because the
        /// synchronous path runs the whole transfer inline.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant
            , Action<VariantProgress<Variant, File>> progress )
        {
            DownloadVariant( directoryName, variant, null, progress, null );
        }

        /// <summary>
        /// A cancellation request through the context stops the current file after its next chunk
        /// and skips all remaining files.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant
            , ICancellationContext cancellationContext )
        {
            DownloadVariant( directoryName, variant, null, null, cancellationContext );
        }

        /// <summary>
        /// Filter plus progress; the null context becomes NullCancellationContext in the full
        /// overload.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant
            , Predicate<File> filter, Action<VariantProgress<Variant, File>> progress )
        {
            DownloadVariant( directoryName, variant, filter, progress, null );
        }

        /// <summary>
        /// Filter plus cancellation without progress; the internal progress delegate is still built
        /// and simply ignores reports while progress is null.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant
            , Predicate<File> filter, ICancellationContext cancellationContext )
        {
            DownloadVariant( directoryName, variant, filter, null, cancellationContext );
        }

        /// <summary>
        /// Progress and cancellation over the unfiltered file list of the variant.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant
            , Action<VariantProgress<Variant, File>> progress, ICancellationContext cancellationContext )
        {
            DownloadVariant( directoryName, variant, null, progress, cancellationContext );
        }

        /// <summary>
        /// Validates arguments, filters the variant's files and sums their sizes. Then it downloads
        /// the files in enumeration order into directoryName, each under its own RelativePath. It
        /// returns normally, without an exception, once cancellation has been recorded. Any
        /// exception from a file download ends the method and leaves later files untouched.
        /// </summary>
        public void DownloadVariant( string directoryName, Variant variant, Predicate<File> filter
            , Action<VariantProgress<Variant, File>> progress, ICancellationContext cancellationContext )
        {
            // Only null is rejected here; the path itself is normalised and checked for every file
            // later by CombineWithinDirectory.
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            // variant.Files is dereferenced below, so a null variant has to be stopped before that
            // point.
            if( variant == null )
            {
                throw new ArgumentNullException( "variant" );
            }
            // Substituting the shared NullCancellationContext lets this loop and the web client
            // call IsCanceled and IsCancellationRequested without null checks. That context never
            // reports cancellation.
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // With a null filter this is variant.Files itself; otherwise it is a new List of the
            // accepted files, so the filter runs exactly once per file.
            IEnumerable<File> files = FilterFiles( variant.Files, filter );
            // Summed before any download starts so every progress report has a fixed denominator.
            // Example: files of 1000 and 500 bytes give 1500.
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            // Running total of the sizes of files already handled; the progress lambda adds the
            // current file's on-disk length to it.
            long batchBytesReceived = 0;
            // The explicit enumerator is disposed by using even when a download throws or the loop
            // returns on cancellation.
            using(IEnumerator<File> iterator = files.GetEnumerator())
            {
                // Created on the first iteration and reused for every later file, so one delegate
                // serves the whole call.
                Action<long> progressInternalCallback = null;
                // Declared outside the loop so the single lambda captures this one variable and
                // always sees the file currently being downloaded. If it were declared inside the
                // loop, each iteration would get a fresh variable. The lambda, built on the first
                // pass, would then keep reporting the first file.
                File file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    // These locals only feed the core DownloadFile call below.
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Plain File items carry no checksum. IsFileValid computes a CRC only when the
                    // type is 1, so -1 limits validation to the size comparison.
                    int checksumType = -1;
                    if(progressInternalCallback == null)
                    {
                        // bytesReceived is the current on-disk length of the temporary file, which
                        // includes bytes kept from an earlier interrupted attempt.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                // Example: the total is 1500. After a first file of 1000 bytes and
                                // 200 bytes of the second, batchBytesReceived is 1000. The report
                                // shows 1200 of 1500 overall and 200 of 500 for the current file.
                                progress( new VariantProgress<Variant, File>(
                                    variant, batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File>(
                                                                                                          file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // A null checksum goes along because File has none. Exceptions from the
                    // transfer, such as WebException or the ApplicationException for a bad size,
                    // are not caught here and abort the rest of the batch.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, null, progressInternalCallback, cancellationContext );
                    // Checked after each file. An interrupted file is not added to the running
                    // total, and its partial temporary file stays on disk for a later resume.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // The full declared size is added even when the file was already valid and
                    // skipped without any progress report, keeping the running total in step with
                    // the denominator.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #region DownloadVariant4

        /// <summary>
        /// Counterpart of DownloadVariant for Variant4. Its items are File4, which carry a checksum
        /// type and value that reach IsFileValid both before skipping and after download.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant )
        {
            DownloadVariant4( directoryName, variant, null, null, null );
        }

        /// <summary>
        /// The filter is typed on File4 rather than File.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant
            , Predicate<File4> filter )
        {
            DownloadVariant4( directoryName, variant, filter, null, null );
        }

        /// <summary>
        /// Progress reports are typed VariantProgress&lt;Variant4, File4&gt;.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant
            , Action<VariantProgress<Variant4, File4>> progress )
        {
            DownloadVariant4( directoryName, variant, null, progress, null );
        }

        /// <summary>
        /// Cancellation only; all files, no progress.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant
            , ICancellationContext cancellationContext )
        {
            DownloadVariant4( directoryName, variant, null, null, cancellationContext );
        }

        /// <summary>
        /// Filter and progress, no cancellation.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant
            , Predicate<File4> filter, Action<VariantProgress<Variant4, File4>> progress )
        {
            DownloadVariant4( directoryName, variant, filter, progress, null );
        }

        /// <summary>
        /// Filter and cancellation, no progress.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant
            , Predicate<File4> filter, ICancellationContext cancellationContext )
        {
            DownloadVariant4( directoryName, variant, filter, null, cancellationContext );
        }

        /// <summary>
        /// Progress and cancellation over every file.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant
            , Action<VariantProgress<Variant4, File4>> progress, ICancellationContext cancellationContext )
        {
            DownloadVariant4( directoryName, variant, null, progress, cancellationContext );
        }

        /// <summary>
        /// Same sequence as DownloadVariant, except that each file's ChecksumType and Checksum are
        /// passed on. A file with type 1 must match its CRC-32 text both to be skipped as already
        /// present and to be accepted after download.
        /// </summary>
        public void DownloadVariant4( string directoryName, Variant4 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant4, File4>> progress, ICancellationContext cancellationContext )
        {
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            if( variant == null )
            {
                throw new ArgumentNullException( "variant" );
            }
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // FilterFiles and CalculateTotalBytesToReceive enumerate variant.Files without a null
            // check, so the variant must supply a non-null list.
            IEnumerable<File4> files = FilterFiles( variant.Files, filter );
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            long batchBytesReceived = 0;
            using(IEnumerator<File4> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File4 file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Only type 1 triggers a CRC comparison in IsFileValid; every other value
                    // limits validation to the file length.
                    int checksumType = file.ChecksumType;
                    // Compared ordinally with the unsigned decimal text produced by
                    // CalculateCrc32, so a hex or zero-padded value never matches.
                    string checksum = file.Checksum;
                    if(progressInternalCallback == null)
                    {
                        // The same single shared lambda as in DownloadVariant. It reads
                        // batchBytesReceived and file at call time, so updates made at the end of
                        // each iteration are visible to the next report.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                progress( new VariantProgress<Variant4, File4>(
                                    variant, batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File4>(
                                                                                                          file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // A size or checksum mismatch after download deletes the file and throws
                    // ApplicationException, which ends the batch.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, checksum, progressInternalCallback, cancellationContext );
                    // Stops quietly; the caller has to inspect its own cancellation context to
                    // tell a cancelled run from a finished one.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // Advances by the declared size rather than by bytes actually read, so
                    // progress for the next file starts exactly at the boundary.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #region DownloadVariant5

        /// <summary>
        /// Entry point for Variant5. Its file list holds File4 items, so filtering, progress and
        /// checksum handling match DownloadVariant4.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant )
        {
            DownloadVariant5( directoryName, variant, null, null, null );
        }

        /// <summary>
        /// Filtered Variant5 download with File4 predicate.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant
            , Predicate<File4> filter )
        {
            DownloadVariant5( directoryName, variant, filter, null, null );
        }

        /// <summary>
        /// Reports VariantProgress&lt;Variant5, File4&gt; after each chunk.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant
            , Action<VariantProgress<Variant5, File4>> progress )
        {
            DownloadVariant5( directoryName, variant, null, progress, null );
        }

        /// <summary>
        /// Cancellable Variant5 download of all files.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant
            , ICancellationContext cancellationContext )
        {
            DownloadVariant5( directoryName, variant, null, null, cancellationContext );
        }

        /// <summary>
        /// Filter and progress without cancellation.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant
            , Predicate<File4> filter, Action<VariantProgress<Variant5, File4>> progress )
        {
            DownloadVariant5( directoryName, variant, filter, progress, null );
        }

        /// <summary>
        /// Filter and cancellation without progress.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant
            , Predicate<File4> filter, ICancellationContext cancellationContext )
        {
            DownloadVariant5( directoryName, variant, filter, null, cancellationContext );
        }

        /// <summary>
        /// Progress and cancellation without a filter.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant
            , Action<VariantProgress<Variant5, File4>> progress, ICancellationContext cancellationContext )
        {
            DownloadVariant5( directoryName, variant, null, progress, cancellationContext );
        }

        /// <summary>
        /// Same flow as DownloadVariant4; only the variant type carried into each VariantProgress
        /// report differs.
        /// </summary>
        public void DownloadVariant5( string directoryName, Variant5 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant5, File4>> progress, ICancellationContext cancellationContext )
        {
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            if( variant == null )
            {
                throw new ArgumentNullException( "variant" );
            }
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // Filtering happens once up front. The result is then enumerated twice, once for the
            // total and once for the downloads.
            IEnumerable<File4> files = FilterFiles( variant.Files, filter );
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            long batchBytesReceived = 0;
            // Disposed on every exit, including the early return after cancellation.
            using(IEnumerator<File4> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File4 file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Type 1 enables the CRC-32 check; other values restrict validation to the
                    // size.
                    int checksumType = file.ChecksumType;
                    string checksum = file.Checksum;
                    if(progressInternalCallback == null)
                    {
                        // Built once and shared; it reads the captured file and batchBytesReceived
                        // each time the web client reports.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                // The per-file part reports bytes on disk against that file's
                                // declared size, while the batch part adds all earlier files'
                                // sizes.
                                progress( new VariantProgress<Variant5, File4>(
                                    variant, batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File4>(
                                                                                                          file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // Already valid files return at once without progress calls; others go through
                    // temporary download, rename and validation.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, checksum, progressInternalCallback, cancellationContext );
                    // Cancellation ends the whole Variant5 download after the current file.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // Keeps the running total aligned with totalBytesToReceive.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #region DownloadVariant6

        /// <summary>
        /// Entry point for Variant6, whose files are File4 items handled exactly like Variant4.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant )
        {
            DownloadVariant6( directoryName, variant, null, null, null );
        }

        /// <summary>
        /// Filtered Variant6 download.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant
            , Predicate<File4> filter )
        {
            DownloadVariant6( directoryName, variant, filter, null, null );
        }

        /// <summary>
        /// Progress reported as VariantProgress&lt;Variant6, File4&gt;.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant
            , Action<VariantProgress<Variant6, File4>> progress )
        {
            DownloadVariant6( directoryName, variant, null, progress, null );
        }

        /// <summary>
        /// Cancellable Variant6 download of every file.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant
            , ICancellationContext cancellationContext )
        {
            DownloadVariant6( directoryName, variant, null, null, cancellationContext );
        }

        /// <summary>
        /// Filter and progress, no cancellation.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant
            , Predicate<File4> filter, Action<VariantProgress<Variant6, File4>> progress )
        {
            DownloadVariant6( directoryName, variant, filter, progress, null );
        }

        /// <summary>
        /// Filter and cancellation, no progress.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant
            , Predicate<File4> filter, ICancellationContext cancellationContext )
        {
            DownloadVariant6( directoryName, variant, filter, null, cancellationContext );
        }

        /// <summary>
        /// Progress and cancellation, no filter.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant
            , Action<VariantProgress<Variant6, File4>> progress, ICancellationContext cancellationContext )
        {
            DownloadVariant6( directoryName, variant, null, progress, cancellationContext );
        }

        /// <summary>
        /// Full Variant6 overload. It follows the same path as DownloadVariant4: validate, filter,
        /// total, then download each file with its checksum data.
        /// </summary>
        public void DownloadVariant6( string directoryName, Variant6 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant6, File4>> progress, ICancellationContext cancellationContext )
        {
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            if( variant == null )
            {
                throw new ArgumentNullException( "variant" );
            }
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // A null filter keeps variant.Files as it is; otherwise only accepted files remain, in
            // their original order.
            IEnumerable<File4> files = FilterFiles( variant.Files, filter );
            // Computed once; the denominator does not change even if a file is later skipped as
            // already valid.
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            long batchBytesReceived = 0;
            // Files are processed strictly one after another, never in parallel.
            using(IEnumerator<File4> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File4 file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Checksum type from the file; only 1 makes IsFileValid compute a CRC.
                    int checksumType = file.ChecksumType;
                    // May be null; with type 1 a null checksum never equals the computed text, so
                    // such a file always fails validation.
                    string checksum = file.Checksum;
                    if(progressInternalCallback == null)
                    {
                        // The lambda closes over progress too, so a null progress makes every
                        // report a no-op.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                progress( new VariantProgress<Variant6, File4>(
                                    variant, batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File4>(
                                                                                                          file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // Returns when the file is complete, already present, or when cancellation
                    // stopped it.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, checksum, progressInternalCallback, cancellationContext );
                    // Return without exception leaves the partial temporary file for resumption.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // Adds the declared size of the file just finished.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #region DownloadInstallPacket

        /// <summary>
        /// Downloads the files of an install packet. These are plain File items, so no checksum is
        /// checked and only sizes are compared.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet )
        {
            DownloadInstallPacket( directoryName, packet, null, null, null );
        }

        /// <summary>
        /// Filtered install packet download.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet
            , Predicate<File> filter )
        {
            DownloadInstallPacket( directoryName, packet, filter, null, null );
        }

        /// <summary>
        /// Reports InstallPacketProgress instead of VariantProgress, carrying the packet.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet
            , Action<InstallPacketProgress<InstallPacket, File>> progress )
        {
            DownloadInstallPacket( directoryName, packet, null, progress, null );
        }

        /// <summary>
        /// Cancellable download of the whole packet.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet
            , ICancellationContext cancellationContext )
        {
            DownloadInstallPacket( directoryName, packet, null, null, cancellationContext );
        }

        /// <summary>
        /// Filter and progress, no cancellation.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet
            , Predicate<File> filter, Action<InstallPacketProgress<InstallPacket, File>> progress )
        {
            DownloadInstallPacket( directoryName, packet, filter, progress, null );
        }

        /// <summary>
        /// Filter and cancellation, no progress.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet
            , Predicate<File> filter, ICancellationContext cancellationContext )
        {
            DownloadInstallPacket( directoryName, packet, filter, null, cancellationContext );
        }

        /// <summary>
        /// Progress and cancellation, no filter.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet
            , Action<InstallPacketProgress<InstallPacket, File>> progress, ICancellationContext cancellationContext )
        {
            DownloadInstallPacket( directoryName, packet, null, progress, cancellationContext );
        }

        /// <summary>
        /// Full InstallPacket overload; same flow as DownloadVariant with the packet in place of
        /// the variant.
        /// </summary>
        public void DownloadInstallPacket( string directoryName, InstallPacket packet, Predicate<File> filter
            , Action<InstallPacketProgress<InstallPacket, File>> progress, ICancellationContext cancellationContext )
        {
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            // packet.Files is read below, so a null packet is rejected first.
            if( packet == null )
            {
                throw new ArgumentNullException( "packet" );
            }
            // The shared context never asks for cancellation, so without one every file is
            // attempted.
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // Filtered copy or the packet's own sequence when filter is null.
            IEnumerable<File> files = FilterFiles( packet.Files, filter );
            // Sum of declared sizes; an empty list gives 0 and the loop below does nothing.
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            long batchBytesReceived = 0;
            // Disposed even if a download throws.
            using(IEnumerator<File> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // No checksum for plain File items; -1 bypasses the CRC branch in IsFileValid.
                    int checksumType = -1;
                    if(progressInternalCallback == null)
                    {
                        // Created once; since file lives outside the loop, each report names the
                        // file in progress.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                // Example: in a packet with 300 and 700 byte files, the second
                                // file at 350 bytes on disk reports 650 of 1000.
                                progress( new InstallPacketProgress<InstallPacket, File>(
                                    packet, batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File>(
                                                                                                          file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // Errors from this call propagate and stop the packet download.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, null, progressInternalCallback, cancellationContext );
                    // Checked only between files; cancellation inside a file was already handled
                    // by the web client.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // The full size counts even when the file was skipped as already present.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #region DownloadInstallPacket4

        /// <summary>
        /// Install packet download for InstallPacket4, whose File4 items carry checksum data.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet )
        {
            DownloadInstallPacket4( directoryName, packet, null, null, null );
        }

        /// <summary>
        /// Filter typed on File4.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Predicate<File4> filter )
        {
            DownloadInstallPacket4( directoryName, packet, filter, null, null );
        }

        /// <summary>
        /// Reports InstallPacketProgress&lt;InstallPacket4, File4&gt;.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress )
        {
            DownloadInstallPacket4( directoryName, packet, null, progress, null );
        }

        /// <summary>
        /// Cancellable download of every file.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , ICancellationContext cancellationContext )
        {
            DownloadInstallPacket4( directoryName, packet, null, null, cancellationContext );
        }

        /// <summary>
        /// Filter and progress.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Predicate<File4> filter, Action<InstallPacketProgress<InstallPacket4, File4>> progress )
        {
            DownloadInstallPacket4( directoryName, packet, filter, progress, null );
        }

        /// <summary>
        /// Filter and cancellation.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Predicate<File4> filter, ICancellationContext cancellationContext )
        {
            DownloadInstallPacket4( directoryName, packet, filter, null, cancellationContext );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, ICancellationContext cancellationContext )
        {
            DownloadInstallPacket4( directoryName, packet, null, progress, cancellationContext );
        }

        /// <summary>
        /// Full InstallPacket4 overload; same flow as DownloadInstallPacket, plus checksum
        /// validation for files of type 1.
        /// </summary>
        public void DownloadInstallPacket4( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, ICancellationContext cancellationContext )
        {
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            if( packet == null )
            {
                throw new ArgumentNullException( "packet" );
            }
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // A null filter keeps packet.Files; otherwise the accepted files are copied into a
            // list.
            IEnumerable<File4> files = FilterFiles( packet.Files, filter );
            // Denominator for all progress reports of this packet.
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            long batchBytesReceived = 0;
            using(IEnumerator<File4> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File4 file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Type 1 triggers the CRC check; any other value accepts any content of the
                    // right size.
                    int checksumType = file.ChecksumType;
                    // Must be the unsigned decimal CRC-32 text to match.
                    string checksum = file.Checksum;
                    if(progressInternalCallback == null)
                    {
                        // Shared lambda; it sees the current file and running total through the
                        // captured variables.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                // Reports the packet, overall bytes and the current file's
                                // progress.
                                progress( new InstallPacketProgress<InstallPacket4, File4>(
                                    packet, batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File4>(
                                                                                                          file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // A checksum mismatch after download deletes the file and throws
                    // ApplicationException.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, checksum, progressInternalCallback, cancellationContext );
                    // Stops after the interrupted file without raising an exception.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // Adds the declared size of the finished or skipped file.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #region DownloadFileBatch

        /// <summary>
        /// Downloads an arbitrary sequence of File items that belong to no container. There is no
        /// filter parameter, so the caller pre-filters.
        /// </summary>
        public void DownloadFileBatch( string directoryName, IEnumerable<File> files )
        {
            DownloadFileBatch( directoryName, files, null, null );
        }

        /// <summary>
        /// Reports BatchProgress&lt;File&gt;, which has no container object.
        /// </summary>
        public void DownloadFileBatch( string directoryName, IEnumerable<File> files
            , Action<BatchProgress<File>> progress )
        {
            DownloadFileBatch( directoryName, files, progress, null );
        }

        /// <summary>
        /// Cancellable batch without progress.
        /// </summary>
        public void DownloadFileBatch( string directoryName, IEnumerable<File> files
            , ICancellationContext cancellationContext )
        {
            DownloadFileBatch( directoryName, files, null, cancellationContext );
        }

        /// <summary>
        /// Full batch overload for File items. Unlike the variant methods, it checks files before
        /// directoryName and has no filter step.
        /// </summary>
        public void DownloadFileBatch( string directoryName, IEnumerable<File> files
            , Action<BatchProgress<File>> progress, ICancellationContext cancellationContext )
        {
            // Checked first, so when both arguments are null the exception names files.
            if( files == null )
            {
                throw new ArgumentNullException( "files" );
            }
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            // Replaces a missing context with the shared one that never cancels.
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // The caller's sequence is enumerated here and again below. A lazily generated
            // sequence must yield the same files both times, or the total and the downloads
            // disagree.
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            // Bytes of files already handled in this batch.
            long batchBytesReceived = 0;
            // Second enumeration of the caller's sequence.
            using(IEnumerator<File> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Plain File has no checksum; -1 leaves only the size check.
                    int checksumType = -1;
                    if(progressInternalCallback == null)
                    {
                        // Created once; reports always use the file currently being processed.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                // BatchProgress carries only the overall numbers and the current
                                // file's progress.
                                progress( new BatchProgress<File>(
                                    batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File>(
                                                                                                 file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // Already valid files return immediately; others are downloaded, renamed and
                    // validated.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, null, progressInternalCallback, cancellationContext );
                    // Ends the batch after the file whose transfer noticed the cancellation.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // Adds the declared size whether the file was downloaded or skipped.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #region DownloadFile4Batch

        /// <summary>
        /// Batch download for File4 items, including checksum validation for type 1.
        /// </summary>
        public void DownloadFile4Batch( string directoryName, IEnumerable<File4> files )
        {
            DownloadFile4Batch( directoryName, files, null, null );
        }

        /// <summary>
        /// Reports BatchProgress&lt;File4&gt;.
        /// </summary>
        public void DownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , Action<BatchProgress<File4>> progress )
        {
            DownloadFile4Batch( directoryName, files, progress, null );
        }

        /// <summary>
        /// Cancellable batch without progress.
        /// </summary>
        public void DownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , ICancellationContext cancellationContext )
        {
            DownloadFile4Batch( directoryName, files, null, cancellationContext );
        }

        /// <summary>
        /// Full File4 batch overload; same flow as DownloadFileBatch, with checksum data passed on.
        /// </summary>
        public void DownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , Action<BatchProgress<File4>> progress, ICancellationContext cancellationContext )
        {
            // files is checked before directoryName.
            if( files == null )
            {
                throw new ArgumentNullException( "files" );
            }
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // The sequence is enumerated here and again in the loop, so it must be repeatable.
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            long batchBytesReceived = 0;
            using(IEnumerator<File4> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File4 file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Only type 1 makes IsFileValid compute and compare the CRC-32.
                    int checksumType = file.ChecksumType;
                    // Compared ordinally with the decimal CRC text.
                    string checksum = file.Checksum;
                    if(progressInternalCallback == null)
                    {
                        // One delegate for the whole batch; it reads the captured file and running
                        // total at report time.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                // Overall position is the sum of earlier files' sizes plus the
                                // current file's on-disk length.
                                progress( new BatchProgress<File4>(
                                    batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File4>(
                                                                                                 file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // Exceptions here end the batch without touching later files.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, checksum, progressInternalCallback, cancellationContext );
                    // Quiet return on cancellation; later files are not attempted.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // Keeps the overall position aligned with the precomputed total.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion
        
        #region DownloadFile5Batch

        /// <summary>
        /// Batch download for File5 items; they expose the same path, URL, size and checksum
        /// members used for File4.
        /// </summary>
        public void DownloadFile5Batch( string directoryName, IEnumerable<File5> files )
        {
            DownloadFile5Batch( directoryName, files, null, null );
        }

        /// <summary>
        /// Reports BatchProgress&lt;File5&gt;.
        /// </summary>
        public void DownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , Action<BatchProgress<File5>> progress )
        {
            DownloadFile5Batch( directoryName, files, progress, null );
        }

        /// <summary>
        /// Cancellable File5 batch without progress.
        /// </summary>
        public void DownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , ICancellationContext cancellationContext )
        {
            DownloadFile5Batch( directoryName, files, null, cancellationContext );
        }

        /// <summary>
        /// Full File5 batch overload; same flow as DownloadFile4Batch.
        /// </summary>
        public void DownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , Action<BatchProgress<File5>> progress, ICancellationContext cancellationContext )
        {
            // files is checked before directoryName.
            if( files == null )
            {
                throw new ArgumentNullException( "files" );
            }
            if( directoryName == null )
            {
                throw new ArgumentNullException( "directoryName" );
            }
            if( cancellationContext == null )
            {
                cancellationContext = NullCancellationContext.Instance;
            }

            // Uses the File5 overload of CalculateTotalBytesToReceive, picked by the sequence's
            // element type.
            long totalBytesToReceive = CalculateTotalBytesToReceive( files );
            long batchBytesReceived = 0;
            using(IEnumerator<File5> iterator = files.GetEnumerator())
            {
                Action<long> progressInternalCallback = null;
                File5 file;
                while(iterator.MoveNext())
                {
                    file = iterator.Current;
                    string directory = directoryName;
                    string relativePath = file.RelativePath;
                    string fileName = file.FileName;
                    string downloadUrl = file.DownloadUrl;
                    long fileSize = file.FileSize;
                    // Type 1 enables the CRC check in IsFileValid.
                    int checksumType = file.ChecksumType;
                    // Must be decimal CRC-32 text for a type 1 file to be accepted.
                    string checksum = file.Checksum;
                    if(progressInternalCallback == null)
                    {
                        // Shared lambda built on the first file.
                        progressInternalCallback = bytesReceived =>
                        {
                            if(progress != null)
                            {
                                // Example: the batch total is 2048. With a first file of 1024
                                // bytes done and 512 bytes of the second on disk, it reports 1536
                                // of 2048.
                                progress( new BatchProgress<File5>(
                                    batchBytesReceived + bytesReceived, totalBytesToReceive, new FileProgress<File5>(
                                                                                                 file, bytesReceived, file.FileSize ) ) );
                            }
                        };
                    }
                    // Core download of one File5 item.
                    DownloadFile( directory, relativePath, fileName, downloadUrl, fileSize
                        , checksumType, checksum, progressInternalCallback, cancellationContext );
                    // Cancellation stops the batch after this file.
                    if(cancellationContext.IsCanceled)
                    {
                        return;
                    }
                    // Adds the declared size of this file.
                    batchBytesReceived += file.FileSize;
                }
            }
        }

        #endregion

        #endregion

        #region Asynchronous calls

        #region DownloadVariant

        /// <summary>
        /// Starts DownloadVariant on a thread-pool thread through delegate BeginInvoke, with no
        /// filter, progress, cancellation or completion callback. The returned object must be
        /// passed to EndDownloadVariant.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant )
        {
            return BeginDownloadVariant( directoryName, variant, null, null, null, null, null );
        }

        /// <summary>
        /// callback is handed to asyncResult.GetAsyncCallback before BeginInvoke; state is passed
        /// to BeginInvoke as the async state object.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant( directoryName, variant, null, null, null, callback, state );
        }

        /// <summary>
        /// The filter runs on the worker thread.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , Predicate<File> filter )
        {
            return BeginDownloadVariant( directoryName, variant, filter, null, null, null, null );
        }

        /// <summary>
        /// Filter together with a completion callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , Predicate<File> filter, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant( directoryName, variant, filter, null, null, callback, state );
        }

        /// <summary>
        /// progress is invoked on the worker thread, so code that touches a UI must marshal its
        /// updates.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , Action<VariantProgress<Variant, File>> progress )
        {
            return BeginDownloadVariant( directoryName, variant, null, progress, null, null, null );
        }

        /// <summary>
        /// Progress with completion callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , Action<VariantProgress<Variant, File>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant( directoryName, variant, null, progress, null, callback, state );
        }

        /// <summary>
        /// The context may be cancelled from any thread; the worker polls it between chunks and
        /// during open retries.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant( directoryName, variant, null, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation with completion callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant( directoryName, variant, null, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Filter and progress, no cancellation or callback.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant, Predicate<File> filter
            , Action<VariantProgress<Variant, File>> progress )
        {
            return BeginDownloadVariant( directoryName, variant, filter, progress, null, null, null );
        }

        /// <summary>
        /// Filter, progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant, Predicate<File> filter
            , Action<VariantProgress<Variant, File>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant( directoryName, variant, filter, progress, null, callback, state );
        }

        /// <summary>
        /// Filter and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant, Predicate<File> filter
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant( directoryName, variant, filter, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant, Predicate<File> filter
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant( directoryName, variant, filter, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , Action<VariantProgress<Variant, File>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant( directoryName, variant, null, progress, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant
            , Action<VariantProgress<Variant, File>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant( directoryName, variant, null, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, progress and cancellation without a completion callback.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant, Predicate<File> filter
            , Action<VariantProgress<Variant, File>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant( directoryName, variant, filter, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the five-argument DownloadVariant in an AsyncResult and starts it with
        /// BeginInvoke. Argument checks run on the worker, so an ArgumentNullException for
        /// directoryName or variant only surfaces when EndDownloadVariant is called.
        /// </summary>
        public IAsyncResult BeginDownloadVariant( string directoryName, Variant variant, Predicate<File> filter
            , Action<VariantProgress<Variant, File>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // The method group converts to DownloadVariantCallback, and that delegate's signature
            // selects the five-parameter overload.
            AsyncResult<DownloadVariantCallback> asyncResult = new AsyncResult<DownloadVariantCallback>( DownloadVariant );
            // BaseResult keeps the delegate's own IAsyncResult, which EndDownloadVariant needs for
            // EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, variant, filter, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // The wrapper is returned rather than the delegate result; it has to go back to
            // EndDownloadVariant and to no other End method.
            return asyncResult;
        }

        /// <summary>
        /// Its parameter list must match the full synchronous DownloadVariant exactly for the
        /// method group conversion to compile.
        /// </summary>
        private delegate void DownloadVariantCallback( string directoryName, Variant variant, Predicate<File> filter
            , Action<VariantProgress<Variant, File>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadVariant4

        /// <summary>
        /// Starts DownloadVariant4 on a thread-pool thread; pair it with EndDownloadVariant4.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant )
        {
            return BeginDownloadVariant4( directoryName, variant, null, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state without other options.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant4( directoryName, variant, null, null, null, callback, state );
        }

        /// <summary>
        /// Filter evaluated on the worker thread.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , Predicate<File4> filter )
        {
            return BeginDownloadVariant4( directoryName, variant, filter, null, null, null, null );
        }

        /// <summary>
        /// Filter plus callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , Predicate<File4> filter, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant4( directoryName, variant, filter, null, null, callback, state );
        }

        /// <summary>
        /// Progress raised on the worker thread.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , Action<VariantProgress<Variant4, File4>> progress )
        {
            return BeginDownloadVariant4( directoryName, variant, null, progress, null, null, null );
        }

        /// <summary>
        /// Progress plus callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , Action<VariantProgress<Variant4, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant4( directoryName, variant, null, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation polled by the worker.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant4( directoryName, variant, null, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation plus callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant4( directoryName, variant, null, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Filter and progress.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant4, File4>> progress )
        {
            return BeginDownloadVariant4( directoryName, variant, filter, progress, null, null, null );
        }

        /// <summary>
        /// Filter, progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant4, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant4( directoryName, variant, filter, progress, null, callback, state );
        }

        /// <summary>
        /// Filter and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant, Predicate<File4> filter
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant4( directoryName, variant, filter, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant, Predicate<File4> filter
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant4( directoryName, variant, filter, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , Action<VariantProgress<Variant4, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant4( directoryName, variant, null, progress, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant
            , Action<VariantProgress<Variant4, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant4( directoryName, variant, null, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant4, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant4( directoryName, variant, filter, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the full DownloadVariant4 and starts it asynchronously. Null checks and checksum
        /// failures only reach the caller through EndDownloadVariant4.
        /// </summary>
        public IAsyncResult BeginDownloadVariant4( string directoryName, Variant4 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant4, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // The DownloadVariant4Callback signature picks the five-parameter overload from the
            // method group.
            AsyncResult<DownloadVariant4Callback> asyncResult = new AsyncResult<DownloadVariant4Callback>( DownloadVariant4 );
            // The delegate's IAsyncResult is stored for the later EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, variant, filter, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadVariant4.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadVariant4 signature.
        /// </summary>
        private delegate void DownloadVariant4Callback( string directoryName, Variant4 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant4, File4>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadVariant5

        /// <summary>
        /// Starts DownloadVariant5 on a thread-pool thread; pair it with EndDownloadVariant5.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant )
        {
            return BeginDownloadVariant5( directoryName, variant, null, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state only.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant5( directoryName, variant, null, null, null, callback, state );
        }

        /// <summary>
        /// Filter only.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , Predicate<File4> filter )
        {
            return BeginDownloadVariant5( directoryName, variant, filter, null, null, null, null );
        }

        /// <summary>
        /// Filter, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , Predicate<File4> filter, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant5( directoryName, variant, filter, null, null, callback, state );
        }

        /// <summary>
        /// Progress only, invoked on the worker thread.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , Action<VariantProgress<Variant5, File4>> progress )
        {
            return BeginDownloadVariant5( directoryName, variant, null, progress, null, null, null );
        }

        /// <summary>
        /// Progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , Action<VariantProgress<Variant5, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant5( directoryName, variant, null, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation only.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant5( directoryName, variant, null, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant5( directoryName, variant, null, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Filter and progress.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant5, File4>> progress )
        {
            return BeginDownloadVariant5( directoryName, variant, filter, progress, null, null, null );
        }

        /// <summary>
        /// Filter, progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant5, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant5( directoryName, variant, filter, progress, null, callback, state );
        }

        /// <summary>
        /// Filter and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant, Predicate<File4> filter
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant5( directoryName, variant, filter, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant, Predicate<File4> filter
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant5( directoryName, variant, filter, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , Action<VariantProgress<Variant5, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant5( directoryName, variant, null, progress, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant
            , Action<VariantProgress<Variant5, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant5( directoryName, variant, null, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant5, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant5( directoryName, variant, filter, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the full DownloadVariant5 and runs it through BeginInvoke. Exceptions from the
        /// worker reappear at EndDownloadVariant5.
        /// </summary>
        public IAsyncResult BeginDownloadVariant5( string directoryName, Variant5 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant5, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // Method group converted to DownloadVariant5Callback.
            AsyncResult<DownloadVariant5Callback> asyncResult = new AsyncResult<DownloadVariant5Callback>( DownloadVariant5 );
            // Keeps the delegate's IAsyncResult for EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, variant, filter, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadVariant5.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadVariant5 signature.
        /// </summary>
        private delegate void DownloadVariant5Callback( string directoryName, Variant5 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant5, File4>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadVariant6

        /// <summary>
        /// Starts DownloadVariant6 on a thread-pool thread; pair it with EndDownloadVariant6.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant )
        {
            return BeginDownloadVariant6( directoryName, variant, null, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state only.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant6( directoryName, variant, null, null, null, callback, state );
        }

        /// <summary>
        /// Filter only.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , Predicate<File4> filter )
        {
            return BeginDownloadVariant6( directoryName, variant, filter, null, null, null, null );
        }

        /// <summary>
        /// Filter, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , Predicate<File4> filter, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant6( directoryName, variant, filter, null, null, callback, state );
        }

        /// <summary>
        /// Progress only.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , Action<VariantProgress<Variant6, File4>> progress )
        {
            return BeginDownloadVariant6( directoryName, variant, null, progress, null, null, null );
        }

        /// <summary>
        /// Progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , Action<VariantProgress<Variant6, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant6( directoryName, variant, null, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation only.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant6( directoryName, variant, null, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant6( directoryName, variant, null, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Filter and progress.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant6, File4>> progress )
        {
            return BeginDownloadVariant6( directoryName, variant, filter, progress, null, null, null );
        }

        /// <summary>
        /// Filter, progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant6, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant6( directoryName, variant, filter, progress, null, callback, state );
        }

        /// <summary>
        /// Filter and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant, Predicate<File4> filter
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant6( directoryName, variant, filter, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant, Predicate<File4> filter
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadVariant6( directoryName, variant, filter, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , Action<VariantProgress<Variant6, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            return BeginDownloadVariant6( directoryName, variant, null, progress, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant
            , Action<VariantProgress<Variant6, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant6( directoryName, variant, null, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant6, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadVariant6( directoryName, variant, filter, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the full DownloadVariant6 and starts it asynchronously; its errors surface at
        /// EndDownloadVariant6.
        /// </summary>
        public IAsyncResult BeginDownloadVariant6( string directoryName, Variant6 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant6, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // The DownloadVariant6Callback signature selects the five-parameter overload.
            AsyncResult<DownloadVariant6Callback> asyncResult = new AsyncResult<DownloadVariant6Callback>( DownloadVariant6 );
            // Stores the delegate result for the matching EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, variant, filter, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadVariant6.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadVariant6 signature.
        /// </summary>
        private delegate void DownloadVariant6Callback( string directoryName, Variant6 variant, Predicate<File4> filter
            , Action<VariantProgress<Variant6, File4>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadInstallPacket

        /// <summary>
        /// Starts DownloadInstallPacket on a thread-pool thread; pair it with
        /// EndDownloadInstallPacket.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state only.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, null, null, callback, state );
        }

        /// <summary>
        /// Filter only.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , Predicate<File> filter )
        {
            return BeginDownloadInstallPacket( directoryName, packet, filter, null, null, null, null );
        }

        /// <summary>
        /// Filter, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , Predicate<File> filter, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket( directoryName, packet, filter, null, null, callback, state );
        }

        /// <summary>
        /// Progress only, raised on the worker thread.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , Action<InstallPacketProgress<InstallPacket, File>> progress )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, progress, null, null, null );
        }

        /// <summary>
        /// Progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , Action<InstallPacketProgress<InstallPacket, File>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation only.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Filter and progress.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet, Predicate<File> filter
            , Action<InstallPacketProgress<InstallPacket, File>> progress )
        {
            return BeginDownloadInstallPacket( directoryName, packet, filter, progress, null, null, null );
        }

        /// <summary>
        /// Filter, progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet, Predicate<File> filter
            , Action<InstallPacketProgress<InstallPacket, File>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket( directoryName, packet, filter, progress, null, callback, state );
        }

        /// <summary>
        /// Filter and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet, Predicate<File> filter
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket( directoryName, packet, filter, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet, Predicate<File> filter
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket( directoryName, packet, filter, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , Action<InstallPacketProgress<InstallPacket, File>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, progress, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet
            , Action<InstallPacketProgress<InstallPacket, File>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket( directoryName, packet, null, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet, Predicate<File> filter
            , Action<InstallPacketProgress<InstallPacket, File>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket( directoryName, packet, filter, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the full DownloadInstallPacket and starts it with BeginInvoke. A null packet is
        /// only reported when EndDownloadInstallPacket is called.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket( string directoryName, InstallPacket packet, Predicate<File> filter
            , Action<InstallPacketProgress<InstallPacket, File>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // The DownloadInstallPacketCallback signature selects the five-parameter overload.
            AsyncResult<DownloadInstallPacketCallback> asyncResult = new AsyncResult<DownloadInstallPacketCallback>( DownloadInstallPacket );
            // Keeps the delegate result for EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, packet, filter, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadInstallPacket.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadInstallPacket signature.
        /// </summary>
        private delegate void DownloadInstallPacketCallback( string directoryName, InstallPacket packet, Predicate<File> filter
            , Action<InstallPacketProgress<InstallPacket, File>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadInstallPacket4

        /// <summary>
        /// Starts DownloadInstallPacket4 on a thread-pool thread; pair it with
        /// EndDownloadInstallPacket4.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state only.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, null, null, callback, state );
        }

        /// <summary>
        /// Filter only.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Predicate<File4> filter )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, filter, null, null, null, null );
        }

        /// <summary>
        /// Filter, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Predicate<File4> filter, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, filter, null, null, callback, state );
        }

        /// <summary>
        /// Progress only.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, progress, null, null, null );
        }

        /// <summary>
        /// Progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation only.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Filter and progress.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, filter, progress, null, null, null );
        }

        /// <summary>
        /// Filter, progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, filter, progress, null, callback, state );
        }

        /// <summary>
        /// Filter and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, filter, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, filter, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress, cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, progress, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, null, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Filter, progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadInstallPacket4( directoryName, packet, filter, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the full DownloadInstallPacket4 and starts it asynchronously; checksum failures
        /// surface at EndDownloadInstallPacket4.
        /// </summary>
        public IAsyncResult BeginDownloadInstallPacket4( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // Method group converted to DownloadInstallPacket4Callback.
            AsyncResult<DownloadInstallPacket4Callback> asyncResult = new AsyncResult<DownloadInstallPacket4Callback>( DownloadInstallPacket4 );
            // Keeps the delegate result for EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, packet, filter, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadInstallPacket4.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadInstallPacket4 signature.
        /// </summary>
        private delegate void DownloadInstallPacket4Callback( string directoryName, InstallPacket4 packet, Predicate<File4> filter
            , Action<InstallPacketProgress<InstallPacket4, File4>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadFileBatch

        /// <summary>
        /// Starts DownloadFileBatch on a thread-pool thread. The files sequence is enumerated on
        /// the worker, so the caller must not change it until the download ends.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files )
        {
            return BeginDownloadFileBatch( directoryName, files, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state only.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files
            , AsyncCallback callback, object state )
        {
            return BeginDownloadFileBatch( directoryName, files, null, null, callback, state );
        }

        /// <summary>
        /// Progress only.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files
            , Action<BatchProgress<File>> progress )
        {
            return BeginDownloadFileBatch( directoryName, files, progress, null, null, null );
        }

        /// <summary>
        /// Progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files
            , Action<BatchProgress<File>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadFileBatch( directoryName, files, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation only.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadFileBatch( directoryName, files, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadFileBatch( directoryName, files, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files
            , Action<BatchProgress<File>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadFileBatch( directoryName, files, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the four-argument DownloadFileBatch and starts it with BeginInvoke; a null files
        /// argument surfaces at EndDownloadFileBatch.
        /// </summary>
        public IAsyncResult BeginDownloadFileBatch( string directoryName, IEnumerable<File> files
            , Action<BatchProgress<File>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // The DownloadFileBatchCallback signature picks the four-parameter overload.
            AsyncResult<DownloadFileBatchCallback> asyncResult = new AsyncResult<DownloadFileBatchCallback>( DownloadFileBatch );
            // Keeps the delegate result for EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, files, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadFileBatch.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadFileBatch signature.
        /// </summary>
        private delegate void DownloadFileBatchCallback( string directoryName, IEnumerable<File> files
            , Action<BatchProgress<File>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadFile4Batch

        /// <summary>
        /// Starts DownloadFile4Batch on a thread-pool thread; the sequence is read on the worker.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files )
        {
            return BeginDownloadFile4Batch( directoryName, files, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state only.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , AsyncCallback callback, object state )
        {
            return BeginDownloadFile4Batch( directoryName, files, null, null, callback, state );
        }

        /// <summary>
        /// Progress only.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , Action<BatchProgress<File4>> progress )
        {
            return BeginDownloadFile4Batch( directoryName, files, progress, null, null, null );
        }

        /// <summary>
        /// Progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , Action<BatchProgress<File4>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadFile4Batch( directoryName, files, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation only.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadFile4Batch( directoryName, files, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadFile4Batch( directoryName, files, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , Action<BatchProgress<File4>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadFile4Batch( directoryName, files, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the full DownloadFile4Batch and starts it asynchronously; its errors surface at
        /// EndDownloadFile4Batch.
        /// </summary>
        public IAsyncResult BeginDownloadFile4Batch( string directoryName, IEnumerable<File4> files
            , Action<BatchProgress<File4>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // Method group converted to DownloadFile4BatchCallback.
            AsyncResult<DownloadFile4BatchCallback> asyncResult = new AsyncResult<DownloadFile4BatchCallback>( DownloadFile4Batch );
            // Keeps the delegate result for EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, files, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadFile4Batch.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadFile4Batch signature.
        /// </summary>
        private delegate void DownloadFile4BatchCallback( string directoryName, IEnumerable<File4> files
            , Action<BatchProgress<File4>> progress, ICancellationContext cancellationContext );

        #endregion

        #region DownloadFile5Batch

        /// <summary>
        /// Starts DownloadFile5Batch on a thread-pool thread; the sequence is read on the worker.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files )
        {
            return BeginDownloadFile5Batch( directoryName, files, null, null, null, null );
        }

        /// <summary>
        /// Completion callback and state only.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , AsyncCallback callback, object state )
        {
            return BeginDownloadFile5Batch( directoryName, files, null, null, callback, state );
        }

        /// <summary>
        /// Progress only.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , Action<BatchProgress<File5>> progress )
        {
            return BeginDownloadFile5Batch( directoryName, files, progress, null, null, null );
        }

        /// <summary>
        /// Progress, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , Action<BatchProgress<File5>> progress, AsyncCallback callback, object state )
        {
            return BeginDownloadFile5Batch( directoryName, files, progress, null, callback, state );
        }

        /// <summary>
        /// Cancellation only.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , ICancellationContext cancellationContext )
        {
            return BeginDownloadFile5Batch( directoryName, files, null, cancellationContext, null, null );
        }

        /// <summary>
        /// Cancellation, callback and state.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , ICancellationContext cancellationContext, AsyncCallback callback, object state )
        {
            return BeginDownloadFile5Batch( directoryName, files, null, cancellationContext, callback, state );
        }

        /// <summary>
        /// Progress and cancellation.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , Action<BatchProgress<File5>> progress, ICancellationContext cancellationContext )
        {
            return BeginDownloadFile5Batch( directoryName, files, progress, cancellationContext, null, null );
        }

        /// <summary>
        /// Wraps the full DownloadFile5Batch and starts it asynchronously; its errors surface at
        /// EndDownloadFile5Batch.
        /// </summary>
        public IAsyncResult BeginDownloadFile5Batch( string directoryName, IEnumerable<File5> files
            , Action<BatchProgress<File5>> progress, ICancellationContext cancellationContext
            , AsyncCallback callback, object state )
        {
            // Method group converted to DownloadFile5BatchCallback.
            AsyncResult<DownloadFile5BatchCallback> asyncResult = new AsyncResult<DownloadFile5BatchCallback>( DownloadFile5Batch );
            // Keeps the delegate result for EndInvoke.
            asyncResult.BaseResult = asyncResult.Target.BeginInvoke( directoryName, files, progress
                , cancellationContext, asyncResult.GetAsyncCallback( callback ), state );
            // Must be passed to EndDownloadFile5Batch.
            return asyncResult;
        }

        /// <summary>
        /// Mirrors the full synchronous DownloadFile5Batch signature.
        /// </summary>
        private delegate void DownloadFile5BatchCallback( string directoryName, IEnumerable<File5> files
            , Action<BatchProgress<File5>> progress, ICancellationContext cancellationContext );

        #endregion

        #region End

        /// <summary>
        /// Blocks until the work started by BeginDownloadVariant has finished. EndInvoke rethrows
        /// any exception raised on the worker, including argument and download errors. Call it once
        /// for each Begin call.
        /// </summary>
        public void EndDownloadVariant( IAsyncResult asyncResult )
        {
            // Recovers the typed wrapper from the caller's IAsyncResult so that Target and
            // BaseResult are reachable.
            AsyncResult<DownloadVariantCallback> result = AsyncResultUtility.GetAsyncResult<DownloadVariantCallback>( asyncResult );
            // EndInvoke must receive the delegate's own result stored in BaseResult, not the
            // wrapper.
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadVariant4 and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadVariant4( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadVariant4Callback> result = AsyncResultUtility.GetAsyncResult<DownloadVariant4Callback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadVariant5 and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadVariant5( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadVariant5Callback> result = AsyncResultUtility.GetAsyncResult<DownloadVariant5Callback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadVariant6 and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadVariant6( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadVariant6Callback> result = AsyncResultUtility.GetAsyncResult<DownloadVariant6Callback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadInstallPacket and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadInstallPacket( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadInstallPacketCallback> result = AsyncResultUtility.GetAsyncResult<DownloadInstallPacketCallback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadInstallPacket4 and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadInstallPacket4( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadInstallPacket4Callback> result = AsyncResultUtility.GetAsyncResult<DownloadInstallPacket4Callback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadFileBatch and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadFileBatch( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadFileBatchCallback> result = AsyncResultUtility.GetAsyncResult<DownloadFileBatchCallback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadFile4Batch and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadFile4Batch( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadFile4BatchCallback> result = AsyncResultUtility.GetAsyncResult<DownloadFile4BatchCallback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        /// <summary>
        /// Completes BeginDownloadFile5Batch and rethrows its worker exceptions.
        /// </summary>
        public void EndDownloadFile5Batch( IAsyncResult asyncResult )
        {
            AsyncResult<DownloadFile5BatchCallback> result = AsyncResultUtility.GetAsyncResult<DownloadFile5BatchCallback>( asyncResult );
            result.Target.EndInvoke( result.BaseResult );
        }

        #endregion

        #endregion

        #region Utility

        /// <summary>
        /// Returns the input unchanged when filter is null. Otherwise it builds a List of the
        /// accepted items in their original order. An empty input gives an empty list, and a null
        /// files argument fails as soon as it is enumerated.
        /// </summary>
        private static IEnumerable<TFile> FilterFiles<TFile>( IEnumerable<TFile> files, Predicate<TFile> filter )
        {
            if( filter == null ) {
                return files; }

            // create a list object copy of enumerable object with the files that pass the test
            List<TFile> filteredFiles = new List<TFile>();
            // The filter is called once per file here; later passes over the result do not call it
            // again.
            foreach( TFile file in files )
            {
                if( filter( file ) ) {
                    filteredFiles.Add( file ); }
            }
            return filteredFiles;
        }

        /// <summary>
        /// Sum of declared sizes for File5 items; an empty sequence gives 0.
        /// </summary>
        private static long CalculateTotalBytesToReceive( IEnumerable<File5> files )
        {
            long result = 0;
            foreach( File5 file in files ) {
                result += file.FileSize; }
            return result;
        }

        /// <summary>
        /// Same sum for File4 items. The compiler picks the overload from the static element type
        /// of the sequence.
        /// </summary>
        private static long CalculateTotalBytesToReceive( IEnumerable<File4> files )
        {
            long result = 0;
            foreach( File4 file in files ) {
                result += file.FileSize; }
            return result;
        }

        /// <summary>
        /// Same sum for plain File items.
        /// </summary>
        private static long CalculateTotalBytesToReceive( IEnumerable<File> files )
        {
            long result = 0;
            foreach( File file in files ) {
                result += file.FileSize; }
            return result;
        }

        /// <summary>
        /// Reports whether fullFileName exists with exactly fileSize bytes and, when checksumType
        /// is 1, a CRC-32 text equal to checksum. With deleteInvalidFile true, a file that exists
        /// but fails either test is deleted before false is returned. A missing file simply yields
        /// false.
        /// </summary>
        private static bool IsFileValid( string fullFileName, long fileSize, int checksumType, string checksum
            , bool deleteInvalidFile )
        {
            // A fresh FileInfo reads the current state from disk, so any stale FileInfo held by
            // the caller does not matter.
            FileInfo fileInfo = new FileInfo( fullFileName );
            if( !fileInfo.Exists ) {
                return false; }

            // compare size
            if( fileInfo.Length != fileSize )
            {
                if(deleteInvalidFile) {
                    System.IO.File.Delete( fullFileName ); }
                return false;
            }
            // Only checksum type 1 is checked. Other types, including the -1 passed for plain File
            // items, accept any content of the right size.
            const int crc32 = 1;
            if( crc32 == checksumType )
            {
                // Reads the whole file again, so validating a large file costs a full pass over
                // it.
                string crc = CalculateCrc32( fullFileName );
                // Ordinal comparison against decimal text. With type 1 and a null checksum this
                // never matches, so the file is deleted and rejected.
                if( !String.Equals( checksum, crc, StringComparison.Ordinal ) )
                {
                    if( deleteInvalidFile ) {
                        System.IO.File.Delete( fullFileName ); }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the temporary download path in the same directory as the final file, with ~
        /// prepended and .!ecl appended to the name. Example: directory D, relativePath sub and
        /// fileName a.bin give D\sub\~a.bin.!ecl. It creates the directory as a side effect.
        /// </summary>
        private static string GetMangledFilePath( string downloadDirectory, string relativePath, string fileName )
        {
            string directory = EnsureDirectoryExists( downloadDirectory, relativePath );
            // The decorated name also goes through CombineWithinDirectory, so a fileName with ..
            // segments that leave the directory throws ArgumentException.
            return CombineWithinDirectory( directory, "~" + fileName + ".!ecl" );
        }

        /// <summary>
        /// Final path of a file under downloadDirectory and relativePath. Like GetMangledFilePath,
        /// it creates the directory as a side effect.
        /// </summary>
        private static string GetFullName( string downloadDirectory, string relativePath, string fileName )
        {
            string directory = EnsureDirectoryExists( downloadDirectory, relativePath );
            return CombineWithinDirectory( directory, fileName );
        }

        /// <summary>
        /// Computes the table-driven CRC-32 with the reflected polynomial below, an all-ones start
        /// value and a final inversion, and returns it as unsigned decimal text. The 256-entry
        /// table is rebuilt on every call.
        /// </summary>
        private static string CalculateCrc32( string fileName )
        {
            const uint polynomial = 0xEDB88320;
            uint[] crc32Table = new uint[256];
            // Each entry is the CRC of one byte value. It takes eight rounds of shifting right,
            // XORing with the polynomial whenever the bit shifted out was 1.
            for( uint tableElementIndex = 0; tableElementIndex < 256; ++tableElementIndex )
            {
                uint crc32Table2 = tableElementIndex;
                for( int byteIndex = 8; byteIndex > 0; --byteIndex )
                {
                    if( ( crc32Table2 & 1 ) == 1 ) {
                        crc32Table2 = ( crc32Table2 >> 1 ) ^ polynomial; }
                    else {
                        crc32Table2 >>= 1; }
                }
                crc32Table[tableElementIndex] = crc32Table2;
            }
            // Starting from all ones makes leading zero bytes still change the result.
            uint result = UInt32.MaxValue;
            // A 64 KiB read size; a new buffer is allocated for every read.
            const int bufferSize = 65536;
            using( Stream bufferedStream = System.IO.File.OpenRead( fileName ) )
            {
                while( true )
                {
                    byte[] buffer = new byte[bufferSize];
                    // Read may return fewer bytes than requested; only count bytes are processed,
                    // and 0 marks end of file.
                    int count = bufferedStream.Read( buffer, 0, buffer.Length );
                    if( count == 0 ) {
                        break; }
                    for( int index = 0; index < count; ++index ) {
                        // & binds tighter than ^, so the table index is buffer[index] ^ (result &
                        // 0xff), always in 0..255. The old value shifted right by 8 is then XORed
                        // with that entry.
                        result = ( result >> 8 ) ^ crc32Table[buffer[index] ^ result & 0xff]; }
                }
            }
            // Final bitwise inversion of the running value.
            result = ~result;
            // uint.ToString gives plain decimal digits without padding, e.g. 65535 for 0x0000FFFF,
            // so stored checksums must use that form.
            return result.ToString();
        }

        /// <summary>
        /// Resolves relativePath under directoryName through CombineWithinDirectory and creates the
        /// full directory chain when missing. An empty relativePath resolves to directoryName
        /// itself.
        /// </summary>
        private static string EnsureDirectoryExists( string directoryName, string relativePath )
        {
            string fullPath = CombineWithinDirectory( directoryName, relativePath );
            if( !Directory.Exists( fullPath ) ) {
                Directory.CreateDirectory( fullPath ); }
            return fullPath;
        }

        /// <summary>
        /// Combines and normalises the path, then throws ArgumentException unless the result equals
        /// the base or lies beneath it. Example: base C:\dl with ..\x gives C:\x and fails. Base
        /// C:\dl with sub\a gives C:\dl\sub\a and passes.
        /// </summary>
        private static string CombineWithinDirectory( string baseDirectory, string path )
        {
            // Normalising the base first makes relative and absolute forms of the same directory
            // compare alike.
            string basePath = Path.GetFullPath( baseDirectory );
            string fullPath = Path.GetFullPath( Path.Combine( basePath, path ) );
            // The trailing separator stops a sibling such as C:\dl2 from matching base C:\dl.
            string prefix = basePath.EndsWith( Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal )
                ? basePath : basePath + Path.DirectorySeparatorChar;
            // Case-insensitive comparison. An absolute path argument makes Path.Combine return it
            // unchanged, so it passes only if it lies inside the base.
            if( !String.Equals( fullPath, basePath, StringComparison.OrdinalIgnoreCase )
                && !fullPath.StartsWith( prefix, StringComparison.OrdinalIgnoreCase ) )
            {
                throw new ArgumentException( String.Format( "Path is outside of the download directory: {0}", path ) );
            }
            return fullPath;
        }
        
        #endregion

        #region Core methods

        /// <summary>
        /// Downloads one file unless a valid copy is already in place. An existing final file that
        /// passes IsFileValid is kept, and an invalid one is deleted. The data then goes to the
        /// temporary path and is renamed to the final name and validated. On cancellation the
        /// temporary file is left behind for a later resume.
        /// </summary>
        private void DownloadFile( string directoryName, string relativePath, string fileName
            , string downloadUrl, long fileSize, int checksumType, string checksum
            , Action<long> progress, ICancellationContext cancellationContext )
        {
            // check if a file has already been downloaded
            string fullName = GetFullName( directoryName, relativePath, fileName );
            FileInfo file = new FileInfo( fullName );
            // deleteInvalidFile true removes a wrong-sized or wrong-checksum copy, which also
            // clears the destination for the rename below.
            if( file.Exists && IsFileValid( file.FullName, fileSize, checksumType, checksum, true ) ) {
                return; }
            // Returns the temporary path whether or not the transfer completed.
            string tempFileName = DownloadFile( directoryName, relativePath, fileName, downloadUrl, fileSize
                , progress, cancellationContext );
            // Leaving the temporary file unrenamed is what lets the next call resume it through a
            // Range request.
            if( cancellationContext.IsCanceled ) {
                return; }

            // rename the temp file to the original file name, if a valid file was downloaded
            try
            {
                // File.Move throws an IOException if the destination exists or the temporary file
                // is absent. That happens, for example, when CustomDownload returned without
                // recreating a vanished file; the catch below swallows both cases.
                System.IO.File.Move( tempFileName, file.FullName );
                // Needed because this FileInfo cached its state before the rename.
                file.Refresh();
                // Checked after the move, so a corrupt download is deleted under its final name
                // before the exception. ApplicationException is not an IOException, so it escapes
                // the catch below.
                if( !IsFileValid( file.FullName, fileSize, checksumType, checksum, true ) )
                {
                    throw new ApplicationException(
                        String.Format( "Wrong file size or checksum: {0}", downloadUrl ) );
                }
            }
            catch( IOException )
            {
                // this is normal condition in peer to peer download mode
            }
        }

        /// <summary>
        /// Transfers downloadUrl into the temporary file through a new InternalWebClient configured
        /// from this client's Proxy and timeouts, and returns the temporary file's full path. The
        /// client is disposed whether the transfer succeeds or throws.
        /// </summary>
        private string DownloadFile( string directoryName, string relativePath, string fileName
            , string downloadUrl, long fileSize, Action<long> progress, ICancellationContext cancellationContext )
        {
            // Also creates the target directory if needed.
            string tempFileName = GetMangledFilePath( directoryName, relativePath, fileName );
            FileInfo tempFile = new FileInfo( tempFileName );

            // download the file
            InternalWebClient internalWebClient = new InternalWebClient()
            {
                Proxy = Proxy, AllowAutoRedirect = true,
                Timeout = (int)Timeout.TotalMilliseconds,
                ReadWriteTimeout = (int)ReadWriteTimeout.TotalMilliseconds,
            };
            try
            {
                // new Uri throws UriFormatException for a malformed downloadUrl before any request
                // is made; fileSize fixes the range end and the completeness test.
                internalWebClient.CustomDownload( new Uri( downloadUrl ), tempFile
                    , fileSize, progress, cancellationContext );
            }
            finally
            {
                // Disposing here means no web client outlives a single file.
                internalWebClient.Dispose();
            }
            return tempFile.FullName;
        }

        #endregion

        #region NullCancellationContext class

        /// <summary>
        /// Used when callers pass no context. It never reports a requested or completed
        /// cancellation.
        /// </summary>
        private sealed class NullCancellationContext : ICancellationContext
        {
            /// <summary>
            /// It holds no state, so one instance serves every call.
            /// </summary>
            public static readonly NullCancellationContext Instance = new NullCancellationContext();

            /// <summary>
            /// The private constructor forces use of Instance.
            /// </summary>
            private NullCancellationContext() {}

            #region ICancellationContext

            /// <summary>
            /// Always false, so CustomDownload's read loop runs until the stream ends.
            /// </summary>
            public bool IsCancellationRequested { get { return false; } }

            /// <summary>
            /// Always false, so the batch loops never stop early.
            /// </summary>
            public bool IsCanceled{ get { return false; } }

            /// <summary>
            /// Throws, but CustomDownload calls OnCanceled only after IsCancellationRequested
            /// returned true, which this context never does.
            /// </summary>
            public void OnCanceled() { throw new InvalidOperationException(); }

            #endregion
        }

        #endregion

        #region InternalWebClient class

        /// <summary>
        /// WebClient subclass that adds HttpWebRequest settings and byte-range resumption.
        /// CustomDownload drives it, and WebClient.OpenRead calls the GetWebRequest and
        /// GetWebResponse overrides. Those overrides apply the buffered settings, add the Range
        /// header and record whether the server honoured it.
        /// </summary>
        private class InternalWebClient : WebClient
        {
            #region HttpWebRequest

            /// <summary>
            /// Marker stored in rangeStart when a range cannot be used or the server ignored it;
            /// distinct from -1, which means no range was requested.
            /// </summary>
            private readonly int RangeHeaderDisabledValue = -2;
            private bool allowAutoRedirect = true;
            /// <summary>
            /// Last request built by GetWebRequest; once it exists, the properties below read and
            /// write it directly.
            /// </summary>
            private HttpWebRequest request;
            /// <summary>
            /// -1 in both range fields means no Range header. AddRequestRange sets them before
            /// OpenRead, and ClearRequestRange resets them in CustomDownload's finally block.
            /// </summary>
            private int rangeStart = -1;
            private int rangeEnd = -1;
            /// <summary>
            /// Used only if the properties are never set; DownloadClient always sets them from its
            /// own TimeSpans.
            /// </summary>
            private int timeout = 100000;
            private int readWriteTimeout = 300000;
            /// <summary>
            /// Holds the latest response from GetWebResponse, including one carried inside a
            /// WebException.
            /// </summary>
            private WebResponse response;
        
            /// <summary>
            /// Before a request exists, the value is kept in the field and copied into each new
            /// request by GetWebRequest. Once a request exists, get and set go straight to that
            /// request.
            /// </summary>
            public bool AllowAutoRedirect
            {
                get { return ( request != null ) ? request.AllowAutoRedirect : allowAutoRedirect; }
                set
                {
                    if( request != null ) {
                        request.AllowAutoRedirect = value; }
                    else allowAutoRedirect = value;
                }
            }

            /// <summary>
            /// Milliseconds to obtain a response; buffered in the same way as AllowAutoRedirect.
            /// </summary>
            public int Timeout
            {
                get { return ( request != null ) ? request.Timeout : timeout; }
                set
                {
                    if( request != null ) {
                        request.Timeout = value; }
                    else timeout = value;
                }
            }

            /// <summary>
            /// Milliseconds allowed for each stream read or write; buffered in the same way.
            /// </summary>
            public int ReadWriteTimeout
            {
                get { return ( request != null ) ? request.ReadWriteTimeout : readWriteTimeout; }
                set
                {
                    if( request != null ) {
                        request.ReadWriteTimeout = value; }
                    else readWriteTimeout = value;
                }
            }

            #endregion

            /// <summary>
            /// Writes the resource at address into fileInfo and reports the on-disk length after
            /// every chunk. If the file exists, it resumes from the current length with a Range
            /// request. Opening is retried every 750 ms while IOExceptions occur. Reading stops at
            /// end of stream or on a cancellation request, which leads to OnCanceled. fileTotalSize
            /// must be the exact expected length.
            /// </summary>
            public void CustomDownload( Uri address, FileInfo fileInfo, long fileTotalSize
                , Action<long> progress, ICancellationContext cancellationContext )
            {
                Stream input = null;
                FileStream outputFileStream = null;
                // Set after the first IOException while opening; from then on a missing file ends
                // the method instead of starting a new download.
                bool emergencyContinue = false;
                try
                {
                    while( true )
                    {
                        try
                        {
                            // Refresh before each attempt so Exists and Length reflect changes
                            // since the last try.
                            fileInfo.Refresh();
                            if( fileInfo.Exists )
                            {
                                // partially downloaded
                                if( fileInfo.Length == fileTotalSize ) {
                                    // A complete file returns without any request; the caller then
                                    // renames and validates it.
                                    return; }
                                // Append places writes after the existing bytes; FileShare.Read
                                // lets other readers see the file while it grows.
                                outputFileStream = fileInfo.Open( FileMode.Append, FileAccess.Write, FileShare.Read );
                                FileUtility.TakeOwnership( fileInfo );
                                // Example: 400 of 1000 bytes on disk requests bytes 400-999. A
                                // file longer than expected, say 1200 bytes, puts the start past
                                // 999. AddRequestRange then stores the disabled marker, no Range
                                // header is sent, and the check below truncates the file.
                                AddRequestRange( (int)fileInfo.Length, (int)fileTotalSize - 1 );
                                // OpenRead goes through GetWebRequest and GetWebResponse, which
                                // may switch rangeStart to the disabled marker when the response
                                // lacks Content-Range.
                                input = OpenRead( address );

                                // invalidate partially downloaded file in case the response header was errornous
                                if( !CheckIfRangeHeaderValid() )
                                {
                                    // The whole body is coming instead of the requested tail, so
                                    // the kept bytes are discarded and writing restarts at zero.
                                    outputFileStream.Close();
                                    outputFileStream = fileInfo.Open( FileMode.Truncate, FileAccess.Write, FileShare.Read );
                                }
                            }
                            else
                            {
                                // A file that vanished after a failed attempt is not recreated.
                                // The method returns, and the caller's rename then fails with an
                                // IOException that it ignores.
                                if( emergencyContinue ) {
                                    return; }
                                // CreateNew throws an IOException if the file appeared meanwhile;
                                // the catch then retries and takes the resume branch.
                                outputFileStream = fileInfo.Open( FileMode.CreateNew, FileAccess.Write, FileShare.Read );
                                fileInfo.Refresh();
                                // RevertTemporaryAttributes runs only on normal end of stream, so
                                // a cancelled or failed file keeps the attributes applied here.
                                FileUtility.ApplyTemporaryAttributes( fileInfo );
                                input = OpenRead( address );
                            }
                            // Leaves the retry loop with both streams open.
                            break;
                        }
                        catch( IOException )
                        {
                            // it is possible that even if we receive an exception from the device the actual file transfer continues.
                            // this event does not have an effect on the download actually (POD-398).
                            // therefore we check if an actual file exists and if the file can be opened for writing.
                            // if it can we continue the download and we won't leave any error message to the user.
                            if( input != null ) {
                                // Streams from the failed attempt are closed so the next attempt
                                // can reopen the file.
                                input.Close(); input = null; }
                            if( outputFileStream != null ) {
                                outputFileStream.Close(); outputFileStream = null; }
                            // Reports the length already on disk, or 0 if there is none. progress
                            // must be non-null here, which every caller in this class ensures.
                            progress( !fileInfo.Exists ? 0 : fileInfo.Length );
                            // A cancellation request is the only way out of the retry loop besides
                            // success. WebException is not an IOException, so HTTP failures bypass
                            // this catch and propagate.
                            if( cancellationContext.IsCancellationRequested ) {
                                cancellationContext.OnCanceled(); return; }
                            // Makes a later attempt give up if the file no longer exists.
                            emergencyContinue = true;

                            // pause before make next attempt
                            Thread.Sleep( 750 );
                        }
                    }

                    // A 16 KiB transfer buffer reused for every read.
                    byte[] buf = new byte[16384];
                    do
                    {
                        // Reads at most one buffer; a short read is written as is.
                        int bytesRead = input.Read( buf, 0, 16384 );
                        if( bytesRead == 0 )
                        {
                            // sometimes the first read fails and we have to try once more
                            bytesRead = input.Read( buf, 0, 16384 );
                            // Two zero-length reads in a row are treated as end of stream. The
                            // temporary attributes are removed and the method returns without
                            // calling OnCanceled.
                            if( bytesRead == 0 )
                            {
                                FileUtility.RevertTemporaryAttributes( fileInfo );
                                return;
                            }
                        }
                        // Writes only the bytes actually read.
                        outputFileStream.Write( buf, 0, bytesRead );
                        // Refresh before reading Length; the reported value includes any resumed
                        // bytes.
                        fileInfo.Refresh();
                        // Example: resuming at 400 of 1000 bytes, a 600-byte chunk reports 1000.
                        progress.Invoke( fileInfo.Length );
                    } while( !cancellationContext.IsCancellationRequested );
                    // Reached only when the loop ended on a cancellation request. OnCanceled tells
                    // the context, and the batch loops check IsCanceled afterwards.
                    cancellationContext.OnCanceled();
                }
                finally
                {
                    // This finally runs on every exit, closing whatever is still open.
                    if( input != null ) {
                        input.Close(); }
                    if( outputFileStream != null ) {
                        outputFileStream.Close(); }
                    // Resets the range so a later OpenRead on this client starts without one.
                    ClearRequestRange();
                }
            }

            #region HttpWebRequest

            /// <summary>
            /// Builds every request for this client. Only HttpWebRequest is accepted. The stored
            /// timeouts and redirect flag are applied, and a Range header is added when both range
            /// fields are non-negative.
            /// </summary>
            protected override WebRequest GetWebRequest( Uri uri )
            {
                // Kept in the field so the properties and the synchronous GetWebResponse use this
                // same request.
                request = base.GetWebRequest( uri ) as HttpWebRequest;
                if( request == null ) {
                    // Any scheme whose request is not an HttpWebRequest fails here, before a
                    // connection is made.
                    throw new WebException( String.Format( "Unsupported URI scheme: {0}", uri.AbsoluteUri ) ); }
                request.Timeout = timeout;
                request.ReadWriteTimeout = readWriteTimeout;
                request.AllowAutoRedirect = allowAutoRedirect;
                // Both -1 (no range) and the -2 marker skip the header.
                if( rangeStart >= 0 && rangeEnd >= 0 ) {
                    request.AddRange( rangeStart, rangeEnd ); }
                return request;
            }

            /// <summary>
            /// Used by OpenRead. It sends the request held in the request field and checks
            /// Content-Range against the requested range. On a WebException, the error response is
            /// stored in the response field and the exception is rethrown, so HTTP errors reach
            /// CustomDownload's caller.
            /// </summary>
            protected override WebResponse GetWebResponse( WebRequest request )
            {
                try
                {
                    // this.request is the field set in GetWebRequest, not the parameter.
                    response = base.GetWebResponse( this.request );
                    // A missing Content-Range after a range request means the server sent the
                    // whole resource.
                    ValidateRangeFromResponseHeader( response.Headers.Get( "Content-Range" ) );
                }
                catch( WebException webException )
                {
                    if( webException.Response == null ) {
                        throw; }
                    response = webException.Response;
                    throw;
                }
                return response;
            }

            /// <summary>
            /// Overload for WebClient's asynchronous paths. It returns the error response carried
            /// by a WebException instead of rethrowing and makes no Content-Range check;
            /// CustomDownload never takes this path.
            /// </summary>
            protected override WebResponse GetWebResponse( WebRequest request, IAsyncResult result )
            {
                try {
                    response = base.GetWebResponse( request, result ); }
                catch( WebException webException )
                {
                    if( webException.Response == null ) {
                        throw; }
                    response = webException.Response;
                }
                return response;
            }

            /// <summary>
            /// Stores the byte range for the next request; an inverted range is stored as the
            /// disabled marker. Example: (400, 999) is kept, while (1200, 999) disables it.
            /// </summary>
            private void AddRequestRange( int rangeStartIndex, int rangeEndIndex )
            {
                rangeStart = ( rangeStartIndex <= rangeEndIndex ) ? rangeStartIndex : RangeHeaderDisabledValue;
                rangeEnd = rangeEndIndex;
            }

            /// <summary>
            /// Marks the range as disabled when one was requested but the response carried no
            /// Content-Range header.
            /// </summary>
            private void ValidateRangeFromResponseHeader( string contentRange )
            {
                if( rangeStart >= 0 && rangeEnd >= 0 && contentRange == null ) {
                    rangeStart = RangeHeaderDisabledValue; }
            }

            /// <summary>
            /// False when the range was disabled, either up front or by the response. It is true
            /// when no range was requested (-1), but CustomDownload asks only after requesting one.
            /// </summary>
            private bool CheckIfRangeHeaderValid()
            {
                return ( rangeStart != RangeHeaderDisabledValue );
            }

            /// <summary>
            /// Returns both fields to -1 so GetWebRequest adds no Range header.
            /// </summary>
            private void ClearRequestRange()
            {
                rangeStart = -1;
                rangeEnd = -1;
            }

            #endregion
        }
        
        #endregion
    }
}
