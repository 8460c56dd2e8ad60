namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.PlugIns;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Wezen CDMA Product Info model.
    /// </summary>    
    public class WezenCdmaProductInfoModel : IWezenCdmaProductInfoModel, IActivatable
    {
        /// <summary>
        /// Name of the preference value for reading product info automatically.
        /// </summary>
        private const string ReadProductInfoAutomaticallyPreferenceName = "AutomaticProductInfoReadingEnabled";

        private readonly object softwareStatusLock = new object();

        /// <summary>
        /// The IWezen instance.
        /// </summary>
        private readonly IWezen wezen;

        /// <summary>
        /// The IProductSoftwareStatus instance.
        /// </summary>
        private readonly IProductSoftwareStatus productSoftwareStatus;

        /// <summary>
        /// The IPreferencesAccessor instance.
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// The IWezenProductInfoReader instance.
        /// </summary>
        private readonly IWezenProductInfoReader wezenProductInfoReader;

        /// <summary>
        /// The IActionReporting instance.
        /// </summary>
        private readonly IActionReporting actionReporting;

        /// <summary>
        /// Latest information basic information read from the device. Null when info is not known.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentBasicInfo;

        /// <summary>
        /// Cached basic information read from the device. We cache information that has been read
        /// in a successful read operation, since it otherwise might be invalidated by a failed operation.
        /// </summary>
        private IEnumerable<ProductInfoItem> cachedBasicInfo;

        /// <summary>
        /// Latest information extended information read from the device. Null when info is not known.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentExtendedInfo;

        /// <summary>
        /// Latest information life timer information read from the device. Null when info is not known.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentLifeTimerInfo;

        /// <summary>
        /// Latest information CDMA information read from the device. Null when info is not known.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentCdmaInfo;

        /// <summary>
        /// True when basic info read is ongoing.
        /// </summary>
        private bool readingBasicInfoOngoing;

        /// <summary>
        /// True when extended info read is ongoing.
        /// </summary>
        private bool readingExtendedInfoOngoing;

        /// <summary>
        /// True when life timer info read is ongoing.
        /// </summary>
        private bool readingLifeTimerInfoOngoing;

        /// <summary>
        /// True when CDMA info read is ongoing.
        /// </summary>
        private bool readingCdmaInfoOngoing;

        /// <summary>
        /// Display policy of the application, taking care of differences between B&S and L&T.
        /// </summary>
        private IDisplayPolicy displayPolicy;

        /// <summary>
        /// Occurs when the product state changes. For example if the product
        /// is connected or disconnected.
        /// </summary>
        private EventHandler<WezenStateChangedEventArgs> productStateChanged;

        /// <summary>
        /// Occurs when the product software status has changed.
        /// </summary>
        private EventHandler<ProductInfoEventArgs> softwareStatusChanged;

        /// <summary>
        /// Occurs when the product updating basic information has started.
        /// </summary>
        private EventHandler<EventArgs> basicInfoReceiving;

        /// <summary>
        /// Occurs when product basic information has been received.
        /// </summary>
        private EventHandler<ProductInfoEventArgs> basicInfoReceived;

        /// <summary>
        /// Occurs when the product updating extended information has started.
        /// </summary>
        private EventHandler<EventArgs> extendedInfoReceiving;

        /// <summary>
        /// Occurs when product extended information has been received.
        /// </summary>
        private EventHandler<ProductInfoEventArgs> extendedInfoReceived;

        /// <summary>
        /// Occurs when the product updating life timer information has started.
        /// </summary>
        private EventHandler<EventArgs> lifeTimerInfoReceiving;

        /// <summary>
        /// Occurs when product life timer information has been received.
        /// </summary>
        private EventHandler<ProductInfoEventArgs> lifeTimerInfoReceived;

        /// <summary>
        /// Occurs when the product updating CDMA information has started.
        /// </summary>
        private EventHandler<EventArgs> cdmaInfoReceiving;

        /// <summary>
        /// Occurs when product CDMA information has been received.
        /// </summary>
        private EventHandler<ProductInfoEventArgs> cdmaInfoReceived;

        /// <summary>
        /// Initializes a new instance of the <see cref="WezenCdmaProductInfoModel"/> class.
        /// </summary>
        /// <param name="wezen">Wezen instance.</param>
        /// <param name="preferences">Preferences instance.</param>
        /// <param name="actionReporting">Action reporting instance.</param>
        /// <param name="productSoftwareStatus">Product software status instance.</param>
        /// <param name="displayPolicy">Display policy of the application.</param>
        [System.CLSCompliant(false)]
        public WezenCdmaProductInfoModel(IWezen wezen, IPreferences preferences, IActionReporting actionReporting, IProductSoftwareStatus productSoftwareStatus, IDisplayPolicy displayPolicy)
            : this(
                wezen,
                preferences,
                actionReporting,
                new WezenProductInfoReader(new SystemContext()),
                productSoftwareStatus,
                displayPolicy)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WezenCdmaProductInfoModel"/> class.
        /// </summary>
        /// <param name="wezen">IWezen instance</param>
        /// <param name="preferences">IPreferences instance</param>
        /// <param name="actionReporting">IActionReporting instance</param>
        /// <param name="wezenProductInfoReader">Testable IWezenProductInfoReader instance.</param>
        /// <param name="productSoftwareStatus">IProductSoftwareStatus instance</param>
        /// <param name="displayPolicy">Display policy of the application.</param>
        internal WezenCdmaProductInfoModel(IWezen wezen, IPreferences preferences, IActionReporting actionReporting, IWezenProductInfoReader wezenProductInfoReader, IProductSoftwareStatus productSoftwareStatus, IDisplayPolicy displayPolicy)
        {
            if (wezen == null)
            {
                throw new ArgumentNullException("wezen");
            }

            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            if (productSoftwareStatus == null)
            {
                throw new ArgumentNullException("productSoftwareStatus");
            }

            if (wezenProductInfoReader == null)
            {
                throw new ArgumentNullException("wezenProductInfoReader");
            }

            if (displayPolicy == null)
            {
                throw new ArgumentNullException("displayPolicy");
            }

            this.preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            if (this.preferencesAccessor == null)
            {
                throw new ArgumentException("Application Preference Accessor cannot be null");
            }

            wezenProductInfoReader.ReadBasicInfoCompleted += this.HandleReadBasicProductInfoCompleted;
            wezenProductInfoReader.ReadExtendedInfoCompleted += this.HandleReadExtendedProductInfoCompleted;
            wezenProductInfoReader.ReadLifeTimerInfoCompleted += this.HandleReadLifeTimerInfoCompleted;
            wezenProductInfoReader.ReadCdmaInfoCompleted += this.HandleReadCdmaInfoCompleted;

            this.actionReporting = actionReporting;
            this.wezenProductInfoReader = wezenProductInfoReader;
            this.wezen = wezen;
            this.productSoftwareStatus = productSoftwareStatus;
            this.displayPolicy = displayPolicy;
        }

        /// <summary>
        /// Occurs when the product state changes. For example if the product
        /// is connected or disconnected.
        /// </summary>
        public event EventHandler<WezenStateChangedEventArgs> ProductStateChanged
        {
            add { this.productStateChanged += value; }
            remove { this.productStateChanged -= value; }
        }

        /// <summary>
        /// Occurs when the product software status has changed.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> SoftwareStatusChanged
        {
            add { this.softwareStatusChanged += value; }
            remove { this.softwareStatusChanged -= value; }
        }

        /// <summary>
        /// Occurs when the product updating basic information has started.
        /// </summary>
        public event EventHandler<EventArgs> BasicInfoReceiving
        {
            add { this.basicInfoReceiving += value; }
            remove { this.basicInfoReceiving -= value; }
        }

        /// <summary>
        /// Occurs when product basic information has been received.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> BasicInfoReceived
        {
            add { this.basicInfoReceived += value; }
            remove { this.basicInfoReceived -= value; }
        }

        /// <summary>
        /// Occurs when the product updating extended information has started.
        /// </summary>
        public event EventHandler<EventArgs> ExtendedInfoReceiving
        {
            add { this.extendedInfoReceiving += value; }
            remove { this.extendedInfoReceiving -= value; }
        }

        /// <summary>
        /// Occurs when product extended information has been received.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> ExtendedInfoReceived
        {
            add { this.extendedInfoReceived += value; }
            remove { this.extendedInfoReceived -= value; }
        }

        /// <summary>
        /// Occurs when the product updating life timer information has started.
        /// </summary>
        public event EventHandler<EventArgs> LifeTimerInfoReceiving
        {
            add { this.lifeTimerInfoReceiving += value; }
            remove { this.lifeTimerInfoReceiving -= value; }
        }

        /// <summary>
        /// Occurs when product life timer information has been received.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> LifeTimerInfoReceived
        {
            add { this.lifeTimerInfoReceived += value; }
            remove { this.lifeTimerInfoReceived -= value; }
        }

        /// <summary>
        /// Occurs when the product updating CDMA information has started.
        /// </summary>
        public event EventHandler<EventArgs> CdmaInfoReceiving
        {
            add { this.cdmaInfoReceiving += value; }
            remove { this.cdmaInfoReceiving -= value; }
        }

        /// <summary>
        /// Occurs when product CDMA information has been received.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> CdmaInfoReceived
        {
            add { this.cdmaInfoReceived += value; }
            remove { this.cdmaInfoReceived -= value; }
        }

        /// <summary>
        /// Gets a value indicating whether basic info can show attention icon.
        /// </summary>
        public bool CanShowFailedItem
        {
            get { return this.displayPolicy.CanProductInfoShowsWarningColumn(); }
        }

        /// <summary>
        /// Activate this instance
        /// </summary>
        public void Activate()
        {
            this.wezen.StateChanged += this.HandleStateChanged;
            this.productSoftwareStatus.SoftwareStatusChanged += this.HandleSoftwareStatusChanged;

            this.HandleStateChanged(this.wezen, new WezenStateChangedEventArgs(null, new WezenState(this.wezen.ConnectionId, this.wezen.IsProductConnected, this.wezen.IsReady)));
        }

        /// <summary>
        /// Deactivate this instance
        /// </summary>
        public void Deactivate()
        {
            this.productSoftwareStatus.SoftwareStatusChanged -= this.HandleSoftwareStatusChanged;
            this.wezen.StateChanged -= this.HandleStateChanged;
        }

        /// <summary>
        /// Set if basic product information reading should happen automatically.
        /// </summary>
        /// <param name="readInfoAutomatically">
        /// If true, automatically read product info when product is connected.
        /// </param>
        public void SetReadProductBasicInfoAutomatically(bool readInfoAutomatically)
        {
            this.preferencesAccessor.Write(ReadProductInfoAutomaticallyPreferenceName, readInfoAutomatically);
        }

        /// <summary>
        /// Get if basic product information reading should happen automatically on connection.
        /// </summary>
        /// <returns>True if automatic reading is on, otherwise false.</returns>
        public bool GetReadBasicProductInfoAutomatically()
        {
            return this.preferencesAccessor.Read<bool>(ReadProductInfoAutomaticallyPreferenceName);
        }

        /// <summary>
        /// Determines whether a product is connected.
        /// </summary>
        /// <returns>
        /// True when the connected product is used, otherwise false.
        /// </returns>
        public bool GetProductConnected()
        {
            return this.wezen.IsProductConnected && this.wezen.IsReady;
        }

        /// <summary>
        /// Read basic product info from the current device.
        /// </summary>
        public void OnBasicProductInfoRequired()
        {
            if (this.readingBasicInfoOngoing)
            {
                // If previous read is still ongoing, do nothing.
                return;
            }

            string connectionId = this.wezen.ConnectionId;
            if (this.currentBasicInfo == null && !string.IsNullOrEmpty(connectionId))
            {
                this.readingBasicInfoOngoing = true;
                this.RaiseEvent(this.basicInfoReceiving, EventArgs.Empty);
                this.wezenProductInfoReader.ReadBasicInfoAsync(this.wezen, null);
            }
            else if (!string.IsNullOrEmpty(connectionId))
            {
                // set software status from last known status and send it to client view
                var list = new List<ProductInfoItem>(this.cachedBasicInfo);
                list.Add(new ProductInfoItem(
                Properties.Resources.SoftwareStatus,
                ParseSoftwareStatus(this.productSoftwareStatus.SoftwareStatus),
                null));
                this.RaiseEvent(this.basicInfoReceived, new ProductInfoEventArgs(list, null));
            }
            else
            {
                this.RaiseEvent(this.basicInfoReceived, new ProductInfoEventArgs(null, null));
            }
        }

        /// <summary>
        /// Read extended product info from the current device.
        /// </summary>
        public void OnExtendedProductInfoRequired()
        {
            if (this.readingExtendedInfoOngoing)
            {
                // If previous read is still ongoing, do nothing.
                return;
            }

            string connectionId = this.wezen.ConnectionId;
            if (this.currentExtendedInfo == null && !string.IsNullOrEmpty(connectionId))
            {
                this.readingExtendedInfoOngoing = true;
                this.RaiseEvent(this.extendedInfoReceiving, EventArgs.Empty);
                this.wezenProductInfoReader.ReadExtendedInfoAsync(this.wezen, null);
            }
            else if (!string.IsNullOrEmpty(connectionId))
            {
                this.RaiseEvent(this.extendedInfoReceived, new ProductInfoEventArgs(this.currentExtendedInfo, null));
            }
            else
            {
                this.RaiseEvent(this.extendedInfoReceived, new ProductInfoEventArgs(null, null));
            }
        }

        /// <summary>
        /// Read life timer productinfo from the current device.
        /// </summary>
        public void OnLifeTimerInfoRequired()
        {
            if (this.readingLifeTimerInfoOngoing)
            {
                // If previous read is still ongoing, do nothing.
                return;
            }

            string connectionId = this.wezen.ConnectionId;
            if (this.currentLifeTimerInfo == null && !string.IsNullOrEmpty(connectionId))
            {
                this.readingLifeTimerInfoOngoing = true;
                this.RaiseEvent(this.lifeTimerInfoReceiving, EventArgs.Empty);
                this.wezenProductInfoReader.ReadLifeTimerInfoAsync(this.wezen, null);
            }
            else if (!string.IsNullOrEmpty(connectionId))
            {
                this.RaiseEvent(this.lifeTimerInfoReceived, new ProductInfoEventArgs(this.currentLifeTimerInfo, null));
            }
            else
            {
                this.RaiseEvent(this.lifeTimerInfoReceived, new ProductInfoEventArgs(null, null));
            }
        }

        /// <summary>
        /// Read CDMA product info from the current device.
        /// </summary>
        public void OnCdmaInfoRequired()
        {
            if (this.readingCdmaInfoOngoing)
            {
                // If previous read is still ongoing, do nothing.
                return;
            }

            string connectionId = this.wezen.ConnectionId;
            if (this.currentCdmaInfo == null && !string.IsNullOrEmpty(connectionId))
            {
                this.readingCdmaInfoOngoing = true;
                this.RaiseEvent(this.cdmaInfoReceiving, EventArgs.Empty);
                this.wezenProductInfoReader.ReadCdmaInfoAsync(this.wezen, null);
            }
            else if (!string.IsNullOrEmpty(connectionId))
            {
                this.RaiseEvent(this.cdmaInfoReceived, new ProductInfoEventArgs(this.currentCdmaInfo, null));
            }
            else
            {
                this.RaiseEvent(this.cdmaInfoReceived, new ProductInfoEventArgs(null, null));
            }
        }

        /// <summary>
        /// Parse the software status to a string.
        /// </summary>
        /// <param name="softwareStatus">Value to parse.</param>
        /// <returns>Readable string.</returns>
        private static string ParseSoftwareStatus(SoftwareStatus softwareStatus)
        {
            switch (softwareStatus)
            {
                case SoftwareStatus.UpToDate:
                    return Properties.Resources.SoftwareStatus_UpToDate;
                case SoftwareStatus.OutOfDate:
                    return Properties.Resources.SoftwareStatus_OutOfDate;
                case SoftwareStatus.NotUpgradeable:
                    return Properties.Resources.SoftwareStatus_NotUpgradeable;
                case SoftwareStatus.NotAvailable:
                default:
                    return Properties.Resources.SoftwareStatus_NotAvailable;
            }
        }

        /// <summary>
        /// Handles the StateChanged event of Wezen.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleStateChanged(object sender, WezenStateChangedEventArgs e)
        {
            this.RaiseEvent(this.productStateChanged, e);

            // Fetch preference values.
            bool readInfoAutomatically = this.preferencesAccessor.Read<bool>(ReadProductInfoAutomaticallyPreferenceName);

            // Always reset old info, and request read if automatic reading is enabled.
            this.cachedBasicInfo = null;
            this.currentBasicInfo = null;
            this.currentExtendedInfo = null;
            this.currentLifeTimerInfo = null;
            this.currentCdmaInfo = null;

            this.RaiseEvent(this.extendedInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.lifeTimerInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.cdmaInfoReceived, new ProductInfoEventArgs(null, null));

            if (readInfoAutomatically && e.NewState.IsProductConnected && e.NewState.IsReady)
            {
                this.RaiseEvent(this.basicInfoReceiving, EventArgs.Empty);
                this.wezenProductInfoReader.ReadBasicInfoAsync(this.wezen, null);
            }
            else
            {
                this.RaiseEvent(this.basicInfoReceived, new ProductInfoEventArgs(null, null));
            }
        }

        /// <summary>
        /// Handles the product software status change.
        /// </summary>
        /// <param name="sender">AProductSoftwareStatus instance.</param>
        /// <param name="args">Empty event args.</param>
        private void HandleSoftwareStatusChanged(object sender, Nokia.CareSuite.PlugIns.ProductSoftwareStatus.SoftwareStatusChangedEventArgs args)
        {
            lock (this.softwareStatusLock)
            {
                ProductInfoItem tempProductInfoItem = new ProductInfoItem(Nokia.CareSuite.PlugIns.WezenCdmaProductInfo.Properties.Resources.SoftwareStatus, ParseSoftwareStatus(args.SoftwareStatus), null);
                ProductInfoEventArgs tempProductInfoEventArgs = new ProductInfoEventArgs(new List<ProductInfoItem>() { tempProductInfoItem }, null);
                
                this.RaiseEvent(this.softwareStatusChanged, tempProductInfoEventArgs);
            }
        }

        /// <summary>
        /// Event handler for ReadProductInfoCompleted.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        private void HandleReadBasicProductInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.Failed;
            string failMessage = Properties.Resources.ReadingBasicInfoFailedMessage;
            List<ProductInfoItem> list = new List<ProductInfoItem>(e.Information);
            this.cachedBasicInfo = list; // for sake of SoftwareStatus change

            if (list.Find(info => info.Error != null) == null)
            {
                status = ActionStatus.Succeeded;
                failMessage = Properties.Resources.ReadingBasicInfoCompletedMessage;
                this.currentBasicInfo = list;
            }

            this.actionReporting.Send(new ActionReport("WezenProductInfo", "Basic Information", status, failMessage));

            this.readingBasicInfoOngoing = false;
            lock (this.softwareStatusLock)
            {
                list = new List<ProductInfoItem>(list);
                list.Add(new ProductInfoItem(
                    Properties.Resources.SoftwareStatus,
                    ParseSoftwareStatus(this.productSoftwareStatus.SoftwareStatus),
                    null));

                this.RaiseEvent(this.basicInfoReceived, new ProductInfoEventArgs(list, e.UserState));
            }
        }

        /// <summary>
        /// Event handler for ReadProductInfoCompleted.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        private void HandleReadExtendedProductInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.Failed;
            string failMessage = Properties.Resources.ReadingExtendedInfoFailedMessage;
            List<ProductInfoItem> list = new List<ProductInfoItem>(e.Information);

            if (list.Find(info => info.Error != null) == null)
            {
                status = ActionStatus.Succeeded;
                failMessage = Properties.Resources.ReadingExtendedInfoCompletedMessage;
                this.currentExtendedInfo = e.Information;
            }

            this.actionReporting.Send(new ActionReport("WezenProductInfo", "Extended Information", status, failMessage));

            this.readingExtendedInfoOngoing = false;
            this.RaiseEvent(this.extendedInfoReceived, new ProductInfoEventArgs(list, e.UserState));
        }

        /// <summary>
        /// Event handler for ReadProductLifeTimerInfoCompleted.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        private void HandleReadLifeTimerInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.Failed;
            string failMessage = Properties.Resources.ReadingLifeTimerInfoFailedMessage;
            List<ProductInfoItem> list = new List<ProductInfoItem>(e.Information);

            if (list.Find(info => info.Error != null) == null)
            {
                status = ActionStatus.Succeeded;
                failMessage = Properties.Resources.ReadingLifeTimerInfoCompletedMessage;
                this.currentLifeTimerInfo = e.Information;
            }

            this.actionReporting.Send(new ActionReport("WezenProductInfo", "Life Time Info", status, failMessage));

            this.readingLifeTimerInfoOngoing = false;
            this.RaiseEvent(this.lifeTimerInfoReceived, new ProductInfoEventArgs(list, e.UserState));
        }

        /// <summary>
        /// Event handler for ReadProductCdmaInfoCompleted.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments of the event</param>
        private void HandleReadCdmaInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.Succeeded;
            string failMessage = Properties.Resources.ReadCdmaInfoSuceeded;
            this.currentCdmaInfo = e.Information;

            foreach (var item in e.Information)
            {
                if (item.Error != null)
                {
                    status = ActionStatus.Failed;
                    failMessage = Properties.Resources.ReadCdmaInfoFailed;
                    this.currentCdmaInfo = null;

                    break;
                }
            }

            this.readingCdmaInfoOngoing = false;

            this.actionReporting.Send(new ActionReport("WezenProductInfo", "CDMA info", status, failMessage));

            this.RaiseEvent(this.cdmaInfoReceived, new ProductInfoEventArgs(e.Information, e.UserState));
        }

        /// <summary>
        /// Raises the event.
        /// </summary>
        /// <typeparam name="TEventArgs">Event args type.</typeparam>
        /// <param name="handler">Handler to be called.</param>
        /// <param name="args">Arguments for the handler.</param>
        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs args) where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
