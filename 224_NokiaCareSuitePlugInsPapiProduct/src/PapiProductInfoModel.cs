/*
 * Reads product details from the connected device on thread-pool work items and reports each batch
 * through a completion event. Each Begin method queues one reader method through the system
 * helper. Each reader walks a fixed list of fields with TryAddNewValue, which turns a COM failure
 * into a placeholder item that carries the exception, and ORs those failures into one flag.
 * Activate must run before state events flow: it subscribes to connection and software-status
 * changes and pushes the current connection state at once. Deactivate unsubscribes and reports a
 * disconnected state. The auto-read flag lives in the application preferences, and pass/fail
 * outcomes go out as action reports.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.ProductApi.Product;
    using Preferences;
    using Properties;

    /// <summary>
    /// All device access goes through the papi field, and every read runs on a queued work item, so
    /// the completion and software-status events reach their handlers on worker threads, not on the
    /// thread that asked for the read.
    /// </summary>
    internal sealed class PapiProductInfoModel : IPapiProductInfoModel, IActivatable
    {
        #region Constants and Fields

        /// <summary>
        /// Key under which the auto-read flag is stored as a bool; AutoRead reads and writes it
        /// through the application preference accessor on every access.
        /// </summary>
        internal const string AutomaticProductInfoReadingEnabledPreferenceName =
            "AutomaticProductInfoReadingEnabled";

        private readonly IPapi papi;
        private readonly IPreferencesAccessor applicationPreferenceAccessor;
        private readonly IActionReporting reportSender;
        private readonly ISystemHelper systemHelper;
        private readonly IProductSoftwareStatus productSoftwareStatus;
        /// <summary>
        /// Consulted only by CanShowFailedItem, to decide whether failed items get a warning
        /// column.
        /// </summary>
        private IDisplayPolicy displayPolicy;

        #endregion

        /// <summary>
        /// Supplies a new SystemHelper as the work-item queue; the internal overload below takes
        /// any ISystemHelper, so the way reads are scheduled can be swapped without changing the
        /// reader methods.
        /// </summary>
        public PapiProductInfoModel(
            IPapi papi,
            IPreferences preferences,
            IActionReporting reportSender,
            IProductSoftwareStatus productSoftwareStatus,
            IDisplayPolicy displayPolicy)
            : this(
                papi,
                preferences,
                reportSender,
                productSoftwareStatus,
                new SystemHelper(),
                displayPolicy)
        {
        }

        internal PapiProductInfoModel(
            IPapi papi,
            IPreferences preferences,
            IActionReporting reportSender,
            IProductSoftwareStatus productSoftwareStatus,
            ISystemHelper systemHelper,
            IDisplayPolicy displayPolicy)
        {
            this.papi = papi;
            // The accessor is fetched once here and reused by every AutoRead call; preferences
            // must be non-null at construction.
            this.applicationPreferenceAccessor = preferences.GetApplicationPreferenceAccessor();
            this.reportSender = reportSender;
            this.systemHelper = systemHelper;
            this.productSoftwareStatus = productSoftwareStatus;
            this.displayPolicy = displayPolicy;
        }

        #region IPapiProductInfoModel Implementation

        /// <summary>
        /// Raised synchronously from HandleStateChanged with a single flag that is true only when
        /// the product is both connected and ready.
        /// </summary>
        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Raised from a work item with exactly one Software status item, a null state object and a
        /// null error message.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> SoftwareStatusChanged;

        public event EventHandler<ProductInfoEventArgs> ReadExtendedInfoCompleted;

        public event EventHandler<ProductInfoEventArgs> ReadLifeTimeInfoCompleted;

        public event EventHandler<ProductInfoEventArgs> ReadSimInfoCompleted;

        public event EventHandler<ProductInfoEventArgs> ReadBasicInfoCompleted;

        /// <summary>
        /// Not cached: each get and set goes straight to the preference store, so a change made
        /// elsewhere in the application is seen on the next read.
        /// </summary>
        public bool AutoRead
        {
            get
            {
                return this.applicationPreferenceAccessor.Read<bool>(
                    AutomaticProductInfoReadingEnabledPreferenceName);
            }

            set
            {
                this.applicationPreferenceAccessor.Write(
                    AutomaticProductInfoReadingEnabledPreferenceName, value);
            }
        }

        /// <summary>
        /// Plain storage for callers; nothing in this class reads or sets these four statuses.
        /// </summary>
        public ReadInfoStatus BasicInfoReadStatus { get; set; }

        public ReadInfoStatus SimInfoReadStatus { get; set; }

        public ReadInfoStatus LifeTimeInfoReadStatus { get; set; }

        public ReadInfoStatus ExtendedInfoReadStatus { get; set; }

        /// <summary>
        /// Needs both flags, so a product that is attached but still initialising reports false.
        /// </summary>
        public bool ProductConnected
        {
            get
            {
                return this.papi.IsProductConnected && this.papi.IsReady;
            }
        }

        public bool CanShowFailedItem
        {
            get
            {
                return this.displayPolicy.CanProductInfoShowsWarningColumn();
            }
        }

        /// <summary>
        /// Subscribes first and then feeds HandleStateChanged a state built from the current papi
        /// values, with no old state. Listeners thus learn the present connection state at once
        /// instead of waiting for the next change. The software-status subscription comes last, so
        /// its handler only runs once the model is active.
        /// </summary>
        public void Activate()
        {
            this.papi.StateChanged += this.HandleStateChanged;

            this.HandleStateChanged(
                this.papi,
                new PapiStateChangedEventArgs(
                    null,
                    new PapiState(
                        this.papi.ConnectionId,
                        this.papi.IsProductConnected,
                        this.papi.IsReady)));

            productSoftwareStatus.SoftwareStatusChanged += this.HandleSoftwareStatusChanged;
        }

        /// <summary>
        /// Unsubscribes from both sources and then sends a made-up disconnected state (no
        /// connection id, not connected, not ready). Listeners therefore see
        /// ProductStateChanged(false) even when a device is still attached.
        /// </summary>
        public void Deactivate()
        {
            this.productSoftwareStatus.SoftwareStatusChanged
                -= this.HandleSoftwareStatusChanged;

            this.papi.StateChanged -= this.HandleStateChanged;

            this.HandleStateChanged(
                this.papi,
                new PapiStateChangedEventArgs(
                    null, new PapiState(null, false, false)));
        }

        /// <summary>
        /// Each Begin method returns at once. The state object is handed unchanged to the
        /// completion event args so callers can match a completion to its request. Different reads
        /// can run at the same time on separate work items, all using the same papi.
        /// </summary>
        public void BeginReadBasicInformation(object state)
        {
            this.systemHelper.QueueUserWorkItem(this.ReadBasicInfoAsync, state);
        }

        public void BeginReadSimInformation(object state)
        {
            this.systemHelper.QueueUserWorkItem(this.ReadSimInfoAsync, state);
        }

        public void BeginReadLifeTimeInformation(object state)
        {
            this.systemHelper.QueueUserWorkItem(this.ReadLifeTimeInfoAsync, state);
        }

        public void BeginReadExtendedInformation(object state)
        {
            this.systemHelper.QueueUserWorkItem(this.ReadExtendedInfoAsync, state);
        }

        /// <summary>
        /// Maps the flag to Pass or Fail under a fixed feature and action name from resources; the
        /// message is passed through as given.
        /// </summary>
        public void SendReport(bool success, string message)
        {
            this.reportSender.Send(
                new ActionReport(
                    Resources.Report_FeatureName,
                    Resources.Report_ActionName,
                    success ? ActionStatus.Succeeded : ActionStatus.Failed,
                    message));
        }

        #endregion

        #region Asynchronous Methods

        /// <summary>
        /// Every field is tried even after an earlier one fails, because a compound |= on bool
        /// evaluates its right side every time. Results keep the call order, and a failed field
        /// still appears, with the failed-value text as its value and its exception attached.
        /// </summary>
        internal void ReadExtendedInfoAsync(object state)
        {
            var results = new List<ProductInfoItem>();
            var thereWereErrors = false;
            var firstErrorMessage = string.Empty;

            thereWereErrors
                |= this.TryAddNewValue(results, Resources.ApeSwCore, ProductInformation.ApeSwCore);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.McuVersion,
                ProductInformation.McuSoftwareVersion);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.EnoSoftwareVersion,
                ProductInformation.EnoSoftwareVersion);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Hardware, ProductInformation.Hardware);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ProductionSerialNumber,
                ProductInformation.ProductionSerialNumber);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ImeiSpareToNet,
                ProductInformation.ImeiSpareToNet);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ImeiSvToNet,
                ProductInformation.ImeiSvToNet);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.Imei2SpareToNet,
                ProductInformation.Imei2SpareToNet);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.Imei2SvToNet,
                ProductInformation.Imei2SvToNet);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ProductSpecificData,
                ProductInformation.ProductSpecificData);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.BasicProductionCode,
                ProductInformation.BasicProductCode);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.SnDefaultType,
                ProductInformation.SnDefaultType);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ModuleCode,
                ProductInformation.ModuleCode);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.FlashCode, ProductInformation.FlashCode);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.LongProductionSn,
                ProductInformation.LongProductionSn);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.OrderNumber,
                ProductInformation.OrderNumber);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.WLanMacAddress,
                ProductInformation.WlanMacAddress);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Bluetooth, ProductInformation.Bluetooth);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.BluetoothAddress,
                ProductInformation.BluetoothAddress);
            // NFC data comes back as a variable set of key/value pairs, added with the keys the
            // device supplies instead of resource labels; if the call fails, one failed item is
            // added in their place.
            thereWereErrors |= this.TryReadManyValues(results, ProductInformation.NfcData);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.ApeAdsp, ProductInformation.ApeAdsp);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.ApeHw, ProductInformation.ApeHw);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ApeVariant,
                ProductInformation.ApeVariant);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.TouchSensor,
                ProductInformation.TouchSensor);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Naviscroll, ProductInformation.Naviscroll);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Camera, ProductInformation.Camera);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.RFIC, ProductInformation.Rfic);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.LCD, ProductInformation.LCD);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.DSP, ProductInformation.DSP);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.GPS, ProductInformation.GPS);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ContentPackage,
                ProductInformation.ContentPackage);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.DvbhRxBootloader,
                ProductInformation.DvbhRxBootloader);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.DvbhRxHw,
                ProductInformation.DvbhRxHw);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.DvbhRxSw,
                ProductInformation.DvbhRxSw);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Tahvo, ProductInformation.Tahvo);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Ato, ProductInformation.AtoInfo);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Gsm, ProductInformation.GsmBands);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Wcdma, ProductInformation.WcdmaBands);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ResetReason,
                ProductInformation.ResetReason);
            thereWereErrors
                |= this.TryAddNewValue(results, Resources.Retu, ProductInformation.Retu);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.BatteryDesignator,
                ProductInformation.BatteryDesignator);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.BatteryNominalCapacity,
                ProductInformation.BatteryCapacityNominal);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.BatteryTargetVoltage,
                ProductInformation.BatteryTargetVoltage);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.WLanInfo,
                ProductInformation.WLanInfo);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.InfoSimSwitch,
                ProductInformation.InfoSimSwitch);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.InfoMemory,
                ProductInformation.InfoMemory);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.InfoBtMcm,
                ProductInformation.InfoBtMcm);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.InfoCwsChipId,
                ProductInformation.InfoCwsChipId);

            // The flag is set only when some item received an exception, so Find returns the
            // earliest failed item in list order. For example, if Hardware and Camera both fail,
            // the message is Hardware's, because Hardware was read first.
            if (thereWereErrors)
            {
                firstErrorMessage = results.Find(item => item.Error != null).Error.Message;
            }

            // The message stays the empty string when every field was read; handlers run on this
            // worker thread.
            this.OnReadExtendedInfoCompleted(
                new ProductInfoEventArgs(results, state, firstErrorMessage));
        }

        /// <summary>
        /// Reads the five device fields in display order and then appends the software status as
        /// the last item.
        /// </summary>
        internal void ReadBasicInfoAsync(object state)
        {
            var results = new List<ProductInfoItem>();
            var thereWereErrors = false;
            var firstErrorMessage = string.Empty;

            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ProductType,
                ProductInformation.ProductType);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.ProductCode,
                ProductInformation.ProductCode);
            thereWereErrors |= this.TryAddNewValue(results, Resources.Imei, ProductInformation.Imei);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.Imei2,
                ProductInformation.Imei2);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.FirmwareVersion,
                ProductInformation.FirmwareVersion);

            // Software status comes from the software-status service and not from the device, so
            // it cannot raise a COM failure and never affects the error flag.
            var softwareStatusDescription = this.ReadSoftwareStatus();
            results.Add(
                new ProductInfoItem(
                    Resources.SoftwareStatus, softwareStatusDescription));

            if (thereWereErrors)
            {
                firstErrorMessage = results.Find(item => item.Error != null).Error.Message;
            }

            this.OnReadBasicInfoCompleted(
                new ProductInfoEventArgs(results, state, firstErrorMessage));
        }

        /// <summary>
        /// Same pattern as the extended read: all five lifetime counters are always tried, and the
        /// first failed item supplies the message.
        /// </summary>
        internal void ReadLifeTimeInfoAsync(object state)
        {
            var results = new List<ProductInfoItem>();
            var thereWereErrors = false;
            var firstErrorMessage = string.Empty;

            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.TalkTime,
                ProductInformation.TalkTime);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.CallsDialled,
                ProductInformation.CallsDialled);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.CallsReceived,
                ProductInformation.CallsReceived);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.CallsLastActive,
                ProductInformation.CallsLastActive);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.CallsAll,
                ProductInformation.CallsAll);

            if (thereWereErrors)
            {
                firstErrorMessage = results.Find(item => item.Error != null).Error.Message;
            }

            this.OnReadLifeTimeInfoCompleted(
                new ProductInfoEventArgs(results, state, firstErrorMessage));
        }

        /// <summary>
        /// Same field-by-field pattern for SIM and SIM-lock data; the first failed item supplies
        /// the message.
        /// </summary>
        internal void ReadSimInfoAsync(object state)
        {
            var results = new List<ProductInfoItem>();
            var thereWereErrors = false;
            var firstErrorMessage = string.Empty;

            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.SimCardStatus,
                ProductInformation.SimCardStatus);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.SimCardCountry,
                ProductInformation.SimCardCountry);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.SimCardOperator,
                ProductInformation.SimCardOperator);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.SimlockStatus,
                ProductInformation.SimlockStatus);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.SimlockCountry,
                ProductInformation.SimlockCountry);
            thereWereErrors |= this.TryAddNewValue(
                results,
                Resources.SimlockOperator,
                ProductInformation.SimlockOperator);

            if (thereWereErrors)
            {
                firstErrorMessage = results.Find(item => item.Error != null).Error.Message;
            }

            this.OnReadSimInfoCompleted(new ProductInfoEventArgs(results, state, firstErrorMessage));
        }

        #endregion

        #region Other methods

        /// <summary>
        /// Turns the service's current status into display text; any value not listed falls back to
        /// the same Not available text as NotAvailable itself.
        /// </summary>
        private string ReadSoftwareStatus()
        {
            switch (this.productSoftwareStatus.SoftwareStatus)
            {
                case SoftwareStatus.UpToDate:
                    return Resources.SoftwareStatus_UpToDate;
                case SoftwareStatus.OutOfDate:
                    return Resources.SoftwareStatus_OutOfDate;
                case SoftwareStatus.NotUpgradeable:
                    return Resources.SoftwareStatus_NotUpgradeable;
                case SoftwareStatus.NotAvailable:
                    return Resources.SoftwareStatus_NotAvailable;
                default:
                    return Resources.SoftwareStatus_NotAvailable;
            }
        }

        /// <summary>
        /// Passes on only the combined connected-and-ready flag and drops the connection id.
        /// Copying the delegate to a local first means an unsubscribe between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void HandleStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            var eventHandler = this.ProductStateChanged;

            if (eventHandler != null)
            {
                eventHandler(
                    this,
                    new ProductStateChangedEventArgs(
                        e.NewState.IsProductConnected && e.NewState.IsReady));
            }
        }

        /// <summary>
        /// Ignores the event args and re-reads the status on a work item, so the reported text is
        /// whatever the service holds when the item runs, built the same way as the Software status
        /// item in a basic read.
        /// </summary>
        private void HandleSoftwareStatusChanged(
            object sender, SoftwareStatusChangedEventArgs args)
        {
            this.systemHelper.QueueUserWorkItem(
                (status) =>
                    {
                        var workArguments = new List<ProductInfoItem>();
                        var softwareStatusDescription = this.ReadSoftwareStatus();
                        workArguments.Add(
                            new ProductInfoItem(
                                Resources.SoftwareStatus, softwareStatusDescription));

                        var eventArgs = new ProductInfoEventArgs(
                            workArguments, null, null);

                        var eventHandler = this.SoftwareStatusChanged;

                        if (eventHandler != null)
                        {
                            eventHandler(this, eventArgs);
                        }
                    }, null);
        }

        /// <summary>
        /// Each On helper copies the delegate before the null check for the same reason as
        /// HandleStateChanged; all four run on the worker thread that did the read.
        /// </summary>
        private void OnReadExtendedInfoCompleted(ProductInfoEventArgs e)
        {
            var handler = this.ReadExtendedInfoCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnReadBasicInfoCompleted(ProductInfoEventArgs e)
        {
            var handler = this.ReadBasicInfoCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnReadLifeTimeInfoCompleted(ProductInfoEventArgs e)
        {
            var handler = this.ReadLifeTimeInfoCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnReadSimInfoCompleted(ProductInfoEventArgs e)
        {
            var handler = this.ReadSimInfoCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Asks papi for the product on every call, so each field is read from the product current
        /// at that moment. Only a COMException is caught: it is logged, handed back through the out
        /// parameter, and replaced by the failed-value text. Any other exception escapes into the
        /// work item.
        /// </summary>
        private string TryGetValue(Func<IProduct, string> method, out Exception error)
        {
            try
            {
                var result = method.Invoke(papi.GetProduct());
                error = null;
                return result;
            }
            catch (COMException ex)
            {
                Tracer<PapiProductInfoModel>.WriteWarning(ex);
                error = ex;
                return Resources.FailedString;
            }
        }

        /// <summary>
        /// Older variant: it skips null or empty values, and on failure it adds a null-valued item
        /// without an exception, so errors it meets never reach the first-error lookup.
        /// </summary>
        [Obsolete]
        private void TryReadValue(
            List<ProductInfoItem> productInfoItems,
            string key,
            GetProductInfo method)
        {
            try
            {
                var value = method.Invoke(papi.GetProduct());
                if (!string.IsNullOrEmpty(value))
                {
                    productInfoItems.Add(new ProductInfoItem(key, value));
                }

                Tracer<PapiProductInfoModel>.WriteVerbose(
                    "Value read: {0}: {1}", key, value);
            }
            catch (COMException ex)
            {
                Tracer<PapiProductInfoModel>.WriteWarning(ex);
                productInfoItems.Add(new ProductInfoItem(key, null));
            }
        }

        /// <summary>
        /// Always adds exactly one item, holding either the value or the failed-value text. It
        /// returns true only when the read threw, which lets callers OR the results into one flag.
        /// </summary>
        private bool TryAddNewValue(
            List<ProductInfoItem> result,
            string key,
            Func<IProduct, string> getProductInfo)
        {
            var thereWasAnError = false;

            Exception exception;
            var productInfo = new ProductInfoItem(key, this.TryGetValue(getProductInfo, out exception));
            Tracer<PapiProductInfoModel>.WriteVerbose(
                "Value read: {0}: {1}", key, productInfo.Value);

            if (exception != null)
            {
                productInfo.SetException(exception);
                thereWasAnError = true;
                Tracer<PapiProductInfoModel>.WriteWarning(exception);
            }

            result.Add(productInfo);
            return thereWasAnError;
        }

        /// <summary>
        /// On success it adds one item per returned entry, none for an empty set, and returns
        /// false. A COM failure, even partway through the entries, keeps the items already added
        /// and then appends one failed item.
        /// </summary>
        private bool TryReadManyValues(
            List<ProductInfoItem> info,
            Func<IProduct, IDictionary<string, string>> method)
        {
            var thereWasAnError = false;
            var firstErrorMessage = string.Empty;

            try
            {
                var values = method.Invoke(this.papi.GetProduct());

                foreach (var valueEntry in values)
                {
                    info.Add(new ProductInfoItem(valueEntry.Key, valueEntry.Value));
                }
            }
            catch (COMException ex)
            {
                thereWasAnError = true;
                Tracer<PapiProductInfoModel>.WriteWarning(ex);
                // The failed item takes firstErrorMessage as its key and the failed-value text as
                // its value. The exception is attached so the caller's first-error lookup can find
                // it.
                var item = new ProductInfoItem(firstErrorMessage, Resources.FailedString);
                item.SetException(ex);
                info.Add(item);
            }

            return thereWasAnError;
        }

        #endregion
    }
}
