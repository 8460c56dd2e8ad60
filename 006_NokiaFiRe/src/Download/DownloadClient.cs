using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Nokia.FiRe.Repository;
using Nokia.FiRe.Repository.Utilities;

namespace Nokia.FiRe.Download
{
    /// <summary>
    /// Manages the HTTP requests to retrieve the software downloads and product information packets.
    /// </summary>
    public sealed class DownloadClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadClient"/> class.
        /// </summary>
        public DownloadClient()
        {
            Timeout = TimeSpan.FromMilliseconds(100000);
            ReadWriteTimeout = TimeSpan.FromMilliseconds(300000);
            Proxy = WebRequest.DefaultWebProxy;
        }

        /// <summary>
        /// Gets or sets an optional proxy server to be used.
        /// </summary>
        public IWebProxy Proxy
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value, in milliseconds, that determines how long the server should
        /// wait for a response to an HTTP request (including the time to transmit the request),
        /// after which it stops the request and throws a <see cref="WebException"/> object.
        /// The default value is set to 100000 milliseconds (for examples, 100 seconds).
        /// </summary>
        public TimeSpan Timeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value that determines how long the server should wait for 
        /// a response to an HTTP read and write requests, after which server stops the request 
        /// and throws a <see cref="WebException"/> object. The default value is set to 300000 milliseconds 
        /// (for examples, 300 seconds).
        /// </summary>
        public TimeSpan ReadWriteTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        public Task DownloadVariantAsync(string directoryName, Variant variant)
        {
            return DownloadVariantAsync(directoryName, variant, null, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        public Task DownloadVariantAsync(string directoryName, Variant variant, Predicate<Nokia.FiRe.Repository.File> filter)
        {
            return DownloadVariantAsync(directoryName, variant, filter, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariantAsync(string directoryName, Variant variant, IBatchProgress<Nokia.FiRe.Repository.File> progress)
        {
            return DownloadVariantAsync(directoryName, variant, null, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariantAsync(string directoryName, Variant variant, CancellationToken cancellationToken)
        {
            return DownloadVariantAsync(directoryName, variant, null, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariantAsync(
            string directoryName,
            Variant variant,
            Predicate<Nokia.FiRe.Repository.File> filter,
            IBatchProgress<Nokia.FiRe.Repository.File> progress)
        {
            return DownloadVariantAsync(directoryName, variant, filter, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariantAsync(
            string directoryName,
            Variant variant,
            Predicate<Nokia.FiRe.Repository.File> filter,
            CancellationToken cancellationToken)
        {
            return DownloadVariantAsync(directoryName, variant, filter, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariantAsync(
            string directoryName,
            Variant variant,
            IBatchProgress<Nokia.FiRe.Repository.File> progress,
            CancellationToken cancellationToken)
        {
            return DownloadVariantAsync(directoryName, variant, null, progress, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariantAsync(
            string directoryName,
            Variant variant,
            Predicate<Nokia.FiRe.Repository.File> filter,
            IBatchProgress<Nokia.FiRe.Repository.File> progress,
            CancellationToken cancellationToken)
        {
            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            if (variant == null)
            {
                throw new ArgumentNullException("variant");
            }

            return Task.Factory.StartNew(
                () =>
                {
                    IEnumerable<Nokia.FiRe.Repository.File> files = FilterFiles(variant.Files, filter);
                    foreach (Nokia.FiRe.Repository.File file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        Nokia.FiRe.Repository.File downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            -1,
                            null,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<Nokia.FiRe.Repository.File>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                },
                cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        public Task DownloadVariant4Async(string directoryName, Variant4 variant)
        {
            return DownloadVariant4Async(directoryName, variant, null, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        public Task DownloadVariant4Async(string directoryName, Variant4 variant, Predicate<File4> filter)
        {
            return DownloadVariant4Async(directoryName, variant, filter, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariant4Async(string directoryName, Variant4 variant, IBatchProgress<File4> progress)
        {
            return DownloadVariant4Async(directoryName, variant, null, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant4Async(string directoryName, Variant4 variant, CancellationToken cancellationToken)
        {
            return DownloadVariant4Async(directoryName, variant, null, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariant4Async(string directoryName, Variant4 variant, Predicate<File4> filter, IBatchProgress<File4> progress)
        {
            return DownloadVariant4Async(directoryName, variant, filter, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant4Async(string directoryName, Variant4 variant, Predicate<File4> filter, CancellationToken cancellationToken)
        {
            return DownloadVariant4Async(directoryName, variant, filter, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant4Async(string directoryName, Variant4 variant, IBatchProgress<File4> progress, CancellationToken cancellationToken)
        {
            return DownloadVariant4Async(directoryName, variant, null, progress, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant4Async(
            string directoryName,
            Variant4 variant,
            Predicate<File4> filter,
            IBatchProgress<File4> progress,
            CancellationToken cancellationToken)
        {
            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            if (variant == null)
            {
                throw new ArgumentNullException("variant");
            }

            IEnumerable<File4> files = FilterFiles(variant.Files, filter);
            
            return Task.Factory.StartNew(
                () =>
                {
                    foreach (File4 file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        File4 downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            file.ChecksumType,
                            file.Checksum,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<File4>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                },
                cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        public Task DownloadVariant5Async(string directoryName, Variant5 variant)
        {
            return DownloadVariant5Async(directoryName, variant, null, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        public Task DownloadVariant5Async(string directoryName, Variant5 variant, Predicate<File4> filter)
        {
            return DownloadVariant5Async(directoryName, variant, filter, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariant5Async(string directoryName, Variant5 variant, IBatchProgress<File4> progress)
        {
            return DownloadVariant5Async(directoryName, variant, null, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant5Async(string directoryName, Variant5 variant, CancellationToken cancellationToken)
        {
            return DownloadVariant5Async(directoryName, variant, null, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariant5Async(string directoryName, Variant5 variant, Predicate<File4> filter, IBatchProgress<File4> progress)
        {
            return DownloadVariant5Async(directoryName, variant, filter, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant5Async(string directoryName, Variant5 variant, Predicate<File4> filter, CancellationToken cancellationToken)
        {
            return DownloadVariant5Async(directoryName, variant, filter, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant5Async(string directoryName, Variant5 variant, IBatchProgress<File4> progress, CancellationToken cancellationToken)
        {
            return DownloadVariant5Async(directoryName, variant, null, progress, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the rnd files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant5Async(
            string directoryName,
            Variant5 variant,
            Predicate<File4> filter,
            IBatchProgress<File4> progress,
            CancellationToken cancellationToken)
        {
            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            if (variant == null)
            {
                throw new ArgumentNullException("variant");
            }

            IEnumerable<File4> files = FilterFiles(variant.Files, filter);

            return Task.Factory.StartNew(
                () =>
                {
                    foreach (File4 file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        File4 downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            file.ChecksumType,
                            file.Checksum,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<File4>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                },
                cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        public Task DownloadVariant6Async(string directoryName, Variant6 variant)
        {
            return DownloadVariant6Async(directoryName, variant, null, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        public Task DownloadVariant6Async(string directoryName, Variant6 variant, Predicate<File4> filter)
        {
            return DownloadVariant6Async(directoryName, variant, filter, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariant6Async(string directoryName, Variant6 variant, IBatchProgress<File4> progress)
        {
            return DownloadVariant6Async(directoryName, variant, null, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant6Async(string directoryName, Variant6 variant, CancellationToken cancellationToken)
        {
            return DownloadVariant6Async(directoryName, variant, null, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadVariant6Async(string directoryName, Variant6 variant, Predicate<File4> filter, IBatchProgress<File4> progress)
        {
            return DownloadVariant6Async(directoryName, variant, filter, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant6Async(string directoryName, Variant6 variant, Predicate<File4> filter, CancellationToken cancellationToken)
        {
            return DownloadVariant6Async(directoryName, variant, filter, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant6Async(string directoryName, Variant6 variant, IBatchProgress<File4> progress, CancellationToken cancellationToken)
        {
            return DownloadVariant6Async(directoryName, variant, null, progress, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the debug files defined in the project variant.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="variant">Project variant from which the files are being retrieved from.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadVariant6Async(
            string directoryName,
            Variant6 variant,
            Predicate<File4> filter,
            IBatchProgress<File4> progress,
            CancellationToken cancellationToken)
        {
            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            if (variant == null)
            {
                throw new ArgumentNullException("variant");
            }

            IEnumerable<File4> files = FilterFiles(variant.Files, filter);

            return Task.Factory.StartNew(
                () =>
                {
                    foreach (File4 file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        File4 downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            file.ChecksumType,
                            file.Checksum,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<File4>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                },
                cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        public Task DownloadInstallPacketAsync(string directoryName, InstallPacket packet)
        {
            return DownloadInstallPacketAsync(directoryName, packet, null, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files and images.</param>
        public Task DownloadInstallPacketAsync(string directoryName, InstallPacket packet, Predicate<Nokia.FiRe.Repository.File> filter)
        {
            return DownloadInstallPacketAsync(directoryName, packet, filter, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadInstallPacketAsync(string directoryName, InstallPacket packet, IBatchProgress<Nokia.FiRe.Repository.File> progress)
        {
            return DownloadInstallPacketAsync(directoryName, packet, null, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacketAsync(string directoryName, InstallPacket packet, CancellationToken cancellationToken)
        {
            return DownloadInstallPacketAsync(directoryName, packet, null, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files and images.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadInstallPacketAsync(
            string directoryName,
            InstallPacket packet,
            Predicate<Nokia.FiRe.Repository.File> filter,
            IBatchProgress<Nokia.FiRe.Repository.File> progress)
        {
            return DownloadInstallPacketAsync(directoryName, packet, filter, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files and images.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacketAsync(
            string directoryName,
            InstallPacket packet,
            Predicate<Nokia.FiRe.Repository.File> filter,
            CancellationToken cancellationToken)
        {
            return DownloadInstallPacketAsync(directoryName, packet, filter, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacketAsync(
            string directoryName,
            InstallPacket packet,
            IBatchProgress<Nokia.FiRe.Repository.File> progress,
            CancellationToken cancellationToken)
        {
            return DownloadInstallPacketAsync(directoryName, packet, null, progress, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files and images.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacketAsync(
            string directoryName,
            InstallPacket packet,
            Predicate<Nokia.FiRe.Repository.File> filter,
            IBatchProgress<Nokia.FiRe.Repository.File> progress,
            CancellationToken cancellationToken)
        {
            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            if (packet == null)
            {
                throw new ArgumentNullException("packet");
            }

            IEnumerable<Nokia.FiRe.Repository.File> files = FilterFiles(packet.Files, filter);

            return Task.Factory.StartNew(
                () =>
                {
                    foreach (Nokia.FiRe.Repository.File file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        Nokia.FiRe.Repository.File downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            -1,
                            null,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<Nokia.FiRe.Repository.File>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                });
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        public Task DownloadInstallPacket4Async(string directoryName, InstallPacket4 packet)
        {
            return DownloadInstallPacket4Async(directoryName, packet, null, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        public Task DownloadInstallPacket4Async(string directoryName, InstallPacket4 packet, Predicate<File4> filter)
        {
            return DownloadInstallPacket4Async(directoryName, packet, filter, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the product information packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadInstallPacket4Async(string directoryName, InstallPacket4 packet, IBatchProgress<File4> progress)
        {
            return DownloadInstallPacket4Async(directoryName, packet, null, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacket4Async(string directoryName, InstallPacket4 packet, CancellationToken cancellationToken)
        {
            return DownloadInstallPacket4Async(directoryName, packet, null, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the product information packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadInstallPacket4Async(string directoryName, InstallPacket4 packet, Predicate<File4> filter, IBatchProgress<File4> progress)
        {
            return DownloadInstallPacket4Async(directoryName, packet, filter, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the product information packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacket4Async(string directoryName, InstallPacket4 packet, Predicate<File4> filter, CancellationToken cancellationToken)
        {
            return DownloadInstallPacket4Async(directoryName, packet, filter, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the install packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacket4Async(string directoryName, InstallPacket4 packet, IBatchProgress<File4> progress, CancellationToken cancellationToken)
        {
            return DownloadInstallPacket4Async(directoryName, packet, null, progress, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the software files defined in the product information packet.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="packet">Install packet from Open Content Feed.</param>
        /// <param name="filter">Callback delegate used to filter desired files.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadInstallPacket4Async(
            string directoryName,
            InstallPacket4 packet,
            Predicate<File4> filter,
            IBatchProgress<File4> progress,
            CancellationToken cancellationToken)
        {
            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            if (packet == null)
            {
                throw new ArgumentNullException("packet");
            }

            IEnumerable<File4> files = FilterFiles(packet.Files, filter);

            return Task.Factory.StartNew(
                () =>
                {
                    foreach (File4 file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        File4 downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            file.ChecksumType,
                            file.Checksum,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<File4>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                },
                cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File objects to be downloaded.</param>
        public Task DownloadFileBatchAsync(string directoryName, IEnumerable<Nokia.FiRe.Repository.File> files)
        {
            return DownloadFileBatchAsync(directoryName, files, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File objects to be downloaded.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadFileBatchAsync(string directoryName, IEnumerable<Nokia.FiRe.Repository.File> files, IBatchProgress<Nokia.FiRe.Repository.File> progress)
        {
            return DownloadFileBatchAsync(directoryName, files, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File objects to be downloaded.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadFileBatchAsync(
            string directoryName,
            IEnumerable<Nokia.FiRe.Repository.File> files,
            CancellationToken cancellationToken)
        {
            return DownloadFileBatchAsync(directoryName, files, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File objects to be downloaded.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadFileBatchAsync(
            string directoryName,
            IEnumerable<Nokia.FiRe.Repository.File> files,
            IBatchProgress<Nokia.FiRe.Repository.File> progress,
            CancellationToken cancellationToken)
        {
            if (files == null)
            {
                throw new ArgumentNullException("files");
            }

            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            return Task.Factory.StartNew(
                () =>
                {
                    foreach (Nokia.FiRe.Repository.File file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        Nokia.FiRe.Repository.File downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            -1,
                            null,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<Nokia.FiRe.Repository.File>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                });
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File4 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File4 objects to be downloaded.</param>
        public Task DownloadFile4BatchAsync(string directoryName, IEnumerable<File4> files)
        {
            return DownloadFile4BatchAsync(directoryName, files, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File4 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File4 objects to be downloaded.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadFile4Batch(string directoryName, IEnumerable<File4> files, IBatchProgress<File4> progress)
        {
            return DownloadFile4BatchAsync(directoryName, files, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File4 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File4 objects to be downloaded.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadFile4BatchAsync(string directoryName, IEnumerable<File4> files, CancellationToken cancellationToken)
        {
            return DownloadFile4BatchAsync(directoryName, files, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File4 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File4 objects to be downloaded.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadFile4BatchAsync(
            string directoryName,
            IEnumerable<File4> files,
            IBatchProgress<File4> progress,
            CancellationToken cancellationToken)
        {
            if (files == null)
            {
                throw new ArgumentNullException("files");
            }

            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            return Task.Factory.StartNew(
                () =>
                {
                    foreach (File4 file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        File4 downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            file.ChecksumType,
                            file.Checksum,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<File4>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                });
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File5 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File5 objects to be downloaded.</param>
        public Task DownloadFile5BatchAsync(string directoryName, IEnumerable<File5> files)
        {
            return DownloadFile5BatchAsync(directoryName, files, null, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File5 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File5 objects to be downloaded.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        public Task DownloadFile5BatchAsync(string directoryName, IEnumerable<File5> files, IBatchProgress<File5> progress)
        {
            return DownloadFile5BatchAsync(directoryName, files, progress, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File5 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File5 objects to be downloaded.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadFile5BatchAsync(string directoryName, IEnumerable<File5> files, CancellationToken cancellationToken)
        {
            return DownloadFile5BatchAsync(directoryName, files, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously downloads the SW files defined in the collection of File5 objects.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="files">Collection of File5 objects to be downloaded.</param>
        /// <param name="progress">Optional progress callback to monitor download progress.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        public Task DownloadFile5BatchAsync(
            string directoryName,
            IEnumerable<File5> files,
            IBatchProgress<File5> progress,
            CancellationToken cancellationToken)
        {
            if (files == null)
            {
                throw new ArgumentNullException("files");
            }

            if (directoryName == null)
            {
                throw new ArgumentNullException("directoryName");
            }

            return Task.Factory.StartNew(
                () =>
                {
                    foreach (File5 file in files)
                    {
                        if (progress != null)
                        {
                            progress.ReportFileDownloadStarted(file);
                        }

                        File5 downloadedFile = file;
                        this.DownloadFile(
                            directoryName,
                            file.RelativePath,
                            file.FileName,
                            file.DownloadUrl,
                            file.FileSize,
                            file.ChecksumType,
                            file.Checksum,
                            bytesReceived =>
                            {
                                if (progress != null)
                                {
                                    progress.ReportFileDownloadProgress(new FileProgress<File5>(downloadedFile, bytesReceived, downloadedFile.FileSize));
                                }
                            },
                            cancellationToken);

                        if (progress != null)
                        {
                            progress.ReportFileDownloadCompleted(file);
                        }
                    }
                });
        }

        /// <summary>
        /// Filters the collection of File objects using the given File filtering callback.
        /// </summary>
        /// <typeparam name="TFile">Type of the file object.</typeparam>
        /// <param name="files">Collection of File objects to be filtered.</param>
        /// <param name="filter">Callback delegate used to filter files.</param>
        /// <returns> Collection of filtered files.</returns>
        private static IEnumerable<TFile> FilterFiles<TFile>(
            IEnumerable<TFile> files,
            Predicate<TFile> filter)
        {
            return filter == null ? files : files.Where(file => filter(file)).ToList();
        }

        /// <summary>
        /// Determines whether the fileInfo defines a valid file populated with the right bits.
        /// </summary>
        /// <param name="fullFileName">Full path of the downloaded file.</param>
        /// <param name="fileSize">File size provided with the download URL DTO data.</param>
        /// <param name="checksumType">File checksum type provided with the download URL DTO data.</param>
        /// <param name="checksum">File checksum value provided with the download URL DTO data.</param>
        /// <param name="deleteInvalidFile">Determines whether the invalid file is actually deleted or just checked.</param>
        private static bool IsFileValid(
            string fullFileName,
            long fileSize,
            int checksumType,
            string checksum,
            bool deleteInvalidFile)
        {
            // Check that the file exists first
            var fileInfo = new System.IO.FileInfo(fullFileName);
            if (!fileInfo.Exists)
            {
                return false;
            }

            // Check that the file size matches what the server promised
            if (fileInfo.Length != fileSize)
            {
                if (deleteInvalidFile)
                {
                    System.IO.File.Delete(fullFileName);
                }

                return false;
            }

            // Check that the CRC32 checksum matches what the server promised (checksum type 1=CRC32, 0=none)
            if (1 == checksumType)
            {
                string calculatedChecksum = CalculateCrc32(fullFileName);

                if (!string.Equals(checksum, calculatedChecksum, StringComparison.Ordinal))
                {
                    if (deleteInvalidFile)
                    {
                        System.IO.File.Delete(fullFileName);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Get the mangled file path in the target directory. The value is used when the file is 
        /// being downloaded to the local file system.
        /// </summary>
        /// <param name="downloadDirectory">Download directory path.</param>
        /// <param name="relativePath">Relative path from the project variant/install packet resource.</param>
        /// <param name="fileName">File name.</param>
        private static string GetMangledFilePath(string downloadDirectory, string relativePath, string fileName)
        {
            // Ensure that the target directory exists
            string directoryPath = EnsureDirectoryExists(downloadDirectory, relativePath);

            // Mangle the downloaded file name for temporary file
            return GetPathWithinDirectory(directoryPath, string.Format("~{0}.!ecl", fileName));
        }

        /// <summary>
        /// Get the full name of the file in the target directory.
        /// </summary>
        /// <param name="downloadDirectory">Download directory path.</param>
        /// <param name="relativePath">Relative path from the project variant/install packet resource.</param>
        /// <param name="fileName">File name.</param>
        private static string GetFullName(string downloadDirectory, string relativePath, string fileName)
        {
            // Ensure that the target directory exists
            string directoryPath = EnsureDirectoryExists(downloadDirectory, relativePath);

            return GetPathWithinDirectory(directoryPath, fileName);
        }

        /// <summary>
        /// Combines the directory with the given path and verifies that the result stays within the directory.
        /// </summary>
        /// <param name="directoryName">The base directory.</param>
        /// <param name="path">The path relative to the base directory.</param>
        private static string GetPathWithinDirectory(string directoryName, string path)
        {
            string basePath = System.IO.Path.GetFullPath(directoryName);
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, path));
            string basePrefix = basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? basePath
                : basePath + System.IO.Path.DirectorySeparatorChar;

            if (!string.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase) &&
                !fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format("Path is outside the download directory: {0}", path));
            }

            return fullPath;
        }

        /// <summary>
        /// Calculates the CRC32 checksum of the given file.
        /// </summary>
        /// <param name="fileName">Path to the file for which to calculate the CRC32 checksum.</param>
        /// <returns>File's CRC32 checksum value as a decimal integer string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Most of the exceptions are not critical for the caller.")]
        private static string CalculateCrc32(string fileName)
        {
            const uint Polynomial = 3988292384; // Same as IEEE 802.3 polynomial reflected, e.g. (0x04C11DB7 reflected) = 3988292384 = 0xedb88320
            uint[] crcTable = new uint[256];

            // Build CRC32 table
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((crc & 1) == 1)
                    {
                        crc = (crc >> 1) ^ Polynomial;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }

                crcTable[i] = crc;
            }

            // Initialize the initial CRC value
            uint value = uint.MaxValue;

            using (System.IO.Stream fileStream = System.IO.File.OpenRead(fileName))
            {
                byte[] buffer = new byte[0x10000];

                while (true)
                {
                    int bytesRead = fileStream.Read(buffer, 0, buffer.Length);

                    if (bytesRead == 0)
                    {
                        // EOF
                        break;
                    }

                    for (int i = 0; i < bytesRead; i++)
                    {
                        value = (value >> 8) ^ crcTable[buffer[i] ^ (value & 255)];
                    }
                }
            }

            value = ~value;

            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Ensures that the given directory exists. If it does not, it is created.
        /// </summary>
        /// <param name="directoryName">The name of the target directory.</param>
        /// <param name="relativePath">The relative path of the target directory.</param>
        private static string EnsureDirectoryExists(
            string directoryName,
            string relativePath)
        {
            string directoryPath = GetPathWithinDirectory(directoryName, relativePath);

            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }

            return directoryPath;
        }

        /// <summary>
        /// Downloads a file from the given address.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="relativePath">The relative path of the file.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="downloadUrl">The URL from which to download.</param>
        /// <param name="fileSize">Expected size in bytes.</param>
        /// <param name="checksumType">Checksum type of the file to be downloaded. 0 = None, 1 = CRC32</param>
        /// <param name="checksum">Checksum of the file to be downloaded.</param>
        /// <param name="progress">Progress callback where the bytes read value are passed to.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        private void DownloadFile(
            string directoryName,
            string relativePath,
            string fileName,
            string downloadUrl,
            long fileSize,
            int checksumType,
            string checksum,
            Action<long> progress,
            CancellationToken cancellationToken)
        {
            string fullFileName = GetFullName(directoryName, relativePath, fileName);
            var fileInfo = new System.IO.FileInfo(fullFileName);

            // Check if the complete file is already on the disk and has the expected
            // size and checksum
            if (fileInfo.Exists && 
                IsFileValid(fileInfo.FullName, fileSize, checksumType, checksum, true))
            {
                return;
            }

            // Try to download the file
            string mangledFilePath = DownloadFile(
                directoryName, 
                relativePath, 
                fileName, 
                downloadUrl, 
                fileSize, 
                progress, 
                cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            try
            {
                // Rename mangled file into a regular one after a succesful download
                System.IO.File.Move(mangledFilePath, fileInfo.FullName);
                fileInfo.Refresh();

                if (!IsFileValid(fileInfo.FullName, fileSize, checksumType, checksum, true))
                {
                    throw new ApplicationException(string.Format("Wrong file size or checksum: {0}", downloadUrl));
                }
            }
            catch (System.IO.IOException)
            {
                // A download of the same file elsewhere may have finished and renamed it first.
                if (!IsFileValid(fileInfo.FullName, fileSize, checksumType, checksum, true))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Downloads a file from the given address.
        /// </summary>
        /// <param name="directoryName">Full name of the directory where the downloaded files will be stored.</param>
        /// <param name="relativePath">The relative path of the file.</param>
        /// <param name="fileName">The name of the file.</param>
        /// <param name="downloadUrl">The URL from which to download.</param>
        /// <param name="fileSize">Expected size in bytes.</param>
        /// <param name="progress">Progress callback where the bytes read value are passed to.</param>
        /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
        /// <returns>Full path of the mangled file in the local file system where the download has been stored.</returns>
        private string DownloadFile(
            string directoryName,
            string relativePath,
            string fileName,
            string downloadUrl,
            long fileSize,
            Action<long> progress,
            CancellationToken cancellationToken)
        {
            string mangledFilePath = GetMangledFilePath(
                directoryName,
                relativePath,
                fileName);

            var mangledFileInfo = new System.IO.FileInfo(mangledFilePath);

            using (var webClient = new InternalWebClient { Proxy = Proxy, AllowAutoRedirect = true, Timeout = (int)this.Timeout.TotalMilliseconds, ReadWriteTimeout = (int)this.ReadWriteTimeout.TotalMilliseconds })
            {
                webClient.CustomDownload(
                    new Uri(downloadUrl),
                    mangledFileInfo,
                    fileSize,
                    progress,
                    cancellationToken);
            }

            return mangledFileInfo.FullName;
        }

        /// <summary>
        /// Internal wrapper class derived from <see cref="System.Net.WebClient"/> class.
        /// </summary>
        private class InternalWebClient : System.Net.WebClient
        {
            #region Constants

            private const int RangeHeaderDisabledValue = -2;

            #endregion

            #region Member variables

            private HttpWebRequest request;

            private WebResponse response;

            // The auto redirect property is set to true by default.
            private bool allowAutoRedirect = true;

            // By default the rangeStart and rangeEnd are not set.
            private long rangeStart = -1;

            private long rangeEnd = -1;

            // Default timeout duration is 100 seconds
            private int timeout = 100000;

            // Default read write timeout duration is 300 seconds
            private int readWriteTimeout = 300000;

            #endregion

            #region Properties

            /// <summary>
            /// Gets or sets a value indicating whether the request automaticly follows redirect responses.
            /// </summary>
            public bool AllowAutoRedirect
            {
                get
                {
                    if (this.request != null)
                    {
                        return this.request.AllowAutoRedirect;
                    }

                    return this.allowAutoRedirect;
                }

                set
                {
                    if (this.request == null)
                    {
                        this.allowAutoRedirect = value;
                    }
                    else
                    {
                        this.request.AllowAutoRedirect = value;
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a value, in milliseconds, that determines how long the server should
            /// wait for a response to an HTTP request (including the time to transmit the request),
            /// after which it stops the request and throws a <see cref="WebException"/> object.
            /// The default value is set to 100000 milliseconds (for examples, 100 seconds).
            /// </summary>
            public int Timeout
            {
                get
                {
                    if (this.request != null)
                    {
                        return this.request.Timeout;
                    }

                    return this.timeout;
                }

                set
                {
                    if (this.request == null)
                    {
                        this.timeout = value;
                    }
                    else
                    {
                        this.request.Timeout = value;
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a value that determines how long the server should wait for 
            /// a response to an HTTP read and write requests, after which server stops the request 
            /// and throws a <see cref="WebException"/> object. The default value is set to 300000 milliseconds 
            /// (for examples, 300 seconds).
            /// </summary>
            public int ReadWriteTimeout
            {
                get
                {
                    if (this.request != null)
                    {
                        return this.request.ReadWriteTimeout;
                    }

                    return this.readWriteTimeout;
                }

                set
                {
                    if (this.request == null)
                    {
                        this.readWriteTimeout = value;
                    }
                    else
                    {
                        this.request.ReadWriteTimeout = value;
                    }
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Creates a new download file.
            /// </summary>
            /// <param name="address">The URI of the resource to use.</param>
            /// <param name="fileInfo">A FileInfo object that describes a file on the file system.</param>
            /// <param name="fileTotalSize">The total size of the file.</param>
            /// <param name="progress">The Action delegate.</param>
            /// <param name="cancellationToken">Optional cancellation token for aborting download process.</param>
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Internal code.")]
            public void CustomDownload(
                Uri address,
                System.IO.FileInfo fileInfo,
                long fileTotalSize,
                Action<long> progress,
                CancellationToken cancellationToken)
            {
                System.IO.Stream httpRequestStream = null;
                System.IO.FileStream fileStream = null;
                bool fileLockExceptionOccurred = false;

                try
                {
                    long fileSize = 0;

                    while (true)
                    {
                        try
                        {
                            fileInfo.Refresh();

                            if (fileInfo.Exists)
                            {
                                fileSize = fileInfo.Length;

                                if (fileSize == fileTotalSize)
                                {
                                    return;
                                }

                                fileStream = fileInfo.Open(System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read);

                                FileUtility.TakeOwnership(fileInfo);
                                
                                this.AddRequestRange(fileSize, fileTotalSize - 1);
                                httpRequestStream = this.OpenRead(address);
                                if (!this.CheckIfRangeHeaderValid())
                                {
                                    // If range header was not accepted by the server we have to set the write position to
                                    // the beginning of the file and download complete file again.
                                    fileStream.Close();
                                    fileStream = fileInfo.Open(System.IO.FileMode.Truncate, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                                    fileSize = 0;
                                }
                            }
                            else
                            {
                                if (fileLockExceptionOccurred)
                                {
                                    return;
                                }

                                fileStream = fileInfo.Open(System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.Read);

                                fileInfo.Refresh();

                                FileUtility.ApplyTemporaryAttributes(fileInfo);

                                httpRequestStream = this.OpenRead(address);
                            }
                            
                            break;
                        }
                        catch (System.IO.IOException)
                        {
                            if (httpRequestStream != null)
                            {
                                httpRequestStream.Close();
                                httpRequestStream = null;
                            }

                            if (fileStream != null)
                            {
                                fileStream.Close();
                                fileStream = null;
                            }

                            progress(fileInfo.Exists ? fileInfo.Length : 0);
                            cancellationToken.ThrowIfCancellationRequested();

                            fileLockExceptionOccurred = true;
                            
                            // To counter locking issues, sleep and try again.
                            System.Threading.Thread.Sleep(750);
                        }
                    }

                    byte[] byteBuffer = new byte[16384];

                    do
                    {
                        int intBytesRead = httpRequestStream.Read(byteBuffer, 0, 16384);
                        fileSize += intBytesRead;

                        // If no bytes were read from the stream, then we assume EOF.
                        if (intBytesRead == 0)
                        {
                            // Call read again to make sure response is not empty.
                            intBytesRead = httpRequestStream.Read(byteBuffer, 0, 16384);
                            fileSize += intBytesRead;

                            // If no bytes were read, we shall stop there.
                            if (intBytesRead == 0)
                            {
                                FileUtility.RevertTemporaryAttributes(fileInfo);

                                return;
                            }
                        }

                        fileStream.Write(byteBuffer, 0, intBytesRead);

                        // Report progress.
                        progress(fileSize);
                    }
                    while (!cancellationToken.IsCancellationRequested);

                    cancellationToken.ThrowIfCancellationRequested();
                }
                finally
                {
                    if (httpRequestStream != null)
                    {
                        httpRequestStream.Close();
                    }

                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }

                    this.ClearRequestRange();
                }
            }
            
            /// <summary>
            /// Gets <see cref="System.Net.HttpWebRequest"/> object that was created with base class method <see cref="System.Net.WebClient.GetWebRequest"/>
            /// cast as <see cref="System.Net.HttpWebRequest"/> object.
            /// </summary>
            /// <param name="uri">The URI of the resource to attempt to download.</param>
            /// <returns>HttpWebRequest object set for internal variable.</returns>
            protected override WebRequest GetWebRequest(Uri uri)
            {
                this.request = base.GetWebRequest(uri) as HttpWebRequest;

                if (request == null)
                {
                    throw new WebException(string.Format("Unsupported URI scheme: {0}", uri.AbsoluteUri));
                }

                request.Timeout = this.timeout;
                request.ReadWriteTimeout = this.readWriteTimeout;
                request.AllowAutoRedirect = this.allowAutoRedirect;

                if (this.rangeStart >= 0 && this.rangeEnd >= 0)
                {
                    request.AddRange(this.rangeStart, this.rangeEnd);
                }

                return request;
            }

            /// <summary>
            /// Returns the WebResponse for the specified WebRequest.
            /// </summary>
            /// <param name="request">A WebRequest that is used to obtain the response.</param>
            /// <returns>A Stream instance that contains the response from the Internet resource.</returns>
            protected override WebResponse GetWebResponse(WebRequest request)
            {
                try
                {
                    this.response = base.GetWebResponse(this.request);

                    this.ValidateRangeFromResponseHeader(
                            this.response.Headers.Get("Content-Range"));
                }
                catch (WebException e)
                {
                    if (e.Response == null)
                    {
                        throw;
                    }

                    this.response = e.Response;
                    throw;
                }

                return this.response;
            }

            /// <summary>
            /// Returns the WebResponse for the specified WebRequest.
            /// </summary>
            /// <param name="request">A WebRequest that is used to obtain the response.</param>
            /// <param name="result">The result of an asynchronous operation.</param>
            /// <returns>The WebResponse that contains the response from the Internet resource.</returns>
            protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
            {
                try
                {
                    this.response = base.GetWebResponse(request, result);
                }
                catch (WebException e)
                {
                    if (e.Response == null)
                    {
                        throw;
                    }

                    this.response = e.Response;
                }
                
                return this.response;
            }

            /// <summary>
            /// Adds a range header to the request.
            /// </summary>
            /// <param name="rangeStartIndex">The starting index of the range.</param>
            /// <param name="rangeEndIndex">The ending index of the range.</param>
            private void AddRequestRange(long rangeStartIndex, long rangeEndIndex)
            {
                this.rangeStart = rangeStartIndex <= rangeEndIndex ? rangeStartIndex : RangeHeaderDisabledValue;
                this.rangeEnd = rangeEndIndex;
            }

            /// <summary>
            /// Validates if there was a Content-Range header in the response when a request was asked for one.
            /// </summary>
            /// <param name="contentRange">The HttpWebResponse header value for Content-Range.</param>
            private void ValidateRangeFromResponseHeader(string contentRange)
            {
                if (this.rangeStart >= 0 && this.rangeEnd >= 0 && contentRange == null)
                {
                    this.rangeStart = RangeHeaderDisabledValue;
                }
            }

            /// <summary>
            /// Checks if the range header is valid for use.
            /// </summary>
            /// <returns>True if the range header is valid.</returns>
            private bool CheckIfRangeHeaderValid()
            {
                return this.rangeStart != RangeHeaderDisabledValue;
            }

            /// <summary>
            /// Clears the ranges that were sent.
            /// </summary>
            private void ClearRequestRange()
            {
                this.rangeStart = -1;
                this.rangeEnd = -1;
            }

            #endregion
        }
    }
}
