/*
 * Tracks whether the connected device can be refurbished with the current data package. It listens
 * to the delta connection state and to data package changes, and keeps three cached values: the
 * device's software version, the package's software version and an availability flag. Activate
 * subscribes to both sources and then runs both handlers once by hand, so the cached values match
 * the present state without waiting for an event. Each handler stores versions through private
 * setters that raise change events only when the value differs, then recomputes availability with
 * the software update policy. SendActionReport turns a refurbish outcome into an action report.
 */
using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DeltaRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Conjure.Refurbish;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Delta.Gemini;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    internal class DeltaRefurbishModel : IDeltaRefurbishModel, IActivatable
    {
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IDeltaIsi delta;
        private readonly ISystemContext systemContext;
        private readonly IDataPackage dataPackage;
        private readonly IDeltaComponentsFactory deltaComponentsFactory;
        /// <summary>
        /// Starts false and is changed only through RefurbishAvailable, so every change raises
        /// RefurbishAvailableChanged.
        /// </summary>
        private bool refurbishAvailable;
        /// <summary>
        /// Starts null, so the first assignment of string.Empty still counts as a change and raises
        /// an event.
        /// </summary>
        private string currentSoftwareVersion;
        private string newSoftwareVersion;

        public DeltaRefurbishModel(IDeltaIsi delta, IDataPackage dataPackage, IActionReporting actionReportSender, 
            ISoftwareUpdatePolicy softwareUpdatePolicy, IDeltaComponentsFactory deltaComponentsFactory, 
            ISystemContext systemContext )
        {
            this.delta = delta;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.deltaComponentsFactory = deltaComponentsFactory;
            this.systemContext = systemContext;
        }

        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;
        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;
        public event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        public string CurrentSoftwareVersion
        {
            get { return this.currentSoftwareVersion; }
            private set
            {
                // Strings are compared by value, so assigning an equal version raises nothing and
                // repeated state events do not re-notify listeners.
                if (this.currentSoftwareVersion != value)
                {
                    this.currentSoftwareVersion = value;
                    this.OnCurrentSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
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
                    this.OnNewSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        public bool RefurbishAvailable
        {
            get { return this.refurbishAvailable; }
            private set
            {
                if (this.refurbishAvailable != value)
                {
                    this.refurbishAvailable = value;
                    this.OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(value));
                }
            }
        }

        public void Activate()
        {
            this.delta.StateChanged += this.HandledeltaAtStateChanged;
            this.dataPackage.CurrentDataPackageChanged += this.HandleDataPackageCurrentDataPackageChanged;

            // The same state is passed as both old and new because there is no earlier state to
            // report; this call only seeds the cached values.
            var e = new DeltaIsiStateChangedEventArgs(this.delta.GetState(), this.delta.GetState());
            this.HandledeltaAtStateChanged(this.delta, e);

            // The data package handler runs second, so when it recomputes availability the device
            // version read just above is already cached next to the package version.
            this.HandleDataPackageCurrentDataPackageChanged(this.dataPackage, new DataPackageEventArgs(this.dataPackage.CurrentDataPackage));
        }

        public void Deactivate()
        {
            // Only the subscriptions are removed; the cached values and the events already raised
            // stay as they are.
            this.delta.StateChanged -= this.HandledeltaAtStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= this.HandleDataPackageCurrentDataPackageChanged;
        }

        public void SuppressEvents()
        {
            this.delta.SuppressEvents();
        }

        public void RestoreEvents()
        {
            // Events are resumed before Refresh is called, so any events the refresh raises are
            // not held back.
            this.delta.ResumeEvents();
            this.delta.Refresh();
        }

        public void SendActionReport(Exception exception, bool canceled)
        {
            // Cancellation takes precedence: when canceled is true, any exception passed in is not
            // reported.
            if (canceled)
            {
                ActionReport cancelMessage = new ActionReport("DeltaRefurbish", "Refurbish", ActionStatus.Canceled, Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.RefurbishCanceledMessage);
                this.actionReportSender.Send(cancelMessage);
                return;
            }
            if (exception == null)
            {
                ActionReport completedMessage = new ActionReport("DeltaRefurbish", "Refurbish", ActionStatus.Succeeded, Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.RefurbishCompletedMessage);
                this.actionReportSender.Send(completedMessage);
            }
            else
            {
                // A failure is reported with ActionStatus.Failed and carries the exception and
                // the failed message.
                ActionReport failedMessage = new ActionReport("DeltaRefurbish", "Refurbish", ActionStatus.Failed, exception, Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.RefurbishFailedMessage);
                this.actionReportSender.Send(failedMessage);
            }
        }

        private void HandledeltaAtStateChanged(object sender, DeltaIsiStateChangedEventArgs e)
        {
            // The device is queried only when it is both connected and ready; any other state
            // clears the version and the availability flag.
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                try
                {
                    // The version is stored before availability is computed because
                    // IsRefurbishAvailable reads the cached CurrentSoftwareVersion instead of
                    // taking it as an argument.
                    this.CurrentSoftwareVersion = this.ReadSoftwareVersion();
                    this.RefurbishAvailable = IsRefurbishAvailable(e.NewState, this.dataPackage.CurrentDataPackage);
                }
                catch (Exception)
                {
                    // Any exception from the read or from the policy clears both values; if the
                    // read succeeded and the policy threw, the version is set and then reset, so
                    // two version events can fire.
                    this.CurrentSoftwareVersion = string.Empty;
                    this.RefurbishAvailable = false;
                }
            }
            else
            {
                this.CurrentSoftwareVersion = string.Empty;
                this.RefurbishAvailable = false;
            }
        }

        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            if (e.DataPackageInfo != null)
            {
                // Stored before the availability check for the same reason as above: the policy is
                // given the cached NewSoftwareVersion.
                this.NewSoftwareVersion = e.DataPackageInfo.SoftwareVersion;
                // Uses the live delta state, so a package change while no device is connected
                // yields false.
                this.RefurbishAvailable = IsRefurbishAvailable(this.delta.GetState(), e.DataPackageInfo);
            }
            else
            {
                this.NewSoftwareVersion = string.Empty;
                this.RefurbishAvailable = false;
            }
        }

        private string ReadSoftwareVersion()
        {
            // The connectivity object is disposed when the block ends, after the version has been
            // read.
            using (var connectivityProvider = delta.GetIsiConnectivity())
            {
                var deltaComponent = this.deltaComponentsFactory.CreateDeltaInfo(connectivityProvider.Connection);
                // The freshly created component is initialized before its version is read.
                deltaComponent.Initialize();
                return deltaComponent.ReadParsedSwVersion();
            }
        }

        private bool IsRefurbishAvailable(DeltaIsiState deltaState, DataPackageInfo dataPackageInfo)
        {
            // dataPackageInfo serves only this check; the versions given to the policy come from
            // the cached properties, e.g. a connected device with a non-null package gets whatever
            // CanUseDataPackage returns for the two cached strings.
            if (!deltaState.IsProductConnected || dataPackageInfo == null)
            {
                return false;
            }

            return this.softwareUpdatePolicy.CanUseDataPackage(this.CurrentSoftwareVersion,
                                                               this.NewSoftwareVersion);
        }

        private void OnCurrentSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            // The null check skips raising when no handler is attached, since invoking a null
            // delegate would throw NullReferenceException.
            if(this.CurrentSoftwareVersionChanged != null)
            {
                this.CurrentSoftwareVersionChanged(this,e);
            }
        }

        private void OnNewSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            if(this.NewSoftwareVersionChanged != null)
            {
                this.NewSoftwareVersionChanged(this,e);
            }
        }

        private void OnRefurbishAvailableChanged(RefurbishAvailableChangedEventArgs e)
        {
            if( this.RefurbishAvailableChanged != null )
            {
                this.RefurbishAvailableChanged(this,e);
            }
        }
    }
}
