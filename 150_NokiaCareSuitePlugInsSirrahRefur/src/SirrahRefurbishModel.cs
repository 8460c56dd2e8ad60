/*
 * Tracks a connected device's current software version, the software version of the selected data
 * package, and whether a refurbish may start, and raises events when any of these change. Activate
 * subscribes to the device state and data package events and then runs both handlers once, so the
 * initial values are pushed out right away. The device state handler reads the current version
 * from the device. The data package handler takes the new version from the package. Both then
 * decide availability through the policy and the version comparison, with the error message set
 * before the availability event carries it. Refurbish outcomes are sent on as action reports.
 */
#region Using Directives

using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Sirrah.Info;

#endregion

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    /// <summary>
    /// Owns the three published values and decides availability; all state changes happen in the
    /// two private handlers, driven by the sirrahAt and dataPackage events.
    /// </summary>
    internal class SirrahRefurbishModel : ISirrahRefurbishModel, IActivatable
    {
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IDataPackage dataPackage;
        private readonly ISirrahAt sirrahAt;
        private readonly ISirrahIsi sirrahIsi;
        private readonly ISystemContext systemContext;
        private readonly ISirrahComponentsFactory sirrahComponentsFactory;
        /// <summary>
        /// Backing fields; the two version strings stay null until a handler first assigns them.
        /// </summary>
        private bool refurbishAvailable;
        private string currentSoftwareVersion;
        private string newSoftwareVersion;

        public SirrahRefurbishModel(ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, IDataPackage dataPackage, IActionReporting actionReportSender, 
            ISoftwareUpdatePolicy softwareUpdatePolicy, ISirrahComponentsFactory sirrahComponentsFactory, ISystemContext systemContext)
        {
            this.sirrahAt = sirrahAt;
            this.sirrahIsi = sirrahIsi;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.sirrahComponentsFactory = sirrahComponentsFactory;
            this.systemContext = systemContext;
        }


        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        public event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        public string CurrentSoftwareVersion
        {
            get 
            {
                return this.currentSoftwareVersion;
            }
            private set
            {
                // Uses string value comparison, so assigning the same version again raises no
                // event, while changing between null and empty does.
                if (this.currentSoftwareVersion != value)
                {
                    this.currentSoftwareVersion = value;
                    OnCurrentSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        public string NewSoftwareVersion
        {
            get
            {
                return this.newSoftwareVersion;
            }
            private set
            {
                if (this.newSoftwareVersion != value)
                {
                    this.newSoftwareVersion = value;
                    OnNewSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        public bool RefurbishAvailable
        {
            get
            {
                return this.refurbishAvailable;
            }
            // Unlike the version setters, this raises RefurbishAvailableChanged on every
            // assignment, even when the value is the same. That lets a new
            // AvailabilityErrorMessage reach listeners without the flag changing.
            private set
            {
                this.refurbishAvailable = value;
                if (value)
                {
                    // A message left over from an earlier failure must not travel with a true
                    // flag; for false, the message already set by the caller is passed on
                    // unchanged.
                    this.AvailabilityErrorMessage = string.Empty;
                }
                OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(value, this.AvailabilityErrorMessage));
            }
        }

        /// <summary>
        /// Read when RefurbishAvailable is assigned, so any writer must set it before that
        /// assignment for the event to carry it.
        /// </summary>
        public string AvailabilityErrorMessage { get; set; }

        public void Activate()
        {
            this.sirrahAt.StateChanged += HandlesirrahAtStateChanged;
            this.dataPackage.CurrentDataPackageChanged += HandleDataPackageCurrentDataPackageChanged;

            // Old and new state are both the current state, so the handler acts on the device as
            // it is now.
            SirrahStateChangedEventArgs args = new SirrahStateChangedEventArgs(this.sirrahAt.GetState(), this.sirrahAt.GetState());
            // The device state handler runs before the data package handler, so the current
            // version is read before any package comparison.
            HandlesirrahAtStateChanged(this.sirrahAt, args);

            HandleDataPackageCurrentDataPackageChanged(this.dataPackage, new DataPackageEventArgs(this.dataPackage.CurrentDataPackage));
        }

        /// <summary>
        /// Only unsubscribes; the last published values and AvailabilityErrorMessage stay as they
        /// were.
        /// </summary>
        public void Deactivate()
        {
            this.sirrahAt.StateChanged -= HandlesirrahAtStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= HandleDataPackageCurrentDataPackageChanged;
        }

        public void SuppressEvents()
        {
            this.sirrahAt.SuppressEvents();
        }

        public void RestoreEvents()
        {
            // Resumes before refreshing; if Refresh raises StateChanged, the event would otherwise
            // be lost while events are still suppressed.
            this.sirrahAt.ResumeEvents();
            this.sirrahAt.Refresh();
        }

        public void SendActionReport(Exception exception, bool canceled)
        {
            // A cancel takes precedence over an exception: a canceled run is reported as failed
            // with the cancel message, whatever the exception is.
            if (canceled)
            {
                ActionReport report = new ActionReport(
                    "SirrahRefurbish",
                    "Refurbish",
                    ActionStatus.Failed,
                    Resources.RefurbishCanceledMessage);
                this.actionReportSender.Send(report);
            }
            else
            {
                if (exception == null)
                {
                    ActionReport report = new ActionReport(
                        "SirrahRefurbish",
                        "Refurbish",
                        ActionStatus.Succeeded,
                        Resources.RefurbishCompletedMessage);
                    this.actionReportSender.Send(report);
                }
                else
                {
                    ActionReport report = new ActionReport(
                        "SirrahRefurbish",
                        "Refurbish",
                        ActionStatus.Failed,
                        exception,
                        Resources.RefurbishFailedMessage);
                    this.actionReportSender.Send(report);
                }
            }
        }

        private void HandlesirrahAtStateChanged(object sender, SirrahStateChangedEventArgs e)
        {
            // Reading the version is only tried when the device is both connected and ready.
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                try
                {
                    // Cleared first so that the only message that stays is one
                    // IsRefurbishAvailable may set.
                    this.AvailabilityErrorMessage = string.Empty;
                    this.CurrentSoftwareVersion = this.ReadSoftwareVersion();
                    this.RefurbishAvailable = this.IsRefurbishAvailable(e.NewState, dataPackage.CurrentDataPackage);
                }
                catch (Exception)
                {
                    this.CurrentSoftwareVersion = string.Empty;
                    this.AvailabilityErrorMessage = "Reading current software error.";
                    this.RefurbishAvailable = false;
                }
            }
            else
            {
                this.CurrentSoftwareVersion = string.Empty;
                // Not ready gets a message. Ready but not connected gives an empty message.
                this.AvailabilityErrorMessage = !e.NewState.IsReady ? "Product is not ready." : string.Empty;
                this.RefurbishAvailable = false;
            }
        }

        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            if (e.DataPackageInfo != null)
            {
                // Must precede the availability check, which compares the stored
                // NewSoftwareVersion rather than the package passed in.
                this.NewSoftwareVersion = e.DataPackageInfo.SoftwareVersion;
                this.RefurbishAvailable = this.IsRefurbishAvailable(this.sirrahAt.GetState(), e.DataPackageInfo);
            }
            else
            {
                this.NewSoftwareVersion = string.Empty;
                this.RefurbishAvailable = false;
            }
        }

        private string ReadSoftwareVersion()
        {
            // Creates a new info object over the ISI connectivity on each read; Initialize has to
            // run before ReadParsedSwVersion.
            ISirrahInfoIsi sirrahInfoIsi = this.sirrahComponentsFactory.CreateSirrahInfo(this.sirrahIsi.GetIsiConnectivity());
            sirrahInfoIsi.Initialize();
            return sirrahInfoIsi.ReadParsedSwVersion();
        }

        /// <summary>
        /// Compares the stored CurrentSoftwareVersion and NewSoftwareVersion; the package argument
        /// is only checked for null. The early false for no device or no package sets no message.
        /// </summary>
        private bool IsRefurbishAvailable(SirrahState sirrahState, DataPackageInfo dataPackageInfo)
        {
            if (!sirrahState.IsProductConnected || dataPackageInfo == null)
            {
                return false;
            }

            SoftwareVersionCompareResult compareResult = SoftwareVersionUtility.CompareSoftwareVersions(this.CurrentSoftwareVersion, this.NewSoftwareVersion);
            bool packageCanBeUsed = this.softwareUpdatePolicy.CanUseDataPackage(this.CurrentSoftwareVersion, this.NewSoftwareVersion);
            // Available only when the policy allows the package and the current version is not
            // greater than the new one. For example, if the comparison gives
            // FirstVersionIsGreater, the result is false even when the policy allows it. Any other
            // comparison result passes if the policy allows.
            bool result = (packageCanBeUsed && compareResult != SoftwareVersionCompareResult.FirstVersionIsGreater);

            if (result == false)
            {
                // Set for either cause of refusal, including a refusal by the policy alone.
                this.AvailabilityErrorMessage = "Software downgrade restricted for current product.";
            }

            return result;
        }

        private void OnCurrentSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            // Copies the delegate so that a subscriber removed between the null check and the call
            // cannot cause a null invocation; the other two raisers do the same.
            EventHandler<SoftwareVersionChangedEventArgs> handler = CurrentSoftwareVersionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnNewSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            EventHandler<SoftwareVersionChangedEventArgs> handler = NewSoftwareVersionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRefurbishAvailableChanged(RefurbishAvailableChangedEventArgs e)
        {
            EventHandler<RefurbishAvailableChangedEventArgs> handler = RefurbishAvailableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
