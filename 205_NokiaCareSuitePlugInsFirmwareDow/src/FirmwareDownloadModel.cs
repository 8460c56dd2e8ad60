/*
 * Looks up whether firmware exists for a product code, reads the connected product's code, and
 * starts firmware downloads into a configured directory. It also reports network availability to
 * its listeners. CheckAvailability queries the FiRe repository and gets its answer asynchronously.
 * Task continuations then fill a FirmwareInfo, fetching the variant's vpl file to read the product
 * type, and always end by raising AvailabilityCheckCompleted with either the info or an error.
 * Mode changes from IApplicationNetworkMode, subscribed in the constructor, are turned into
 * NetworkAvailabilityChanged using the same "available and online" rule as IsNetworkAvailable.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.CareSuite.PlugIns.FirmwareDownload.Properties;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.Preferences;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// FirmwareDownloadModel.
    /// </summary>
    internal sealed class FirmwareDownloadModel : IFirmwareDownloadModel
    {
        private readonly IFiRe fiRe;
        private readonly IFirmwareDownloader firmwareDownloader;
        private readonly IWebHelper webHelper;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IProductInformation productInformation;
        private readonly ISelectedConnection selectedConnection;
        private readonly IPreferencesAccessor preferencesAccessor;
        private EventHandler<AvailabilityCheckCompletedEventArgs> availabilityCheckCompleted;
        private EventHandler<NetworkAvailabilityChangedEventArgs> networkAvailabilityChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareDownloadModel"/> class.
        /// </summary>
        /// <param name="applicationNetworkMode">applicationNetworkMode.</param>
        /// <param name="productInformation">productInformation.</param>
        /// <param name="selectedConnection">selectedConnection.</param>
        /// <param name="preferences">preferences.</param>
        /// <param name="fiRe">fiRe.</param>
        /// <param name="firmwareDownloader">firmwareDownloader.</param>
        /// <param name="webHelper">webHelper.</param>
        public FirmwareDownloadModel(
            IApplicationNetworkMode applicationNetworkMode,
            IProductInformation productInformation,
            ISelectedConnection selectedConnection,
            IPreferences preferences,
            IFiRe fiRe,
            IFirmwareDownloader firmwareDownloader,
            IWebHelper webHelper)
        {
            this.applicationNetworkMode = applicationNetworkMode;
            this.productInformation = productInformation;
            this.selectedConnection = selectedConnection;
            this.fiRe = fiRe;
            this.firmwareDownloader = firmwareDownloader;
            this.webHelper = webHelper;
            // The application-level accessor is fetched once and reused by every later Download
            // call.
            this.preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            // From construction on, every network mode change is forwarded as a
            // NetworkAvailabilityChanged event.
            this.applicationNetworkMode.CurrentModeChanged += this.HandleCurrentModeChanged;
        }

        #region Events
        /// <summary>
        /// IFirmwareDownloadModel.AvailabilityCheckCompleted.
        /// </summary>
        event EventHandler<AvailabilityCheckCompletedEventArgs> IFirmwareDownloadModel.AvailabilityCheckCompleted
        {
            // The events are implemented explicitly, so subscribers must reach them through the
            // IFirmwareDownloadModel interface, as the presenter does.
            add { this.availabilityCheckCompleted += value; }
            remove { this.availabilityCheckCompleted -= value; }
        }

        /// <summary>
        /// IFirmwareDownloadModel.NetworkAvailabilityChanged.
        /// </summary>
        event EventHandler<NetworkAvailabilityChangedEventArgs> IFirmwareDownloadModel.NetworkAvailabilityChanged
        {
            add { this.networkAvailabilityChanged += value; }
            remove { this.networkAvailabilityChanged -= value; }
        }
        #endregion Events

        #region Methods
        /// <summary>
        /// IFirmwareDownloadModel.CheckAvailability.
        /// </summary>
        /// <param name="productCode">productCode.</param>
        void IFirmwareDownloadModel.CheckAvailability(string productCode)
        {
            var repositoryClient = this.fiRe.CreateRepositoryClient();
            // Requests the latest variants for the product code, including all software versions
            // and all files, without blocking the caller; the result arrives in the continuations
            // below.
            var task = repositoryClient.GetListOfAllLatestVariantsAsync(string.Empty, productCode, SwVersionInclusion.AllSwVersions, null, FileListInclusion.AllFiles);

            // Created before the task finishes so that both continuations report the same object,
            // which may be only partly filled if an error occurs.
            var firmwareInfo = new FirmwareInfo(productCode);

            // This continuation runs only when the query ran to completion, and the one below only
            // when it faulted or was cancelled, so exactly one of them raises the event.
            // ExecuteSynchronously runs it on the thread that completed the task, so listeners may
            // be called off the UI thread.
            task.ContinueWith(
                t =>
                {
                    Exception exception = null;

                    try
                    {
                        var resultOfTasks = t.Result;
                        // Only the first returned variant is used. If nothing usable comes back,
                        // the resulting exception lands in the catch and is reported as the
                        // event's error.
                        var variant = resultOfTasks[0];

                        // The product type stays empty when there is no vpl file with a URL, and
                        // becomes null when the download returns null or the XML cannot be read.
                        string productType = string.Empty;

                        // Picks the first file whose name ends in "vpl"; the comparison is
                        // case-sensitive.
                        var fileVpl = variant.Files.FirstOrDefault(file => file.FileName.EndsWith("vpl"));

                        if (fileVpl != null && !string.IsNullOrEmpty(fileVpl.DownloadUrl))
                        {
                            // The download goes through the same proxy as the repository client.
                            var data = this.webHelper.DownloadData(fileVpl.DownloadUrl, repositoryClient.AccessProperties.Proxy);

                            productType = this.ReadProductTypeFromVplData(data);
                        }

                        firmwareInfo.ProductType = productType;
                        firmwareInfo.VariantName = variant.Name;
                        firmwareInfo.SoftwareVersion = variant.VariantVersion.SoftwareVersion;
                        firmwareInfo.MandatoryFilesSize = new DataLength(variant.MandatoryFilesSize);
                        // Adds up the sizes of every file in the variant, mandatory and optional
                        // alike; for example, files of 100 and 50 bytes give 150.
                        firmwareInfo.MandatoryWithOptionalFilesSize = new DataLength(variant.Files.Sum(f => f.FileSize));
                    }
                    catch (Exception e)
                    {
                        exception = e;
                    }
                    finally
                    {
                        // Runs in finally, so listeners are notified even when a step above
                        // throws; the caught exception travels in the event arguments.
                        this.OnAvailabilityCheckCompleted(new AvailabilityCheckCompletedEventArgs(firmwareInfo, exception));
                    }
                },
                TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously);

            // A faulted task's Exception is an AggregateException, which is why the presenter
            // prefers InnerException. A cancellation is reported as a fresh
            // OperationCanceledException with no inner exception.
            task.ContinueWith(
                t => this.OnAvailabilityCheckCompleted(new AvailabilityCheckCompletedEventArgs(firmwareInfo, t.IsCanceled ? new OperationCanceledException() : (Exception)t.Exception)),
                TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// IFirmwareDownloadModel.ReadProductCode.
        /// </summary>
        /// <returns>string.</returns>
        public string ReadProductCode()
        {
            // Returns an empty string when no connection is selected, no product is connected,
            // there is no reader, or reading the code throws, because that exception is swallowed.
            string productCode = string.Empty;
            if (this.selectedConnection.Connection != null && this.selectedConnection.Connection.ProductConnected)
            {
                var reader = this.productInformation.GetReader();
                if (reader != null)
                {
                    try
                    {
                        productCode = this.productInformation.GetReader().GetProductCode();
                    }
                    catch
                    {
                    }
                }
            }

            return productCode;
        }

        /// <summary>
        /// IFirmwareDownloadModel.Download.
        /// </summary>
        /// <param name="productType">productType.</param>
        /// <param name="productCode">productCode.</param>
        /// <param name="softwareVersion">softwareVersion.</param>
        /// <param name="downloadContentFiles">downloadContentFiles.</param>
        public void Download(string productType, string productCode, string softwareVersion, bool downloadContentFiles)
        {
            string directory = this.preferencesAccessor.Read<string>(Resources.DownloadDirectory);
            // Expands the "$(CommonApplicationData)" placeholder in the stored path, so
            // "$(CommonApplicationData)\X" becomes the machine's common application data folder
            // followed by "\X". The preference must hold a non-null string because Replace is
            // called on it directly.
            directory = directory.Replace(
                "$(CommonApplicationData)",
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

            // A fresh object is passed as the user state, giving each request its own token;
            // FirmwareDownloadStartedEventArgs copies it into UserState.
            FirmwareDownloadParameters downloadParams = new FirmwareDownloadParameters(productType, productCode, softwareVersion, directory, downloadContentFiles, new object());
            // Nothing from this call is awaited or checked here.
            this.firmwareDownloader.DownloadAsync(downloadParams);
        }

        /// <summary>
        /// IFirmwareDownloadModel.IsNetworkAvailable.
        /// </summary>
        /// <returns>bool.</returns>
        bool IFirmwareDownloadModel.IsNetworkAvailable()
        {
            // Both flags must be true. HandleCurrentModeChanged applies the same rule to the new
            // mode, so the two must be kept in step.
            return this.applicationNetworkMode.IsNetworkAvailable && this.applicationNetworkMode.IsOnlineMode;
        }

        /// <summary>
        /// FirmwareDownloadModel.ReadProductTypeFromVplData.
        /// </summary>
        /// <param name="data">data.</param>
        /// <returns>product type.</returns>
        private string ReadProductTypeFromVplData(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            try
            {
                using (var memoryStream = new MemoryStream(data))
                {
                    var xmlDocument = new XmlDocument();
                    // With no resolver, no external resources such as DTDs are fetched while the
                    // document loads.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(memoryStream);
                    // The leading "//" matches a VariantPackingList element at any depth, and only
                    // the first match is used.
                    var nodeTypeDesignator = xmlDocument.SelectSingleNode("//VariantPackingList/Variant/VariantIdentification/TypeDesignator");
                    if (nodeTypeDesignator != null
                        && !string.IsNullOrEmpty(nodeTypeDesignator.InnerText))
                    {
                        // Upper-cases and then trims the text, so " ab-1 " becomes "AB-1".
                        return nodeTypeDesignator.InnerText.ToUpper().Trim();
                    }
                }
            }
            catch (Exception e)
            {
                // Parse failures are only logged. The availability check still succeeds, with a
                // null product type.
                Tracer<FirmwareDownloadModel>.WriteError(e, "Reading Product Type from Vpl failure.");
            }

            return null;
        }

        /// <summary>
        /// FirmwareDownloadModel.OnAvailabilityCheckCompleted.
        /// </summary>
        /// <param name="args">args.</param>
        private void OnAvailabilityCheckCompleted(AvailabilityCheckCompletedEventArgs args)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null invocation.
            var completed = this.availabilityCheckCompleted;
            if (completed != null)
            {
                completed(this, args);
            }
        }

        /// <summary>
        /// FirmwareDownloadModel.HandleCurrentModeChanged.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void HandleCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            if (e.NewMode.IsNetworkAvailable
                && e.NewMode.IsOnlineMode)
            {
                this.OnNetworkAvailabilityChanged(new NetworkAvailabilityChangedEventArgs(true));
            }
            else
            {
                this.OnNetworkAvailabilityChanged(new NetworkAvailabilityChangedEventArgs(false));
            }
        }

        /// <summary>
        /// FirmwareDownloadModel.OnNetworkAvailabilityChanged.
        /// </summary>
        /// <param name="e">e.</param>
        private void OnNetworkAvailabilityChanged(NetworkAvailabilityChangedEventArgs e)
        {
            // Uses the same local copy as OnAvailabilityCheckCompleted, for the same reason.
            var handler = this.networkAvailabilityChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion Methods
    }
}
