/*
 * Runs a device integrity check over the ISI connection and reports availability and results to
 * listeners through events. Activate subscribes to the ISI state and data package events and then
 * replays the current state, so StartProcessAvailable is right even if a phone was already
 * connected. StartOsIntegrityCheck runs synchronously on the caller's thread. It suppresses ISI
 * events, reads the rooting detection info as XML, derives a pass or fail status and raises
 * ProcessCompleted from its finally block on every path. Each property setter raises its change
 * event only when the value differs.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.ComponentsFactory;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.EventArgs;
using Nokia.CareSuite.PlugIns.GammaIntegrityCheck.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using GammaInformation = Nokia.Gamma.ProductInformation.ProductInformation;
using Nokia.CareSuite.PlugIns.Policy;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    internal class GammaIntegrityCheckModel : IGammaIntegrityCheckModel, IActivatable
    {

        #region Member Fields
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IDataPackage dataPackage;
        private readonly IGammaIsi gammaIsi;
        private readonly ISystemContext systemContext;
        private readonly IGammaComponentsFactory componentsFactory;
        /// <summary>
        /// Backs StartProcessAvailable and is written only by the ISI state handler. It is true
        /// only while the product is both connected and ready.
        /// </summary>
        private Boolean startProcessAvailable;
        /// <summary>
        /// Backing fields compared with string equality, so assigning the same text again raises no
        /// event.
        /// </summary>
        private String currentSoftwareVersion;
        private String newSoftwareVersion;

        #endregion


        #region Constructors
        public GammaIntegrityCheckModel(IGammaIsi gammaIsi, IDataPackage dataPackage, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy, IGammaComponentsFactory componentsFactory, ISystemContext systemContext)
        {
            this.gammaIsi = gammaIsi;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.componentsFactory = componentsFactory;
            this.systemContext = systemContext;
        }
        #endregion


        #region Events

        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        public event EventHandler<IntegrityCheckAvailableChangedEventArgs> ProcessStartAvailableChanged;

        public event EventHandler<ProcessCompletedEventArgs> ProcessCompleted;

        #endregion


        #region Properties
        public string CurrentSoftwareVersion
        {
            get { return currentSoftwareVersion; }
            // The setter is private, so only the model changes the value. The change from null to
            // empty counts as a difference and fires the event.
            private set
            {
                if (currentSoftwareVersion != value)
                {
                    currentSoftwareVersion = value;
                    OnCurrentSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        public string NewSoftwareVersion
        {
            get { return newSoftwareVersion; }
            private set
            {
                if (newSoftwareVersion != value)
                {
                    newSoftwareVersion = value;
                    OnNewSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        public Boolean StartProcessAvailable
        {
            get { return startProcessAvailable; }
            // Only a real change from false to true or back raises ProcessStartAvailableChanged.
            // Repeated ISI states with the same readiness are ignored.
            private set
            {
                if (startProcessAvailable != value)
                {
                    startProcessAvailable = value;
                    OnStartProcessAvailableChanged(new IntegrityCheckAvailableChangedEventArgs(value));
                }

            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Subscribes first and then replays, so a state that changes after the replay is still
        /// delivered.
        /// </summary>
        public void Activate()
        {
            gammaIsi.StateChanged += new EventHandler<GammaIsiStateChangedEventArgs>(HandlegammaAtStateChanged);
            dataPackage.CurrentDataPackageChanged += new EventHandler<DataPackageEventArgs>(HandleDataPackageCurrentDataPackageChanged);
            // The current state is passed as both old and new state, because the handler reads
            // only NewState.
            GammaIsiStateChangedEventArgs e = new GammaIsiStateChangedEventArgs(gammaIsi.GetState(), gammaIsi.GetState());
            HandlegammaAtStateChanged(gammaIsi, e);
            HandleDataPackageCurrentDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));
        }

        /// <summary>
        /// Removing a newly created delegate works because delegate equality compares target and
        /// method, so these lines detach the handlers added in Activate.
        /// </summary>
        public void Deactivate()
        {
            gammaIsi.StateChanged -= new EventHandler<GammaIsiStateChangedEventArgs>(HandlegammaAtStateChanged);
            dataPackage.CurrentDataPackageChanged -= new EventHandler<DataPackageEventArgs>(HandleDataPackageCurrentDataPackageChanged);
        }

        public void SendActionReport(Exception exception, Boolean canceled)
        {
        }

        public void StartOsIntegrityCheck()
        {
            // ISI events stay suppressed while the check talks to the device, so state changes
            // caused by the check do not toggle availability. The finally block resumes them.
            gammaIsi.SuppressEvents();
            // Status stays null when no CheckResult element is evaluated, either because a step
            // threw or because the document has a different root.
            Boolean? status = null;
            Exception exception = null;
            XmlNodeList xmlNodeList = null;
            try
            {
                Nokia.Gamma.Connectivity.Isi.IGammaIsiConnectivity gammaIsiConnectivity = gammaIsi.GetIsiConnectivity();
                // Connectivity is initialized before ProductInformation is built on it and
                // initialized in turn.
                gammaIsiConnectivity.Initialize();

                GammaInformation productInfo = componentsFactory.CreateGammaIsiInformation(gammaIsiConnectivity);
                productInfo.Initialize();

                byte[] checkInfo;
                checkInfo = productInfo.ReadRootingDetectionInfo();

                using (Stream stream = new MemoryStream(checkInfo))
                {
                    XmlDocument resultAsXmlDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the returned document.
                    resultAsXmlDoc.XmlResolver = null;
                    resultAsXmlDoc.Load(stream);

                    // The absolute path matches only a root element named CheckResult, so the list
                    // holds at most one node. Any other root name leaves it empty and causes no
                    // exception.
                    xmlNodeList = resultAsXmlDoc.SelectNodes("/CheckResult");

                    foreach (XmlElement node in xmlNodeList)
                    {
                        string resultString;
                        string summaryString;
                        // A missing result or summary element makes the indexer return null, so
                        // InnerText throws and the catch records the failure.
                        resultString = node.GetElementsByTagName("result")[0].InnerText;
                        summaryString = node.GetElementsByTagName("summary")[0].InnerText;
                        Tracer<GammaIntegrityCheckModel>.WriteInformation("IntegrityCheck summary: " + summaryString);
                        // The test lowercases the text and looks for the substring. For example,
                        // "PASS" or "Passed" gives true, while "FAIL" or an empty string gives
                        // false.
                        if (resultString.ToLower().Contains("pass"))
                        {
                            status = true;
                        }
                        else
                        {
                             status =false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The catch keeps the exception for ProcessCompleted, and status keeps the null it
                // had.
                exception = e;
                Tracer<GammaIntegrityCheckModel>.WriteInformation(Resources.ProcessFailedMessage + ": " + e.Message);
            }
            finally
            {
                // Events resume before ProcessCompleted is raised, so the handlers of that event
                // run with normal ISI notifications.
                gammaIsi.ResumeEvents();
                // The node list goes out as UserObject so the presenter can read the summary and
                // file details itself. Canceled is always false here.
                OnIntegrityCheckCompleted(new ProcessCompletedEventArgs(status, false, exception, xmlNodeList));
            }
        }

        private void OnIntegrityCheckCompleted(ProcessCompletedEventArgs e)
        {
            // Copying the handler to a local first means a handler removed between the check and
            // the call cannot cause a null invocation.
            EventHandler<ProcessCompletedEventArgs> handler = ProcessCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void HandlegammaAtStateChanged(object sender, GammaIsiStateChangedEventArgs e)
        {
            // Both flags are required. For example, a connected product that is not yet ready
            // still makes the check unavailable.
            if(e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                StartProcessAvailable = true;
            }
            else
            {
                StartProcessAvailable = false;
            }
        }

        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
        }
        
        private string ReadSoftwareVersion()
        {
            return string.Empty;
        }

        private void OnCurrentSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            EventHandler<SoftwareVersionChangedEventArgs> handler = CurrentSoftwareVersionChanged;
            if(handler != null)
            {
                handler(this, e);
            }
        }

        private void OnNewSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            EventHandler<SoftwareVersionChangedEventArgs> handler = NewSoftwareVersionChanged;
            if(handler != null)
            {
                handler(this, e);
            }
        }

        private void OnStartProcessAvailableChanged(IntegrityCheckAvailableChangedEventArgs e)
        {
            EventHandler<IntegrityCheckAvailableChangedEventArgs> handler = ProcessStartAvailableChanged;
            if(handler != null)
                handler(this, e);
        }
        #endregion
    }
}
