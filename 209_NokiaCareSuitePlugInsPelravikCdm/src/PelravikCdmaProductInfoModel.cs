using System;
using System.Collections.Generic;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// Implementation of the IPelravikCdmaProductInfoModel interface.
    /// </summary>
    [Veto("CDMA", Attribute = "Product")]
    internal sealed class PelravikCdmaProductInfoModel : IPelravikCdmaProductInfoModel, IActivatable
    {
        /// <summary>
        /// Name of the preference that indicates if product information should be read automatically.
        /// </summary>
        private const string ReadProductInfoAutomaticallyPreferenceName = "AutomaticProductInfoReadingEnabled";

        /// <summary>
        /// Reference to the PelravikNcsd interface.
        /// </summary>
        private readonly IPelravikNcsd pelravikNcsd;

        /// <summary>
        /// Reference to the PelravikLabel interface.
        /// </summary>
        private readonly IPelravikLabel pelravikLabel;

        /// <summary>
        /// Reference to the ChiTest interface.
        /// </summary>
        private readonly IChiTest chiTest;

        /// <summary>
        /// Reference to the ProductSoftwareStatus interface.
        /// </summary>
        private readonly IProductSoftwareStatus productSoftwareStatus;

        /// <summary>
        /// Reference to the application preferences accessor.
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// Reference to the PelravikCdmaProductInfoReader that actually reads product info from the product.
        /// </summary>
        private readonly IPelravikCdmaProductInfoReader PelravikCdmaProductInfoReader;

        /// <summary>
        /// Action reporting object.
        /// </summary>
        private readonly IActionReporting actionReporting;

        /// <summary>
        /// Currently shown basic info.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentBasicInfo = null;

        /// <summary>
        /// Cached basic info for performance reasons.
        /// </summary>
        private IEnumerable<ProductInfoItem> cachedBasicInfo = null;

        /// <summary>
        /// Currently shown extended info.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentExtendedInfo = null;

        /// <summary>
        /// Currently shown lifetimer info.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentLifeTimerInfo = null;

        /// <summary>
        /// Currently shown Test mode phone info.
        /// </summary>
        private IEnumerable<ProductInfoItem> currentTestModePhoneInfo = null;

        /// <summary>
        /// Indicates whether the model is currently reading basic product information.
        /// </summary>
        private bool readingBasicInfoOngoing = false;

        /// <summary>
        /// Indicates whether the model is currently reading extended product information.
        /// </summary>
        private bool readingExtendedInfoOngoing = false;

        /// <summary>
        /// Indicates whether the model is currently reading lifetimer product information.
        /// </summary>
        private bool readingLifeTimerInfoOngoing = false;

        /// <summary>
        /// Indicates whether the model is currently reading Test mode phone product information.
        /// </summary>
        private bool readingTestModePhoneInfoOngoing = false;

        /// <summary>
        /// Display policy.
        /// </summary>
        private readonly Nokia.CareSuite.PlugIns.Policy.IDisplayPolicy displayPolicy;

        #region Events

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> SoftwareStatusChanged;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<EventArgs> BasicInfoReceiving;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> BasicInfoReceived;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<EventArgs> ExtendedInfoReceiving;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> ExtendedInfoReceived;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<EventArgs> LifeTimerInfoReceiving;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> LifeTimerInfoReceived;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<EventArgs> TestModePhoneInfoReceiving;

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public event EventHandler<ProductInfoEventArgs> TestModePhoneInfoReceived;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pelravikNcsd">
        /// The pelravik product adapter.
        /// </param>
        /// <param name="pelravikLabel">
        /// The pelravik label adapter.
        /// </param>
        /// <param name="preferences">
        /// Program preferences interface.
        /// </param>
        /// <param name="actionReporting">
        /// The action status reporting interface.
        /// </param>
        public PelravikCdmaProductInfoModel(IPelravikNcsd pelravikNcsd, IPelravikLabel pelravikLabel, IChiTest chiTest, Nokia.CareSuite.Preferences.IPreferences preferences, IActionReporting actionReporting, IProductSoftwareStatus productSoftwareStatus, Nokia.CareSuite.PlugIns.Policy.IDisplayPolicy policy)
            : this(pelravikNcsd, pelravikLabel, chiTest, preferences, actionReporting, new PelravikCdmaProductInfoReader(new SystemContext()), productSoftwareStatus, policy)
        {
        }

        // Serializes software status reporting with the reading of "static" info
        private readonly object softwareStatusLock = new object();

        /// <summary>
        /// Constructor taking the product info reader to use.
        /// </summary>
        /// <param name="pelravikNcsd">
        /// The pelravik product adapter.
        /// </param>
        /// <param name="pelravikLabel">
        /// The pelravik label adapter.
        /// </param>
        /// <param name="preferences">
        /// Program preferences interface.
        /// </param>
        /// <param name="actionReporting">
        /// The action status reporting interface.
        /// </param>
        internal PelravikCdmaProductInfoModel(IPelravikNcsd pelravikNcsd, IPelravikLabel pelravikLabel, IChiTest chiTest, Nokia.CareSuite.Preferences.IPreferences preferences, IActionReporting actionReporting, IPelravikCdmaProductInfoReader PelravikCdmaProductInfoReader, IProductSoftwareStatus productSoftwareStatus,
            Nokia.CareSuite.PlugIns.Policy.IDisplayPolicy displayPolicy)
        {
            if (null == pelravikNcsd)
            {
                throw new ArgumentNullException("pelravikNcsd");
            }

            if (null == pelravikLabel)
            {
                throw new ArgumentNullException("pelravikLabel");
            }
            if (null == chiTest)
            {
                throw new ArgumentNullException("chiTest");
            }

            if (null == preferences)
            {
                throw new ArgumentNullException("preferences");
            }

            if (null == actionReporting)
            {
                throw new ArgumentNullException("actionReporting");
            }

            if (null == productSoftwareStatus)
            {
                throw new ArgumentNullException("productSoftwareStatus");
            }
            
            if (PelravikCdmaProductInfoReader == null)
	        {
                throw new ArgumentNullException("PelravikCdmaProductInfoReader");
	        }

            preferencesAccessor = preferences.GetApplicationPreferenceAccessor();

            if (null == preferencesAccessor)
            {
                throw new ArgumentException("Application Preference Accessor cannot be null");
            }

            if (null == displayPolicy)
            {
                throw new ArgumentNullException("policy");
            }
            this.pelravikNcsd = pelravikNcsd;
            this.pelravikLabel = pelravikLabel;
            this.chiTest = chiTest;
            this.actionReporting = actionReporting;
            this.PelravikCdmaProductInfoReader = PelravikCdmaProductInfoReader;
            this.productSoftwareStatus = productSoftwareStatus;
            this.displayPolicy = displayPolicy;


            this.PelravikCdmaProductInfoReader.ReadBasicInfoCompleted += new EventHandler<ProductInfoEventArgs>(HandleReadBasicProductInfoCompleted);
            this.PelravikCdmaProductInfoReader.ReadExtendedInfoCompleted += new EventHandler<ProductInfoEventArgs>(HandleReadExtendedProductInfoCompleted);
            this.PelravikCdmaProductInfoReader.ReadLifeTimerInfoCompleted += new EventHandler<ProductInfoEventArgs>(HandleReadLifeTimerInfoCompleted);
            this.PelravikCdmaProductInfoReader.ReadTestModePhoneInfoCompleted += new EventHandler<ProductInfoEventArgs>(HandleReadTestModePhoneProductInfoCompleted);
        }

        #region Public methods

        /// <summary>
        /// See IActivatable interface.
        /// </summary>
        public void Activate()
        {
            pelravikNcsd.StateChanged += new EventHandler<PelravikNcsdStateChangedEventArgs>(HandlePelravikNcsdStateChanged);
            pelravikLabel.StateChanged += new EventHandler<PelravikLabelStateChangedEventArgs>(HandlePelravikLabelStateChanged);
            chiTest.StateChanged += new EventHandler<ChiTestStateChangedEventArgs>(HandleChiTestStateChanged);
            productSoftwareStatus.SoftwareStatusChanged += new EventHandler<SoftwareStatusChangedEventArgs>(HandleSoftwareStatusChanged);

            PelravikNcsdState pelravikNcsdState = new PelravikNcsdState(pelravikNcsd.ConnectionId, pelravikNcsd.IsProductConnected, pelravikNcsd.IsReady);
            this.HandlePelravikNcsdStateChanged(this, new PelravikNcsdStateChangedEventArgs(null, pelravikNcsdState));

            PelravikLabelState pelravikLabelState = new PelravikLabelState(pelravikLabel.ConnectionId, pelravikLabel.IsProductConnected, pelravikLabel.IsReady);
            this.HandlePelravikLabelStateChanged(this, new PelravikLabelStateChangedEventArgs(null, pelravikLabelState));
            ChiTestState chiTestState = new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady);
            this.HandleChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, chiTestState));
        }

        /// <summary>
        /// See IActivatable interface.
        /// </summary>
        public void Deactivate()
        {
            productSoftwareStatus.SoftwareStatusChanged -= new EventHandler<SoftwareStatusChangedEventArgs>(HandleSoftwareStatusChanged);
            pelravikNcsd.StateChanged -= new EventHandler<PelravikNcsdStateChangedEventArgs>(HandlePelravikNcsdStateChanged);
            pelravikLabel.StateChanged -= new EventHandler<PelravikLabelStateChangedEventArgs>(HandlePelravikLabelStateChanged);
            chiTest.StateChanged -= new EventHandler<ChiTestStateChangedEventArgs>(HandleChiTestStateChanged);

        }

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public void SetReadProductBasicInfoAutomatically(bool readInfoAutomatically)
        {
            preferencesAccessor.Write(ReadProductInfoAutomaticallyPreferenceName, readInfoAutomatically);
        }

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public bool GetReadBasicProductInfoAutomatically()
        {
            return preferencesAccessor.Read<bool>(ReadProductInfoAutomaticallyPreferenceName);
        }

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public void OnBasicProductInfoRequired()
        {
            if (readingBasicInfoOngoing)
            {
                return;
            }

            PelravikNcsdState ncsdState = pelravikNcsd.GetState();
            PelravikLabelState labelState = pelravikLabel.GetState();

            bool ncsdReady = ncsdState.IsReady && ncsdState.IsProductConnected;
            bool labelReady = labelState.IsReady && labelState.IsProductConnected;
            bool ready = ncsdReady || labelReady;

            if (null == currentBasicInfo && ready)
            {
                this.readingBasicInfoOngoing = true;
                this.RaiseEvent(this.BasicInfoReceiving, EventArgs.Empty);

                if (ncsdReady)
                {
                    // Read product info with NCSD
                    PelravikCdmaProductInfoReader.ReadBasicInfoAsync(pelravikNcsd, null);
                }
                else
                {
                    //Read product info with pelravik label
                    PelravikCdmaProductInfoReader.ReadBasicInfoAsync(pelravikLabel, null);
                }

            }
            else
            {
                if (ready)
                {
                    List<ProductInfoItem> tempList = new List<ProductInfoItem>(cachedBasicInfo);
                    tempList.Add(new ProductInfoItem(Resources.SoftwareStatus, ParseSoftwareStatus(productSoftwareStatus.SoftwareStatus), null));
                    // Read product info from last read data
                    this.RaiseEvent(this.BasicInfoReceived, new ProductInfoEventArgs(tempList, null));
                }
                else
                {
                    this.RaiseEvent(this.BasicInfoReceived, new ProductInfoEventArgs(null, null));
                }
            }
        }

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public void OnExtendedProductInfoRequired()
        {
            if (readingExtendedInfoOngoing)
            {
                return;
            }

            PelravikNcsdState ncsdState = pelravikNcsd.GetState();
            PelravikLabelState labelState = pelravikLabel.GetState();

            bool ncsdReady = ncsdState.IsReady && ncsdState.IsProductConnected;
            bool labelReady = labelState.IsReady && labelState.IsProductConnected;
            bool ready = ncsdReady || labelReady;

            if (null == currentExtendedInfo && ready)
            {
                this.readingExtendedInfoOngoing = true;
                this.RaiseEvent(this.ExtendedInfoReceiving, EventArgs.Empty);

                if (ncsdReady)
                {
                    // Read product info with ncsd
                    PelravikCdmaProductInfoReader.ReadExtendedInfoAsync(pelravikNcsd, null);
                }
                else
                {
                    //Read product info with pelravik label
                    PelravikCdmaProductInfoReader.ReadExtendedInfoAsync(pelravikLabel, null);
                }
            }
            else
            {
                if (ready)
                {
                    // Read product info from last read data
                    this.RaiseEvent(this.ExtendedInfoReceived, new ProductInfoEventArgs(currentExtendedInfo, null));
                }
                else
                {
                    this.RaiseEvent(this.ExtendedInfoReceived, new ProductInfoEventArgs(null, null));
                }
            }
        }

        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public void OnLifeTimerInfoRequired()
        {
            if (readingLifeTimerInfoOngoing)
            {
                return;
            }

            PelravikNcsdState ncsdState = pelravikNcsd.GetState();
            PelravikLabelState labelState = pelravikLabel.GetState();

            bool ncsdReady = ncsdState.IsReady && ncsdState.IsProductConnected;
            bool labelReady = labelState.IsReady && labelState.IsProductConnected;
            bool ready = ncsdReady || labelReady;

            if (null == currentLifeTimerInfo && ready)
            {
                this.readingLifeTimerInfoOngoing = true;
                this.RaiseEvent(this.LifeTimerInfoReceiving, EventArgs.Empty);

                if (ncsdReady)
                {
                    // Read life timer info
                    PelravikCdmaProductInfoReader.ReadLifeTimerInfoAsync(pelravikNcsd, null);
                }
                else
                {
                    PelravikCdmaProductInfoReader.ReadLifeTimerInfoAsync(pelravikLabel, null);
                }
            }
            else
            {
                if (ready)
                {
                    // Read product info from last read data
                    this.RaiseEvent(this.LifeTimerInfoReceived, new ProductInfoEventArgs(currentLifeTimerInfo, null));
                }
                else
                {
                    this.RaiseEvent(this.LifeTimerInfoReceived, new ProductInfoEventArgs(null, null));
                }
            }
        }

      
        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public void OnTestModePhoneProductInfoRequired()
        {
            if (readingTestModePhoneInfoOngoing)
            {
                return;
            }

            PelravikNcsdState ncsdState = pelravikNcsd.GetState();
            PelravikLabelState labelState = pelravikLabel.GetState();
            ChiTestState chitestState = chiTest.GetState();

            bool ncsdReady = ncsdState.IsReady && ncsdState.IsProductConnected;
            bool labelReady = labelState.IsReady && labelState.IsProductConnected;
            bool chitestReady = chitestState.IsReady && chitestState.IsProductConnected;
            bool ready = ncsdReady || labelReady || chitestReady;

            if (null == currentTestModePhoneInfo && ready)
            {
                this.readingTestModePhoneInfoOngoing = true;
                this.RaiseEvent(this.TestModePhoneInfoReceiving, EventArgs.Empty);

                if (ncsdReady)
                {
                    // Read product info with ncsd
                    PelravikCdmaProductInfoReader.ReadTestModePhoneInfoAsync(pelravikNcsd, null);
                }
                else if (chitestReady)
                {
                    // Read product info with chitest
                    PelravikCdmaProductInfoReader.ReadTestModePhoneInfoAsync(chiTest, null);
                    
                }
                else
                {
                    //Read product info with pelravik label
                    PelravikCdmaProductInfoReader.ReadTestModePhoneInfoAsync(pelravikLabel, null);
                }
            }
            else
            {
                if (ready)
                {
                    // Read product info from last read data
                    this.RaiseEvent(this.TestModePhoneInfoReceived, new ProductInfoEventArgs(currentTestModePhoneInfo, null));
                }
                else
                {
                    this.RaiseEvent(this.TestModePhoneInfoReceived, new ProductInfoEventArgs(null, null));
                }
            }
        }
       
        /// <summary>
        /// See IPelravikCdmaProductInfoModel interface.
        /// </summary>
        public bool DisplayPolicyInfo()
        {
            return this.displayPolicy.CanProductInfoShowsWarningColumn();
        }
        #endregion 

        #region Private methods

        /// <summary>
        /// Returns the readable software status string based on the given software status.
        /// </summary>
        /// <param name="softwareStatus">
        /// The software status.
        /// </param>
        /// <returns>
        /// The readable software status string.
        /// </returns>
        private static string ParseSoftwareStatus(SoftwareStatus softwareStatus)
        {
            switch (softwareStatus)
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

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the pelravik ncsd StateChanged event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandlePelravikNcsdStateChanged(object sender, PelravikNcsdStateChangedEventArgs e)
        {
            bool ready = e.NewState.IsReady && e.NewState.IsProductConnected;

            this.RaiseEvent(this.ProductStateChanged, new ProductStateChangedEventArgs(ready || pelravikLabel.IsReady));

            bool readBasicInfo = this.preferencesAccessor.Read<bool>(ReadProductInfoAutomaticallyPreferenceName);

            cachedBasicInfo = null;
            currentBasicInfo = null;
            currentExtendedInfo = null;
            currentLifeTimerInfo = null;
            currentTestModePhoneInfo = null;

            this.RaiseEvent(this.ExtendedInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.LifeTimerInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.TestModePhoneInfoReceived, new ProductInfoEventArgs(null, null));

            if (readBasicInfo && ready)
            {
                this.RaiseEvent(this.BasicInfoReceiving, EventArgs.Empty);

                this.readingBasicInfoOngoing = true;

                // Read product info
                PelravikCdmaProductInfoReader.ReadBasicInfoAsync(pelravikNcsd, null);
            }
            else if (!pelravikLabel.IsReady)
            {
                this.RaiseEvent(this.BasicInfoReceived, new ProductInfoEventArgs(null, null));
                // Clear product info
            }
        }

        /// <summary>
        /// Handles the pelravik label StateChanged event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandlePelravikLabelStateChanged(object sender, PelravikLabelStateChangedEventArgs e)
        {
            bool ready = e.NewState.IsReady && e.NewState.IsProductConnected;

            this.RaiseEvent(this.ProductStateChanged, new ProductStateChangedEventArgs(ready || pelravikNcsd.IsReady));

            bool readBasicInfo = this.preferencesAccessor.Read<bool>(ReadProductInfoAutomaticallyPreferenceName);
            // When murzimlabel state changes, we assume that new software is in phone, should force cache clearing
            cachedBasicInfo = null;
            currentBasicInfo = null;
            currentExtendedInfo = null;
            currentLifeTimerInfo = null;
            currentTestModePhoneInfo = null;

            this.RaiseEvent(this.ExtendedInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.LifeTimerInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.TestModePhoneInfoReceived, new ProductInfoEventArgs(null, null));

            if (readBasicInfo && ready)
            {
                this.RaiseEvent(this.BasicInfoReceiving, EventArgs.Empty);

                this.readingBasicInfoOngoing = true;

                // Read product info
                PelravikCdmaProductInfoReader.ReadBasicInfoAsync(pelravikLabel, null);
            }
            else if (!pelravikNcsd.IsReady)
            {
                this.RaiseEvent(this.BasicInfoReceived, new ProductInfoEventArgs(null, null));
                // Clear product info
            }
        }

        /// <summary>
        /// Handles the chi test StateChanged event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            bool ready = e.NewState.IsReady && e.NewState.IsProductConnected;

            this.RaiseEvent(this.ProductStateChanged, new ProductStateChangedEventArgs(ready || pelravikNcsd.IsReady));

            bool readBasicInfo = this.preferencesAccessor.Read<bool>(ReadProductInfoAutomaticallyPreferenceName);

            cachedBasicInfo = null;
            currentBasicInfo = null;
            currentExtendedInfo = null;
            currentLifeTimerInfo = null;
            currentTestModePhoneInfo = null;

            this.RaiseEvent(this.ExtendedInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.LifeTimerInfoReceived, new ProductInfoEventArgs(null, null));
            this.RaiseEvent(this.TestModePhoneInfoReceived, new ProductInfoEventArgs(null, null));

            if (readBasicInfo && ready)
            {
                this.RaiseEvent(this.BasicInfoReceiving, EventArgs.Empty);

                this.readingBasicInfoOngoing = true;

                // Read product info
                PelravikCdmaProductInfoReader.ReadBasicInfoAsync(pelravikLabel, null);
            }
            else if (!pelravikNcsd.IsReady)
            {
                this.RaiseEvent(this.BasicInfoReceived, new ProductInfoEventArgs(null, null));
                // Clear product info
            }
        }


        /// <summary>
        /// Handles the software StatusChanged event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="args">
        /// Event data.
        /// </param>
        private void HandleSoftwareStatusChanged(object sender, SoftwareStatusChangedEventArgs args)
        {
            // Since this operation can be triggered as a reaction of reading "static" info, we lock the process just incase
            lock (softwareStatusLock)
            {
                ProductInfoItem info = new ProductInfoItem(Resources.SoftwareStatus, ParseSoftwareStatus(args.SoftwareStatus), null);
                ProductInfoEventArgs eventArgs = new ProductInfoEventArgs(new List<ProductInfoItem>() { info }, null);
                this.RaiseEvent(this.SoftwareStatusChanged, eventArgs);                
            }
        }

        /// <summary>
        /// Handles the ReadBasicInfoCompleted event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleReadBasicProductInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.None;
            string statusDescription = Resources.ReadingBasicInfoFailedMessage;
            List<ProductInfoItem> tempList = new List<ProductInfoItem>(e.Information);
            cachedBasicInfo = tempList;
            if (null == tempList.Find(delegate(ProductInfoItem info) { return info.Error != null; }))
            {
                // Pick the current values of "Static" info like IMEI or SW version during the intial polling and not during the actual static info polling itself
                status = ActionStatus.Succeeded;
                statusDescription = Resources.ReadingBasicInfoCompletedMessage;
                this.currentBasicInfo = tempList;
            }

            actionReporting.Send(new ActionReport("PelravikCdmaProductInfo", "Basic Information", status, statusDescription));

            this.readingBasicInfoOngoing = false;

            // Lock this pass of software status polling for the above reason
            lock (softwareStatusLock)
            {
                List<ProductInfoItem> listToSend = new List<ProductInfoItem>(tempList);

                ProductInfoItem softwareStatus = new ProductInfoItem(Resources.SoftwareStatus, ParseSoftwareStatus(productSoftwareStatus.SoftwareStatus), null);
                listToSend.Add(softwareStatus);
                this.RaiseEvent(this.BasicInfoReceived, new ProductInfoEventArgs(listToSend, e.UserState));
            }
        }

        /// <summary>
        /// Handles the ReadExtendedInfoCompleted event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleReadExtendedProductInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.None;
            string statusDescription = Resources.ReadingExtendedInfoFailedMessage;
            List<ProductInfoItem> tempList = new List<ProductInfoItem>(e.Information);
            if (null == tempList.Find(delegate(ProductInfoItem info) { return info.Error != null; }))
            {
                status = ActionStatus.Succeeded;
                statusDescription = Resources.ReadingExtendedInfoCompletedMessage;
                this.currentExtendedInfo = e.Information;
            }

            actionReporting.Send(new ActionReport("PelravikCdmaProductInfo", "Extended Information", status, statusDescription));

            this.readingExtendedInfoOngoing = false;
            this.RaiseEvent(this.ExtendedInfoReceived, new ProductInfoEventArgs(tempList, e.UserState));
        }

        /// <summary>
        /// Handles the ReadLifeTimerInfoCompleted event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleReadLifeTimerInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.None;
            string statusDescription = Resources.ReadingLifeTimerInfoFailedMessage;
            List<ProductInfoItem> tempList = new List<ProductInfoItem>(e.Information);
            if (null == tempList.Find(delegate(ProductInfoItem info) { return info.Error != null; }))
            {
                status = ActionStatus.Succeeded;
                statusDescription = Resources.ReadingLifeTimerInfoCompletedMessage;
                this.currentLifeTimerInfo = e.Information;
            }

            actionReporting.Send(new ActionReport("PelravikCdmaProductInfo", "Life Time Info", status, statusDescription));

            this.readingLifeTimerInfoOngoing = false;
            this.RaiseEvent(this.LifeTimerInfoReceived, new ProductInfoEventArgs(tempList, e.UserState));
        }

        /// <summary>
        /// Handles the ReadTestModePhoneInfoCompleted event.
        /// </summary>
        /// <param name="sender">
        /// Event sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void HandleReadTestModePhoneProductInfoCompleted(object sender, ProductInfoEventArgs e)
        {
            ActionStatus status = ActionStatus.None;
            string statusDescription = Resources.ReadingTestModePhoneInfoFailedMessage;
            List<ProductInfoItem> tempList = new List<ProductInfoItem>(e.Information);
            if (null == tempList.Find(delegate(ProductInfoItem info) { return info.Error != null; }))
            {
                status = ActionStatus.Succeeded;
                statusDescription = Resources.ReadingTestModePhoneInfoCompletedMessage;
                this.currentTestModePhoneInfo = e.Information;
            }

            actionReporting.Send(new ActionReport("PelravikProductInfo", "Test Mode Phone Information", status, statusDescription));

            this.readingTestModePhoneInfoOngoing = false;
            this.RaiseEvent(this.TestModePhoneInfoReceived, new ProductInfoEventArgs(tempList, e.UserState));
        }
        
        #endregion

        /// <summary>
        /// Safely raises an event.
        /// </summary>
        /// <typeparam name="TEventArgs"></typeparam>
        /// <param name="handler">Event handler to be raised.</param>
        /// <param name="args">Event args.</param>
        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs args)
            where TEventArgs : EventArgs
        {
            if (null != handler)
            {
                handler(this, args);
            }
        }
    }
}
