using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.CrashFilesUpload;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.ProductInformation;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.CrashFilesWorkflow
{
    /// <summary>
    /// This workflow coordinates the crash file functionality.
    /// </summary>
    [Export("Workflow")]
    public sealed class CrashFilesWorkflow
    {
        private readonly ISelectedConnection selectedConnection;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IFeatureHostModule featureHostModule;
        private readonly ICrashFilesUpload crashFilesUpload;
        private readonly List<string> productsHandled;
        private readonly IDeviceOperationScheduler deviceOperationScheduler;
        private readonly TaskScheduler defaultTaskScheduler;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrashFilesWorkflow"/> class.
        /// </summary>
        /// <param name="deviceOperationScheduler">Object for scheduling device operations.</param>
        /// <param name="selectedConnection">Object for accessing the selected connection.</param>
        /// <param name="applicationNetworkMode">Object for reading the application network mode.</param>
        /// <param name="featureHostModule">Object for accessing the feature host.</param>
        /// <param name="crashFilesUpload">Object for uploading crash files if the crash files feature is activated.</param>
        [ImportingConstructor]
        [CLSCompliant(false)]
        public CrashFilesWorkflow(IDeviceOperationScheduler deviceOperationScheduler, ISelectedConnection selectedConnection, IApplicationNetworkMode applicationNetworkMode, IFeatureHostModule featureHostModule, ICrashFilesUpload crashFilesUpload)
            : this(deviceOperationScheduler, selectedConnection, applicationNetworkMode, featureHostModule, crashFilesUpload, TaskScheduler.Default)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrashFilesWorkflow"/> class. 
        /// </summary>
        /// <param name="deviceOperationScheduler">Object for scheduling device operations.</param>
        /// <param name="selectedConnection">Object for accessing the selected connection.</param>
        /// <param name="applicationNetworkMode">Object for reading the application network mode.</param>
        /// <param name="featureHostModule">Object for accessing the feature host.</param>
        /// <param name="crashFilesUpload">Object for uploading crash files if the crash files feature is activated.</param>
        /// <param name="defaultTaskScheduler">A scheduler on which tasks with default priority are scheduled.</param>
        internal CrashFilesWorkflow(IDeviceOperationScheduler deviceOperationScheduler, ISelectedConnection selectedConnection, IApplicationNetworkMode applicationNetworkMode, IFeatureHostModule featureHostModule, ICrashFilesUpload crashFilesUpload, TaskScheduler defaultTaskScheduler)
        {
            this.selectedConnection = selectedConnection;
            this.applicationNetworkMode = applicationNetworkMode;
            this.featureHostModule = featureHostModule;
            this.crashFilesUpload = crashFilesUpload;
            this.selectedConnection.ConnectionChanged += HandleConnectionStateChanged;
            this.selectedConnection.ConnectionUpdated += HandleConnectionStateChanged;
            this.productsHandled = new List<string>();
            this.deviceOperationScheduler = deviceOperationScheduler;
            this.defaultTaskScheduler = defaultTaskScheduler;
        }

        private void HandleConnectionStateChanged(object sender, SelectedConnectionEventArgs e)
        {
            if (e.Connection == null || !e.Connection.ProductIdentified || !e.Connection.ProductConnected)
            {
                return;
            }

            IProductInformationReader productInformationReader = this.GetCurrentFeatureImplementation("Product Information Reader") as IProductInformationReader;
            ICrashFilesManager crashFilesManager = this.GetCurrentFeatureImplementation("Crash Files Manager") as ICrashFilesManager;

            if (crashFilesManager == null || productInformationReader == null)
            {
                return;
            }

            var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(this.deviceOperationScheduler.DefaultCancellationToken);

            Task.Factory.StartNew(() =>
            {
                string imei = string.Empty;

                try
                {
                    imei = productInformationReader.GetImei();
                }
                catch (ProductInformationException ex)
                {
                    Tracer<CrashFilesWorkflow>.WriteWarning(ex, "Could not read imei - always read crash files.");
                }

                tokenSource.Token.ThrowIfCancellationRequested();

                if (productsHandled.Contains(imei))
                {
                    tokenSource.Cancel();
                    tokenSource.Token.ThrowIfCancellationRequested();
                }

                if (!string.IsNullOrEmpty(imei))
                {
                    productsHandled.Add(imei);
                }

                crashFilesManager.ReadAndDeleteCrashFiles(CancellationToken.None);
            }, tokenSource.Token, TaskCreationOptions.LongRunning, this.deviceOperationScheduler.DeviceTaskScheduler)
                .ContinueWith(
                    t =>
                    {
                        tokenSource.Dispose();

                        if (t.IsFaulted)
                        {
                            Tracer<CrashFilesWorkflow>.WriteWarning(t.Exception, "Error during reading crash files.");
                        }

                        // we attempt to upload existing crash files, no matter the crash file reading succeeded or not.
                        if (this.applicationNetworkMode.IsNetworkAvailable)
                        {
                            this.crashFilesUpload.ReadAndUploadCrashFiles(CancellationToken.None);
                        }
                    },
                    CancellationToken.None,
                    TaskContinuationOptions.None,
                    this.defaultTaskScheduler);
        }

        private object GetCurrentFeatureImplementation(string featureName)
        {
            this.featureHostModule.SetIsActive(featureName, true);

            try
            {
                var crashFilesFeature = this.featureHostModule.GetFeature(featureName);

                if (crashFilesFeature != null && crashFilesFeature.IsSupported && crashFilesFeature.CurrentImplementation != null)
                {
                    return crashFilesFeature.CurrentImplementation.Instance;
                }

                return null;
            }
            finally
            {
                this.featureHostModule.SetIsActive(featureName, false);
            }
        }
    }
}
