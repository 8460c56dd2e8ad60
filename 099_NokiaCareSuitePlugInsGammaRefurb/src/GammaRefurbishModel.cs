/*
 * Tracks the software version on the connected product and the version in the current data
 * package, and derives from them whether refurbish can start. Activate subscribes to gamma state
 * and data package changes, then runs both handlers once with the present values so the properties
 * are filled at once; Deactivate unsubscribes. Each property setter raises its event only when the
 * value really changes, and the presenter listens to those events. SendActionReport turns the
 * refurbish outcome into an action report.
 */
using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.GammaRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.GammaRefurbish.Properties;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    internal class GammaRefurbishModel : IGammaRefurbishModel, IActivatable
    {
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IDataPackage dataPackage;
        private readonly IGammaIsi gamma;
        private readonly ISystemContext systemContext;
        private readonly IGammaComponentsFactory gammaComponentsFactory;
        /// <summary>
        /// Backing fields start as false and null, so the first call that sets a property to an
        /// empty string still counts as a change and raises its event.
        /// </summary>
        private bool refurbishAvailable;
        private string currentSoftwareVersion;
        private string newSoftwareVersion;

        public GammaRefurbishModel(IGammaIsi gamma, IDataPackage dataPackage, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy,
            IGammaComponentsFactory gammaComponentsFactory, ISystemContext systemContext)
        {
            this.gamma = gamma;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.gammaComponentsFactory = gammaComponentsFactory;
            this.systemContext = systemContext;
        }

        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        public event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        public string CurrentSoftwareVersion
        {
            get { return currentSoftwareVersion; }
            private set
            {
                // The plain string comparison is ordinal. Going from null to string.Empty is a
                // change, so the first disconnected state still raises
                // CurrentSoftwareVersionChanged with an empty value.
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

        public bool RefurbishAvailable
        {
            get { return refurbishAvailable; }
            private set
            {
                if (refurbishAvailable != value)
                {
                    refurbishAvailable = value;
                    OnRefurbishAvailableChanged(new RefurbishAvailableChangedEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Activates the object.
        /// </summary>
        public void Activate()
        {
            gamma.StateChanged += HandlegammaAtStateChanged;
            dataPackage.CurrentDataPackageChanged += HandleDataPackageCurrentDataPackageChanged;

            // Both arguments use the current state, because the handler reads only NewState. This
            // lets the first refresh reuse the normal change path.
            var fakeGammaStateChangedEventArgs = new GammaIsiStateChangedEventArgs(gamma.GetState(), gamma.GetState());
            // The gamma handler runs first and sets CurrentSoftwareVersion. The data package
            // handler then sets NewSoftwareVersion and works out availability again with both
            // versions in place.
            HandlegammaAtStateChanged(gamma, fakeGammaStateChangedEventArgs);
            HandleDataPackageCurrentDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));
        }

        /// <summary>
        /// Deactivates the object.
        /// </summary>
        public void Deactivate()
        {
            gamma.StateChanged -= HandlegammaAtStateChanged;
            dataPackage.CurrentDataPackageChanged -= HandleDataPackageCurrentDataPackageChanged;
        }

        /// <summary>
        /// Suppresses model's events.
        /// </summary>
        public void SuppressEvents()
        {
            gamma.SuppressEvents();
        }

        /// <summary>
        /// Restores suppressed events and refreshes gamma product state.
        /// </summary>
        public void RestoreEvents()
        {
            // ResumeEvents is called before Refresh, so any state change raised by the refresh is
            // not suppressed.
            gamma.ResumeEvents();
            gamma.Refresh();
        }

        /// <summary>
        /// Cancellation wins over an exception. For example, canceled=true with a non-null
        /// exception gives a Failed report with the canceled message and no exception attached.
        /// </summary>
        public void SendActionReport(Exception exception, bool canceled)
        {
            if (canceled)
            {
                var actionReport = new ActionReport("GammaRefurbish", "Refurbish", ActionStatus.Failed, Resources.RefurbishCanceledMessage);
                actionReportSender.Send(actionReport);
            }
            else if (exception == null)
            {
                var actionReport = new ActionReport("GammaRefurbish", "Refurbish", ActionStatus.Succeeded, Resources.RefurbishCompletedMessage);
                actionReportSender.Send(actionReport);
            }
            else
            {
                var actionReport = new ActionReport("GammaRefurbish", "Refurbish", ActionStatus.Failed, exception, Resources.RefurbishFailedMessage);
                actionReportSender.Send(actionReport);
            }
        }

        private void HandlegammaAtStateChanged(object sender, GammaIsiStateChangedEventArgs e)
        {
            var state = e.NewState;
            // The version is read only when the product is both connected and ready. Any
            // exception, whether from reading or from the policy check, resets the version to
            // empty and availability to false.
            if (state.IsProductConnected && state.IsReady)
            {
                try
                {
                    // The version must be assigned before IsRefurbishAvailable runs, because the
                    // policy check reads CurrentSoftwareVersion rather than a parameter.
                    CurrentSoftwareVersion = ReadSoftwareVersion();
                    RefurbishAvailable = IsRefurbishAvailable(state, dataPackage.CurrentDataPackage);
                }
                catch (Exception)
                {
                    CurrentSoftwareVersion = string.Empty;
                    RefurbishAvailable = false;
                }
            }
            else
            {
                CurrentSoftwareVersion = string.Empty;
                if (refurbishAvailable)
                {
                    RefurbishAvailable = false;
                }
            }
        }

        private void HandleDataPackageCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            var dataPackageInfo = e.DataPackageInfo;
            if (dataPackageInfo != null)
            {
                NewSoftwareVersion = dataPackageInfo.SoftwareVersion;
                // Availability uses the gamma state as it is now rather than a value from the
                // event, because this handler is triggered by the data package.
                RefurbishAvailable = IsRefurbishAvailable(gamma.GetState(), dataPackageInfo);
            }
            else
            {
                NewSoftwareVersion = string.Empty;
                if (refurbishAvailable)
                {
                    RefurbishAvailable = false;
                }
            }
        }

        private string ReadSoftwareVersion()
        {
            // A new info object is built over the current ISI connectivity on every read.
            // Initialize must run before ReadParsedSwVersion.
            var gammaInfo = gammaComponentsFactory.CreateGammaInfo(gamma.GetIsiConnectivity());
            gammaInfo.Initialize();
            return gammaInfo.ReadParsedSwVersion();
        }

        private bool IsRefurbishAvailable(GammaIsiState gammaState, DataPackageInfo dataPackageInfo)
        {
            // A missing data package or a disconnected product means refurbish is not available,
            // whatever the versions are.
            if (!gammaState.IsProductConnected || (dataPackageInfo == null))
            {
                return false;
            }

            // The versions come from the properties, not from dataPackageInfo, so each caller sets
            // its version property before calling here.
            return softwareUpdatePolicy.CanUseDataPackage(CurrentSoftwareVersion, NewSoftwareVersion);
        }

        private void OnCurrentSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            // Copying the delegate to a local variable means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = CurrentSoftwareVersionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnNewSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            var handler = NewSoftwareVersionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRefurbishAvailableChanged(RefurbishAvailableChangedEventArgs e)
        {
            var handler = RefurbishAvailableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
