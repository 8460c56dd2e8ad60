/*
 * Tracks the connected product's software version, the version in the selected data package, and
 * whether a refurbish may start, and raises a change event for each. Activate subscribes to the
 * Wezen state and current-data-package events, then runs both handlers once to load the initial
 * state. Deactivate removes those subscriptions. Each handler writes the versions through private
 * setters that fire only on a real change, then recomputes availability, which reads both stored
 * versions. SuppressEvents and RestoreEvents pause and resume Wezen events, and SendActionReport
 * records a refurbish outcome.
 */
using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.WezenRefurbish.EventArgs;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Wezen.Product.Information;
using Nokia.CareSuite.PlugIns.WezenRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal class WezenRefurbishModel : IWezenRefurbishModel, IActivatable
    {
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IDataPackage dataPackage;
        private readonly IWezen wezen;
        private readonly ISystemContext systemContext;
        private readonly IWezenComponentsFactory wezenComponentsFactory;

        /// <summary>
        /// These start empty and false, so the first non-empty version or a true value raises an
        /// event. An empty version means no version is known.
        /// </summary>
        private string currentSoftwareVersion = string.Empty;
        private string newSoftwareVersion = string.Empty;
        private bool refurbishAvailable;

        public WezenRefurbishModel(
            IWezen wezen,
            IDataPackage dataPackage,
            IActionReporting actionReportSender,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            IWezenComponentsFactory wezenComponentsFactory,
            ISystemContext systemContext)
        {
            this.wezen = wezen;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.systemContext = systemContext;
            this.wezenComponentsFactory = wezenComponentsFactory;
        }

        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        public event EventHandler<RefurbishAvailableChangedEventArgs> RefurbishAvailableChanged;

        public string CurrentSoftwareVersion
        {
            get { return currentSoftwareVersion; }

            private set
            {
                // String inequality compares by value, so assigning the same text again raises
                // nothing; for example, clearing an already empty version fires no event.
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

        public void Activate()
        {
            // Subscribing happens before the initial read, so a change that arrives after the read
            // is still handled.
            wezen.StateChanged += HandleWezenStateChanged;
            dataPackage.CurrentDataPackageChanged += HandleCurrentDataPackageChanged;

            // Update the initial state
            var wezenState = wezen.GetState();
            // Passing the same state as both old and new lets the regular handler load the initial
            // values without a real transition.
            HandleWezenStateChanged(wezen, new WezenStateChangedEventArgs(wezenState, wezenState));
            // This runs after the state handler, so availability is recomputed with the current
            // version already read and the package version just set.
            HandleCurrentDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));
        }

        public void Deactivate()
        {
            wezen.StateChanged -= HandleWezenStateChanged;
            dataPackage.CurrentDataPackageChanged -= HandleCurrentDataPackageChanged;
        }

        public void SuppressEvents()
        {
            wezen.SuppressEvents();
        }

        public void RestoreEvents()
        {
            wezen.ResumeEvents();
            // Events are resumed before Refresh is called.
            wezen.Refresh();
        }

        public void SendActionReport(Exception exception, bool canceled)
        {
            ActionReport actionReport;

            // Cancellation is checked first, so a canceled run that also carries an exception is
            // reported as Canceled and the exception is not attached. Only a non-canceled run with
            // a null exception counts as Succeeded.
            if (canceled)
            {
                actionReport = new ActionReport(
                    "WezenRefurbish",
                    "Refurbish",
                    ActionStatus.Canceled,
                    Resources.RefurbishCanceledMessage);
                actionReportSender.Send(actionReport);
            }
            else if (exception == null)
            {
                actionReport = new ActionReport("WezenRefurbish", "Refurbish", ActionStatus.Succeeded, Resources.RefurbishCompletedMessage);
                actionReportSender.Send(actionReport);
            }
            else
            {
                actionReport = new ActionReport("WezenRefurbish", "Refurbish", ActionStatus.Failed, exception, Resources.RefurbishFailedMessage);
                actionReportSender.Send(actionReport);
            }
        }

        private void HandleWezenStateChanged(object sender, WezenStateChangedEventArgs e)
        {
            // The version and availability are read only when the product is both connected and
            // ready; any other state clears them.
            if (e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                try
                {
                    // The version is set before availability because IsRefurbishAvailable reads
                    // CurrentSoftwareVersion rather than taking it as an argument.
                    CurrentSoftwareVersion = ReadSoftwareVersion();
                    RefurbishAvailable = this.IsRefurbishAvailable(e.NewState, dataPackage.CurrentDataPackage);
                }
                catch (Exception)
                {
                    // Any exception, including one thrown by a subscriber to the change events
                    // raised by the setters above, falls back to the same values as a disconnected
                    // product.
                    CurrentSoftwareVersion = string.Empty;
                    RefurbishAvailable = false;
                }
            }
            else
            {
                // SoftwareVersion is valid only when phone is connected
                CurrentSoftwareVersion = string.Empty;
                RefurbishAvailable = false;
            }
        }

        private void HandleCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            if (e.DataPackageInfo != null)
            {
                // This is set before availability for the same reason: IsRefurbishAvailable reads
                // NewSoftwareVersion, not the version of the package passed in.
                NewSoftwareVersion = e.DataPackageInfo.SoftwareVersion;
                RefurbishAvailable = IsRefurbishAvailable(wezen.GetState(), e.DataPackageInfo);
            }
            else
            {
                NewSoftwareVersion = string.Empty;
                RefurbishAvailable = false;
            }
        }

        /// <summary>
        /// Creates a product-information component on the current connection, initializes it and
        /// reads its version. Any failure yields an empty string. Once the component was created,
        /// it is released in every case, even when Initialize or GetSwVersion throws.
        /// </summary>
        private string ReadSoftwareVersion()
        {
            IWezenInformation component = null;

            try
            {
                component = wezenComponentsFactory.CreateProductInformationComponent(
                    wezen.GetConnection());
                component.Initialize();

                return component.GetSwVersion();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                if (component != null)
                {
                    component.Release();
                }
            }
        }

        /// <summary>
        /// Requires a connected product and a non-null package, then leaves the decision to the
        /// update policy, given the stored current and new versions. Readiness is checked by the
        /// state handler, not here.
        /// </summary>
        private bool IsRefurbishAvailable(WezenState wezenState, DataPackageInfo dataPackageInfo)
        {
            if (!wezenState.IsProductConnected
                || dataPackageInfo == null)
            {
                return false;
            }

            if (!softwareUpdatePolicy.CanUseDataPackage(CurrentSoftwareVersion, NewSoftwareVersion))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The delegate is copied into a local, so a subscriber removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void OnCurrentSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            EventHandler<SoftwareVersionChangedEventArgs> handler = this.CurrentSoftwareVersionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnNewSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            EventHandler<SoftwareVersionChangedEventArgs> handler = this.NewSoftwareVersionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRefurbishAvailableChanged(RefurbishAvailableChangedEventArgs e)
        {
            EventHandler<RefurbishAvailableChangedEventArgs> handler = this.RefurbishAvailableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
