/*
 * Reads the dynamic camera configuration of a connected product through the product API and writes
 * it back on request, reporting progress through events. Activate hooks the API state and data
 * package notifications and replays the current state once. A read happens when the product newly
 * becomes connected and ready, or when the data package changes, but only if DCC data sits next to
 * the package's VPL file. The results are kept in readingResult, which WriteAsync writes back
 * camera by camera on a queued work item, then raises WriteCompleted and sends an action report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiCameraConfiguration.EventArgs;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.PapiCameraConfiguration.SystemHelper;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Diagnostics;
using Nokia.ProductApi.AudioVisual;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration
{
    internal sealed class PapiCameraConfigurationModel : IPapiCameraConfigurationModel
    {
        private readonly IPapi papi;
        private readonly IActionReporting actionReporting;
        private readonly IDataPackage dataPackage;
        private readonly ISystemContext systemContext;

        /// <summary>
        /// Holds the per-camera results of the latest read. Each read replaces the list, and a
        /// camera whose read failed is left out, so it holds zero to two entries.
        /// </summary>
        private List<CameraConfigurationInfo> readingResult; 

        #region PapiProductConnector members

        /// <summary>
        /// Uses the default SystemContext for file lookups and work queuing; the other constructor
        /// lets a different ISystemContext be supplied.
        /// </summary>
        public PapiCameraConfigurationModel(IPapi papi, IActionReporting actionReporting, IDataPackage dataPackage) :
            this(papi, actionReporting, dataPackage, new SystemContext())
        {
        }

        public PapiCameraConfigurationModel(IPapi papi, IActionReporting actionReporting, IDataPackage dataPackage, ISystemContext systemContext)
        {
            this.papi = papi;
            this.actionReporting = actionReporting;
            this.dataPackage = dataPackage;
            this.systemContext = systemContext;
        }

        /// <summary>
        /// Event used to send information about papi connection and product readiness.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> ProductStateChanged;
        public event EventHandler<DccFilesAvailableEventArgs> DccFilesAvailableChanged;
        public event EventHandler<WriteCompletedEventArgs> WriteCompleted;

        public bool ProductConnected { get; set; }

        private bool DccFilesPresent
        {
            get
            {
                // With no current data package there is no directory to search, so DCC data counts
                // as absent.
                if (dataPackage.CurrentDataPackage != null)
                {
                    // Looks in the folder holding the package's VPL file. Any file matching
                    // dcc_*.fpl is enough; otherwise exactly one top-level DCCProductData
                    // subdirectory must exist, so zero matches give false.
                    string directoryPath = Path.GetDirectoryName(dataPackage.CurrentDataPackage.VplPath);
                    string[] fileNames = systemContext.GetDirectoryFiles(directoryPath, "dcc_*.fpl", SearchOption.TopDirectoryOnly);
                    if (fileNames.Length > 0) return true;
                    string[] directoriesNames = systemContext.GetDirectorySubdirectories(directoryPath, "DCCProductData", SearchOption.TopDirectoryOnly);
                    return directoriesNames.Length == 1;
                }
                return false;
            }
        }

        public void Activate()
        {
            // Subscribes before querying the state so a change after GetState is not missed, then
            // feeds the current state and package through the same handlers as if they had just
            // changed.
            papi.StateChanged += HandlePapiStateChanged;
            dataPackage.CurrentDataPackageChanged += HandleDataPackageChanged;
            PapiState papiState = papi.GetState();
            // Old and new state are the same snapshot. The handler only compares against
            // ProductConnected, so this still triggers a read when the product is already
            // connected and ready but ProductConnected was false.
            PapiStateChangedEventArgs papiStateArgs = new PapiStateChangedEventArgs(papiState, papiState);
            HandlePapiStateChanged(papi, papiStateArgs);
            HandleDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));
        }

        /// <summary>
        /// Unhooks the handlers added by Activate; readingResult and ProductConnected keep their
        /// values.
        /// </summary>
        public void Deactivate()
        {
            papi.StateChanged -= HandlePapiStateChanged;
            dataPackage.CurrentDataPackageChanged -= HandleDataPackageChanged;
        }

        #endregion

        #region IPapiCameraConfigurationModel Members

        /// <summary>
        /// Writes the configuration to phone
        /// </summary>
        public void WriteAsync()
        {
            // A count of zero means both camera reads failed, so failure is reported synchronously
            // on the caller's thread instead of queuing work.
            if (readingResult.Count == 0)
            {
                OnWriteCompleted(new WriteCompletedEventArgs(false, "Reading Camera Configuration failed"));
            }
            else
            {
                // Write runs on the work item's thread, so the WriteCompleted handlers it triggers
                // are invoked there.
                systemContext.QueueWorkItem(Write);  
            }
        }

        private void Write(object state)
        {
            // Set only when a COMException stops the loop, so the success report below is sent
            // only after every entry was written.
            Exception comException = null;

            IProduct7 product = (IProduct7)papi.GetProduct();
            IDynamicCameraConfiguration3 dynamicCameraConfig = product.AudioVisual.VisualTests.DynamicCameraConfiguration;

            try
            {
                // Cameras are written in the order they were read. If the second write fails, the
                // first has already been written, but the whole write is still reported as failed.
                for (int i = 0; i < readingResult.Count; i++)
                {
                    dynamicCameraConfig.WriteCameraConfigurationData(readingResult[i].CameraId, readingResult[i].ConfigurationId);
                }
            }
            catch (COMException err)
            {
                comException = err;
                Tracer<PapiCameraConfigurationModel>.WriteError(err);
                WriteActionReportLog("DCC Writing", ActionStatus.Failed, "DCC writing failed");
                OnWriteCompleted(new WriteCompletedEventArgs(false, err.Message));
            }

            if (comException == null)
            {
                WriteActionReportLog("DCC Writing", ActionStatus.Succeeded, "DCC writing succeeded");
                OnWriteCompleted(new WriteCompletedEventArgs(true, null));
            }
        }

        private void ReadCameraConfiguration()
        {
            // Replaces the previous results before reading, so a read that fails for both cameras
            // leaves an empty list rather than stale entries.
            readingResult = new List<CameraConfigurationInfo>();
            IProduct7 product = (IProduct7)papi.GetProduct();
            IDynamicCameraConfiguration3 dynamicCameraConfig = product.AudioVisual.VisualTests.DynamicCameraConfiguration;

            //Read configuration Id and versions for both cameras
            for (int i = 0; i < 2; i++)
            {
                // Camera IDs 0 and 1 are tried separately, so a COMException on one camera does
                // not stop the other.
                try
                {
                    CameraConfigurationInfo cameraConfigInfo = new CameraConfigurationInfo();
                    cameraConfigInfo.CameraId = i;
                    cameraConfigInfo.ConfigurationId = dynamicCameraConfig.ReadCameraConfigurationId(i);
                    // The finally block reads the phone's version even if reading the local
                    // version throws. That exception still propagates afterwards, so the camera is
                    // logged as failed and not added.
                    try
                    {
                        cameraConfigInfo.LocalDccFileVersion = dynamicCameraConfig.GetConfigurationVersion(cameraConfigInfo.ConfigurationId);
                    }
                    finally
                    {
                        cameraConfigInfo.PhoneDccFileVersion = dynamicCameraConfig.ReadConfigurationVersionFromProduct(i);
                    }
                    // Reached only when all three reads succeed. For example, if camera 1 fails,
                    // the list holds just camera 0 and Count is 1.
                    readingResult.Add(cameraConfigInfo);
                }
                catch (COMException err)
                {
                    Tracer<PapiCameraConfigurationModel>.WriteError(err);
                    WriteActionReportLog("Reading camera configuration Id", ActionStatus.Failed, "Reading the camera configuration Id failed");
                }
            }
        }

        private void WriteActionReportLog(string action, ActionStatus actionStatus, string reportText)
        {
            // Every report is filed under the Camera Configuration category, with the two middle
            // arguments left null.
            actionReporting.Send(new ActionReport("Camera Configuration", action, actionStatus, null, null, reportText));
        }

        #endregion

        #region PapiProductConnector event handlers methods

        /// <summary> 
        /// Receives new state notifications from a <see cref="IPapi"/> component.
        /// </summary>
        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            // Remembering the previous value lets the read below happen only on the transition to
            // connected and ready, not on every state notification.
            bool wasConnected = ProductConnected;
            ProductConnected = e.NewState.IsProductConnected && e.NewState.IsReady;
            // Subscribers get the connected and ready flags separately, while ProductConnected
            // needs both to be true.
            OnStateChanged(new StateChangedEventArgs(e.NewState.IsProductConnected, e.NewState.IsReady));
            if (ProductConnected && !wasConnected && DccFilesPresent)
            {
                ReadCameraConfiguration();
                OnDccFilesAvailableChanged(new DccFilesAvailableEventArgs(true, readingResult));
            }
        }

        #endregion

        #region Data Package event handlers methods

        private void HandleDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            // Unlike the state handler, this reads whenever DCC data is present, without checking
            // that a product is connected.
            if (DccFilesPresent)
            {
                ReadCameraConfiguration();
            }
            // DccFilesPresent is evaluated again here, which rescans the directory.
            OnDccFilesAvailableChanged(new DccFilesAvailableEventArgs(DccFilesPresent, readingResult));
        }

        #endregion

        #region Event Firing Methods

        /// <summary>
        /// Fires the state changed event.
        /// </summary>
        private void OnStateChanged(StateChangedEventArgs eventArgs)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<StateChangedEventArgs> handler = ProductStateChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Fires the DCC files available changed event.
        /// </summary>
        private void OnDccFilesAvailableChanged(DccFilesAvailableEventArgs eventArgs)
        {
            EventHandler<DccFilesAvailableEventArgs> handler = DccFilesAvailableChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Fires the write to product completed event.
        /// </summary>
        private void OnWriteCompleted(WriteCompletedEventArgs eventArgs)
        {
            EventHandler<WriteCompletedEventArgs> handler = WriteCompleted;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        #endregion
    }
}
