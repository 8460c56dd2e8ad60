/*
 * Runs the OS integrity check on a connected device and tracks whether the check may start.
 * Activate subscribes to the Delta ISI state and data-package events, then replays the current
 * state, so StartProcessAvailable is right before any change arrives; Deactivate removes the same
 * handlers. StartOsIntegrityCheck opens an ISI connectivity and reads the integrity-check service
 * tag through the factory's security component. It decodes the TLV reply and always raises
 * ProcessCompleted, whether it succeeds or fails. The three properties raise their change events
 * only when the value really differs.
 */
using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Delta.Gemini.Security;
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Properties;
using System.Diagnostics.CodeAnalysis;
using Tracer = Nokia.CareSuite.Diagnostics.Tracer<Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.DeltaIntegrityCheckModel>;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    internal class DeltaIntegrityCheckModel : IDeltaIntegrityCheckModel, IActivatable
    {

        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IDataPackage dataPackage;
        private readonly IDeltaIsi deltaIsi;
        private readonly ISystemContext systemContext;
        /// <summary>
        /// Injected so the model never builds the security or product-information components
        /// itself.
        /// </summary>
        private readonly IDeltaComponentsFactory componentsFactory;

        /// <summary>
        /// These backing fields are written only through the private setters below, which keeps
        /// each change event in step with its value.
        /// </summary>
        private bool startProcessAvailable;
        private string currentSoftwareVersion;
        private string newSoftwareVersion;

        public DeltaIntegrityCheckModel(IDeltaIsi deltaIsi, IDataPackage dataPackage, IActionReporting actionReportSender, 
            ISoftwareUpdatePolicy softwareUpdatePolicy, IDeltaComponentsFactory componentsFactory, ISystemContext systemContext)
        {
            this.deltaIsi = deltaIsi;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.componentsFactory = componentsFactory;
            this.systemContext = systemContext;
        }

        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        public event EventHandler<IntegrityCheckAvailableChangedEventArgs> ProcessStartAvailableChanged;

        public event EventHandler<ProcessCompletedEventArgs> ProcessCompleted;

        public string CurrentSoftwareVersion
        {
            get { return this.currentSoftwareVersion; }
            private set
            {
                // String != compares by value, so setting the same version again raises no event;
                // null counts as a distinct value.
                if (this.currentSoftwareVersion != value)
                {
                    this.currentSoftwareVersion = value;
                    OnCurrentSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        public string NewSoftwareVersion
        {
            get { return this.newSoftwareVersion; }
            private set
            {
                if (this.newSoftwareVersion != value)
                {
                    this.newSoftwareVersion = value;
                    OnNewSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        public bool StartProcessAvailable
        {
            get { return this.startProcessAvailable; }
            private set
            {
                // Only a real change is reported: two state events that both mean connected and
                // ready set true once and raise ProcessStartAvailableChanged once.
                if (this.startProcessAvailable != value)
                {
                    this.startProcessAvailable = value;
                    OnStartProcessAvailableChanged(new IntegrityCheckAvailableChangedEventArgs(value));
                }
            }
        }

        #region IActivatable

        public void Activate()
        {
            this.deltaIsi.StateChanged += HandledeltaAtStateChanged;
            this.dataPackage.CurrentDataPackageChanged += HandleDataPackageCurrentDataPackageChanged;
            // The current state is passed as both old and new state, so the normal handler sets
            // availability at activation. If that turns it true, the presenter starts the check
            // before Activate returns.
            var deltaIsiState = new DeltaIsiStateChangedEventArgs(deltaIsi.GetState(), deltaIsi.GetState());
            HandledeltaAtStateChanged(this.deltaIsi, deltaIsiState);
            this.HandleDataPackageCurrentDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));                
        }

        public void Deactivate()
        {
            this.deltaIsi.StateChanged -= HandledeltaAtStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= HandleDataPackageCurrentDataPackageChanged;
        }

        #endregion

        #region Protocol Execution

        public void SendActionReport(Exception exception, bool canceled)
        {

        }

        public void StartOsIntegrityCheck()
        {
            IDelta delta = deltaIsi;
            // Events from the ISI object are held back while the check talks to the device; the
            // finally block resumes them on every path.
            delta.SuppressEvents();
            // Stays null when the decoded reply has no tag 0xD0, so the completion then reports
            // neither true nor false.
            bool? status = null;
            Exception exception = null;
            try
            {
                using (ConnectivityProvider connectivityProvider = deltaIsi.GetIsiConnectivity())
                {
                    Nokia.Delta.Gemini.Security.Security deltaSecurity= null;
                    using (componentsFactory.CreateDeltaGeminiSecurity(connectivityProvider.Connection, out deltaSecurity))
                    {
                        deltaSecurity.Initialize();
                        byte[] serviceTagRequest = new byte[1];
                        IEnumerable<byte> response = deltaSecurity.ReadServiceTag(serviceTagRequest, ServiceTag.SERVICE_TAG_INTEGRITY_CHECK_DATA);
                        // The first 4 bytes of the response are skipped before TLV decoding, so a
                        // 10-byte response gives a 6-byte result copied from offset 4. A response
                        // shorter than 4 bytes makes the array length negative and throws, and the
                        // catch turns that into a failed completion.
                        byte[] result = new byte[response.Count() - 4];
                        Array.ConstrainedCopy(response.ToArray(), 4, result, 0, result.Length);

                        // DecodeTlv returns a map from tag to value bytes; only tag 0xD0 is used
                        // here.
                        Dictionary<uint, byte[]> resultsData = Utility.TlvData.DecodeTlv(result);
                        uint tag = 0x000000D0;
                        if (resultsData.ContainsKey(tag))
                        {
                            byte[] rsp;
                            resultsData.TryGetValue(tag, out rsp);
                            // Status is true only when the first four bytes of the 0xD0 value,
                            // read as a UInt32 in machine byte order, equal zero. Any other number
                            // gives false, and a value shorter than 4 bytes throws into the catch.
                            status = (BitConverter.ToUInt32(rsp, 0) == 0x00);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is kept and passed on in the completion event instead of being
                // rethrown, so callers learn of failures only through ProcessCompleted.
                exception = ex;
                Tracer.WriteInformation(Properties.Resources.ProcessFailedMessage + ": " + ex.Message);
            }
            finally
            {
                delta.ResumeEvents();
                // Raised after events resume, with canceled always false, so the presenter shows
                // either the status or the exception.
                this.OnIntegrityCheckCompleted(new ProcessCompletedEventArgs(status, false, exception, null));
            }
        }

        private void OnIntegrityCheckCompleted(ProcessCompletedEventArgs e)
        {
            // Copies the delegate to a local first, so a handler removed between the null check
            // and the call cannot cause a null reference; the other invokers below use the same
            // pattern.
            EventHandler<ProcessCompletedEventArgs> localEvent = ProcessCompleted;
            if (localEvent != null)
            {
                localEvent(this, e);
            }            
        }
        #endregion

        #region Events handling

        private void HandledeltaAtStateChanged(object sender, DeltaIsiStateChangedEventArgs e)
        {
            // Start is available only while a product is connected and the ISI reports ready; if
            // either flag is false, start is disabled.
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                this.StartProcessAvailable = true;
            }
            else
            {
                this.StartProcessAvailable = false;
                
            }
        }

        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
        }
        #endregion

        #region Read Software Version
       
        private string ReadSoftwareVersion()
        {
            // Opens its own ISI connectivity on each call and disposes it once the parsed version
            // has been read; Initialize must come before the read.
            using (ConnectivityProvider connectivityProvider = deltaIsi.GetIsiConnectivity())
            {
                Nokia.Delta.ProductInformation.IProductInformation deltaInfo= componentsFactory.CreateDeltaInfo(connectivityProvider.Connection);
                deltaInfo.Initialize();
                return deltaInfo.ReadParsedSwVersion();
            }
        }

        #endregion

        #region Events Invokers

        private void OnCurrentSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            EventHandler<SoftwareVersionChangedEventArgs> localEvent = CurrentSoftwareVersionChanged;
            if (localEvent != null)
            {
                localEvent(this, e);
            }
        }

        private void OnNewSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            EventHandler<SoftwareVersionChangedEventArgs> localEvent = NewSoftwareVersionChanged;
            if (localEvent != null)
            {
                localEvent(this, e);
            }
        }

        private void OnStartProcessAvailableChanged(IntegrityCheckAvailableChangedEventArgs e)
        {
            EventHandler<IntegrityCheckAvailableChangedEventArgs> localEvent = ProcessStartAvailableChanged;
            if (localEvent != null)
            {
                localEvent(this, e);
            }
        }
        #endregion
    }
}
