/*
 * Decides whether a software reset can be offered by combining the connected product's state and
 * software version, the selected data package's software version, a software update policy and a
 * ROFS version comparison. Activate subscribes to papi state changes and data package changes,
 * then calls both handlers once with the current values so the model starts filled in. Each
 * handler updates its part of the state, reruns the ROFS comparison and reruns
 * CheckSoftwareResetAvailable. The three change-raising properties fire their events only when the
 * value actually differs. SendActionReport turns the outcome of a reset run into one action
 * report.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.MultiRofs;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    /// <summary>
    /// Holds the last known product, both version strings and the two reset flags, and recomputes
    /// them from papi and data package events between Activate and Deactivate.
    /// </summary>
    internal class PapiSoftwareResetModel : IPapiSoftwareResetModel, IActivatable
    {
        private readonly IPapi papi;
        private readonly IActionReporting actionReportSender;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IDataPackage dataPackage;
        private readonly ISystemHelper systemHelper;
        /// <summary>
        /// Built from the same system helper the constructor received, so the ROFS comparison uses
        /// whichever helper was injected.
        /// </summary>
        private readonly MultiRofsComparer multiRofsComparer;

        /// <summary>
        /// Set from papi only while papi reports ready and cleared otherwise;
        /// CheckSoftwareResetAvailable treats null as "no product".
        /// </summary>
        private IProduct product;

        /// <summary>
        /// Both start empty, so assigning string.Empty again raises no change event.
        /// </summary>
        private string currentSoftwareVersion = string.Empty;
        private string newSoftwareVersion = string.Empty;

        private bool softwareResetAvailable;

        /// <summary>
        /// Supplies a new SystemHelper; the internal overload lets a different helper be passed in.
        /// </summary>
        public PapiSoftwareResetModel(IPapi papi, IDataPackage dataPackage, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy)
            : this(papi, dataPackage, actionReportSender, softwareUpdatePolicy, new SystemHelper())
        { }

        internal PapiSoftwareResetModel(IPapi papi, IDataPackage dataPackage, IActionReporting actionReportSender, ISoftwareUpdatePolicy softwareUpdatePolicy, ISystemHelper systemHelper)
        {
            this.papi = papi;
            this.dataPackage = dataPackage;
            this.actionReportSender = actionReportSender;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.systemHelper = systemHelper;

            multiRofsComparer = new MultiRofsComparer(this.systemHelper);
        }

        public event EventHandler<SoftwareVersionChangedEventArgs> CurrentSoftwareVersionChanged;

        public event EventHandler<SoftwareVersionChangedEventArgs> NewSoftwareVersionChanged;

        public event System.EventHandler<SoftwareResetAvailableChangedEventArgs> SoftwareResetAvailableChanged;

        /// <summary>
        /// Holds either the version parsed from the product or the error-reading resource text, and
        /// CheckSoftwareResetAvailable passes it to the policy either way.
        /// </summary>
        internal string CurrentSoftwareVersion
        {
            get
            {
                return currentSoftwareVersion;
            }
            set
            {
                if (currentSoftwareVersion != value)
                {
                    currentSoftwareVersion = value;
                    OnCurrentSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        internal string NewSoftwareVersion
        {
            get
            {
                return newSoftwareVersion;
            }
            set
            {
                if (newSoftwareVersion != value)
                {
                    newSoftwareVersion = value;
                    OnNewSoftwareVersionChanged(new SoftwareVersionChangedEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Plain flag with no change event; only UpdateRofsInformation writes it, and
        /// CheckSoftwareResetAvailable reads it.
        /// </summary>
        internal bool RofsSupportSoftwareReset { get; set; }

        internal bool SoftwareResetAvailable
        {
            get
            {
                return softwareResetAvailable;
            }
            set
            {
                if (softwareResetAvailable != value)
                {
                    softwareResetAvailable = value;
                    OnSoftwareResetAvailableChanged(new SoftwareResetAvailableChangedEventArgs(value));
                }
            }
        }

        /// <summary>
        /// Subscribes before reading the current state, then replays both handlers directly. The
        /// papi handler runs first so product is already set or cleared when the data package
        /// handler rechecks availability.
        /// </summary>
        public void Activate()
        {
            papi.StateChanged += HandlePapiStateChanged;
            dataPackage.CurrentDataPackageChanged += HandleDataPackageCurrentDataPackageChanged;

            var state = papi.GetState();
            // The same state is passed as both old and new because only NewState is read.
            HandlePapiStateChanged(papi, new PapiStateChangedEventArgs(state, state));
            HandleDataPackageCurrentDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));
        }

        /// <summary>
        /// Only unsubscribes; the cached product, versions and flags keep their last values.
        /// </summary>
        public void Deactivate()
        {
            papi.StateChanged -= HandlePapiStateChanged;
            dataPackage.CurrentDataPackageChanged -= HandleDataPackageCurrentDataPackageChanged;
        }

        public void SuppressEvents()
        {
            papi.SuppressEvents();
        }

        /// <summary>
        /// Events are resumed before Refresh is called, so state changes from Refresh are not
        /// suppressed.
        /// </summary>
        public void RestoreEvents()
        {
            papi.ResumeEvents();
            papi.Refresh();
        }

        /// <summary>
        /// Cancellation takes precedence: with canceled true, a Failed report with the canceled
        /// message is sent and any exception is ignored. Otherwise a null exception gives
        /// Succeeded, and a non-null one gives Failed with the exception attached.
        /// </summary>
        public void SendActionReport(System.Exception exception, bool canceled)
        {
            if (canceled)
            {
                var actionReport = new ActionReport("PapiSoftwareReset", "Software Reset", ActionStatus.Failed, Properties.Resources.SoftwareResetCanceledMessage);
                actionReportSender.Send(actionReport);
                return;
            }

            if (exception == null)
            {
                var actionReport = new ActionReport("PapiSoftwareReset", "Software Reset", ActionStatus.Succeeded, Properties.Resources.SoftwareResetCompletedMessage);
                actionReportSender.Send(actionReport);
            }
            else
            {
                var actionReport = new ActionReport("PapiSoftwareReset", "Software Reset", ActionStatus.Failed, exception, Properties.Resources.SoftwareResetFailedMessage);
                actionReportSender.Send(actionReport);
            }
        }

        /// <summary>
        /// Compares the ROFS versions read from the product with those read from the data package's
        /// VPL file. A MultiRofsNotSupportedException counts as allowing a reset. An
        /// InvalidOperationException is traced and blocks the reset. Any other exception propagates
        /// to the caller.
        /// </summary>
        internal void UpdateRofsInformation()
        {
            try
            {
                var dataPackageInfo = dataPackage.CurrentDataPackage;

                if (dataPackageInfo == null)
                {
                    // no current data package selected
                    RofsSupportSoftwareReset = false;
                    return;
                }

                var crmRofsVersions = multiRofsComparer.ReadRofsVersionsFromProduct(product);
                var dataPackageRofsVersions = multiRofsComparer.ReadRofsVersionsFromVpl(dataPackageInfo.VplPath);

                RofsSupportSoftwareReset = multiRofsComparer.CanSoftwareReset(crmRofsVersions, dataPackageRofsVersions);
            }
            catch (MultiRofsNotSupportedException)
            {
                RofsSupportSoftwareReset = true;
            }
            catch (InvalidOperationException exception)
            {
                Tracer<PapiSoftwareResetModel>.WriteError(exception, "Reading ROFS information failed.");
                RofsSupportSoftwareReset = false;
            }
        }

        /// <summary>
        /// When papi is ready, the steps run in order because CheckSoftwareResetAvailable reads
        /// product, CurrentSoftwareVersion and RofsSupportSoftwareReset. When papi is not ready,
        /// the ROFS flag is left as it is, but availability is forced to false.
        /// </summary>
        private void HandlePapiStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            if (e.NewState.IsReady)
            {
                product = papi.GetProduct();

                ReadCurrentSoftwareVersion();
                UpdateRofsInformation();
                CheckSoftwareResetAvailable();
            }
            else
            {
                product = null;

                CurrentSoftwareVersion = Properties.Resources.ErrorReadingProductSoftwareVersion;

                SoftwareResetAvailable = false;
            }
        }

        /// <summary>
        /// A selected package sets the target version and reruns the ROFS and availability checks.
        /// A null package clears the version and disables the reset without touching the ROFS flag.
        /// </summary>
        private void HandleDataPackageCurrentDataPackageChanged(object sender, Nokia.CareSuite.DataPackages.DataPackageEventArgs e)
        {
            if (e.DataPackageInfo != null)
            {
                NewSoftwareVersion = e.DataPackageInfo.SoftwareVersion;
                UpdateRofsInformation();
                CheckSoftwareResetAvailable();
            }
            else
            {
                NewSoftwareVersion = string.Empty;
                SoftwareResetAvailable = false;
            }
        }

        /// <summary>
        /// Reads the raw software version and then parses it. If the raw read fails, the
        /// error-reading text is stored and parsing is skipped. If only parsing fails, the unparsed
        /// raw string is kept as the current version.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ReadCurrentSoftwareVersion()
        {
            string swVersion;

            try
            {
                swVersion = product.ProductInformation.ProductDetection.ProductDetectionInformation.SwVersion;
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                Tracer<PapiSoftwareResetModel>.WriteError(exception);
                CurrentSoftwareVersion = Properties.Resources.ErrorReadingProductSoftwareVersion;
                return;
            }

            // Separate try-catch because IProductDetection3 is used here
            try
            {
                // The detection object is cast to IProductDetection3 to reach ParseSwVersion; only
                // a COMException from this block falls back to the raw version.
                var productDetection = (IProductDetection3)product.ProductInformation.ProductDetection;
                CurrentSoftwareVersion = productDetection.ParseSwVersion(swVersion);
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                Tracer<PapiSoftwareResetModel>.WriteError(exception);
                CurrentSoftwareVersion = swVersion;
            }
        }

        /// <summary>
        /// The reset is available only if four checks pass in this order: a product is loaded, a
        /// data package is selected, the policy accepts the version pair, and the ROFS comparison
        /// allows it. The first failing check sets false and returns. For example, with a product
        /// and package present but the policy rejecting the pair, the ROFS flag is never consulted.
        /// </summary>
        private void CheckSoftwareResetAvailable()
        {
            if (product == null)
            {
                // no product loaded, software reset not available
                SoftwareResetAvailable = false;
                return;
            }

            if (dataPackage.CurrentDataPackage == null)
            {
                // no current data package, software reset not available
                SoftwareResetAvailable = false;
                return;
            }

            // If reading the product failed, the policy is given the error-reading text as the
            // current version.
            if (!softwareUpdatePolicy.CanUseDataPackage(CurrentSoftwareVersion, NewSoftwareVersion))
            {
                SoftwareResetAvailable = false;
                return;
            }

            if (!RofsSupportSoftwareReset)
            {
                SoftwareResetAvailable = false;
                return;
            }

            // fulfilled all conditions, software reset available
            SoftwareResetAvailable = true;
        }

        /// <summary>
        /// The handler is copied into a local before the null check, so a subscriber removed
        /// between the check and the call cannot cause a null invocation.
        /// </summary>
        private void OnCurrentSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            var eventHandler = CurrentSoftwareVersionChanged;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        private void OnNewSoftwareVersionChanged(SoftwareVersionChangedEventArgs e)
        {
            var eventHandler = NewSoftwareVersionChanged;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        private void OnSoftwareResetAvailableChanged(SoftwareResetAvailableChangedEventArgs e)
        {
            EventHandler<SoftwareResetAvailableChangedEventArgs> eventHandler = SoftwareResetAvailableChanged;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }
    }
}
