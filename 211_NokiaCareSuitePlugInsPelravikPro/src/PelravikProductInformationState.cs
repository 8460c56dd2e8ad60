/*
 * Reads a connected handset's product details for a service tool and serves them as three named
 * sections, each backed by a reader method held in a name-to-delegate dictionary. The basic and
 * extended sections prefer the NCSD connection and fall back to the label connection. The hardware
 * section uses only the ChiTest connection. Each read asks the factory for a fresh information
 * object over the chosen connection, initializes it, reads every field in display order and
 * releases it in a finally block. State-change events from any of the three connections lead to a
 * single recomputed readiness notification.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductInfo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Linq;
    using Nokia.Chi.Product.Information;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;

    /// <summary>
    /// The Pelravik productinformation plugin logic implementation.
    /// </summary>
    public class PelravikProductInformationState : ProductInformationStateBase
    {
        /// <summary>
        /// Ncsd state.
        /// </summary>
        private readonly IPelravikNcsd pelravikNcsd;
        
        /// <summary>
        /// Label state.
        /// </summary>
        private readonly IPelravikLabel pelravikLabel;
        
        /// <summary>
        /// ChiTest state.
        /// </summary>
        private readonly IChiTest chiTest;

        /// <summary>
        /// Pelravik Data information generator factory.
        /// </summary>
        private readonly IPelravikFactory pelravikFactory;

        /// <summary>
        /// Dictionary of all sections name.
        /// </summary>
        private readonly IDictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>> sectionDictionary = new Dictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>();

        /// <summary>
        /// Initializes a new instance of the PelravikProductInformationState class.
        /// </summary>
        /// <param name="pelravikNcsd">Parameter pelravikNcsd should be the pelravik Ncsd state.</param>
        /// <param name="pelravikLabel">Parameter pelravikLabel should be the pelravik label state.</param>
        /// <param name="chiTest">Parameter chiTest should be the chi test state.</param>
        /// <param name="productSoftwareStatus">Parameter productSoftwareStatus should be the a productStatus plugin instance or null when the plugin is not available.</param>
        /// <param name="displayPolicy">Parameter displayPolicy should be the Display policy or null when Display policy is not available.</param>
        [CLSCompliant(false)]
        public PelravikProductInformationState(IPelravikNcsd pelravikNcsd, IPelravikLabel pelravikLabel, IChiTest chiTest, IProductSoftwareStatus productSoftwareStatus, IDisplayPolicy displayPolicy)
            : this(pelravikNcsd, pelravikLabel, chiTest, productSoftwareStatus, displayPolicy, new PelravikFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the PelravikProductInformationState class.
        /// </summary>
        /// <param name="pelravikNcsd">Parameter pelravikNcsd should be the pelravik Ncsd state.</param>
        /// <param name="pelravikLabel">Parameter pelravikLabel should be the pelravik label state.</param>
        /// <param name="chiTest">Parameter chiTest should be the chi test state.</param>
        /// <param name="productSoftwareStatus">Parameter productSoftwareStatus should be the a productStatus plugin instance or null when the plugin is not available.</param>
        /// <param name="displayPolicy">Parameter displayPolicy should be the Display policy or null when Display policy is not available.</param>
        /// <param name="pelravikFactory">Parameter pelravikFactory should be the pelravik data information generator factory.</param>
        internal PelravikProductInformationState(IPelravikNcsd pelravikNcsd, IPelravikLabel pelravikLabel, IChiTest chiTest, IProductSoftwareStatus productSoftwareStatus, IDisplayPolicy displayPolicy, IPelravikFactory pelravikFactory)
            : base(displayPolicy, productSoftwareStatus)
        {
            // The three connection states and the factory are stored before any event is
            // subscribed, so a handler that fires straight away already sees non-null fields.
            this.pelravikNcsd = pelravikNcsd;
            this.pelravikLabel = pelravikLabel;
            this.chiTest = chiTest;
            this.pelravikFactory = pelravikFactory;

            // All three connections feed one handler path, so a change on any of them makes the
            // plug-in recompute and publish its overall readiness.
            this.pelravikNcsd.StateChanged += this.HandlePelravikNcsdStateChanged;
            this.pelravikLabel.StateChanged += this.HandlePelravikLabelStateChanged;
            this.chiTest.StateChanged += this.HandleChiTestStateChanged;

            // Registers the three sections once, during construction; the dictionary is not
            // changed again, so the section list stays fixed at these three names.
            this.Initialize();
        }

        /// <summary>
        /// Queries whether plug-in can provide product information for CareSuite.
        /// </summary>
        /// <returns>Is Product information available or not.</returns>
        protected override bool QueryProductInformationAvailableCore()
        {
            // Information counts as available when at least one connection is both ready and
            // connected to a product. For example, if NCSD is not ready but ChiTest is ready and
            // connected, this returns true; the basic and extended sections will then return their
            // "Not supported" placeholder, while the hardware section can still be read.
            return (this.pelravikNcsd.IsReady && this.pelravikNcsd.IsProductConnected)
                || (this.pelravikLabel.IsReady && this.pelravikLabel.IsProductConnected)
                || (this.chiTest.IsReady && this.chiTest.IsProductConnected);
        }

        /// <summary>
        /// Queries all sections names.
        /// </summary>
        /// <returns>The readonly section name set.</returns>
        protected override ReadOnlyCollection<string> QuerySectionsNamesCore()
        {
            // Copies the dictionary keys into an array, so callers get a snapshot of the names
            // rather than a live view of the dictionary.
            return new ReadOnlyCollection<string>(this.sectionDictionary.Keys.ToArray());
        }

        /// <summary>
        /// Queries the requested product information section.
        /// </summary>
        /// <param name="sectionName">Section name.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The requested product information section.</returns>
        protected override ReadOnlyCollection<ProductInformationItem> QueryProductInformationCore(string sectionName, CancellationToken cancellationToken)
        {
            // Looks up the reader delegate by exact section name and runs it with the caller's
            // token; a name that was never registered makes the dictionary indexer throw
            // KeyNotFoundException.
            return this.sectionDictionary[sectionName].Invoke(cancellationToken);
        }

        /// <summary>
        /// Section name and method mapping.
        /// </summary>
        private void Initialize()
        {
            // The keys come from localized resource strings. Dictionary.Add throws
            // ArgumentException if two of these resources ever resolve to the same text, which
            // would make the constructor fail.
            this.sectionDictionary.Add(Nokia.CareSuite.PlugIns.PelravikProductInfo.Properties.Resources.BasicInfoSectionName, this.ReadBasicInformation);
            this.sectionDictionary.Add(Nokia.CareSuite.PlugIns.PelravikProductInfo.Properties.Resources.ExtendedInfoSectionName, this.ReadExtendedInformation);
            this.sectionDictionary.Add(Nokia.CareSuite.PlugIns.PelravikProductInfo.Properties.Resources.HardwareInfoSectionName, this.ReadHardwareInformation);
        }

        /// <summary>
        /// Read basic product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A readonly collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadBasicInformation(CancellationToken cancellationToken)
        {
            // NCSD takes priority: when both NCSD and label are ready and connected, the label
            // path is never used for this section.
            if (this.pelravikNcsd.IsReady && this.pelravikNcsd.IsProductConnected)
            {
                return ReadNcsdBasicInformation(cancellationToken);
            }
            else if (this.pelravikLabel.IsReady && this.pelravikLabel.IsProductConnected)
            {
                return this.ReadLabelBasicInformation(cancellationToken);
            }

            // Neither NCSD nor label is usable, so a single item is returned with the caption "Not
            // supported", an empty value and no exception; the caller always gets a collection,
            // never null.
            return Utility.CreateReadOnlyCollection(new[]
            {
                new ProductInformationItem("Not supported", string.Empty, null),
            });
        }

        /// <summary>
        /// Read extended product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A readonly collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadExtendedInformation(CancellationToken cancellationToken)
        {
            // Uses the same NCSD-then-label precedence as the basic section, so both sections
            // always come from the same connection at any one moment.
            if (this.pelravikNcsd.IsReady && this.pelravikNcsd.IsProductConnected)
            {
                return this.ReadNcsdExtendedInformation(cancellationToken);
            }
            else if (this.pelravikLabel.IsReady && this.pelravikLabel.IsProductConnected)
            {
                return this.ReadLabelExtendedInformation(cancellationToken);
            }

            // Same one-item placeholder as the basic section when neither NCSD nor label is ready
            // and connected.
            return Utility.CreateReadOnlyCollection(new[]
            {
                new ProductInformationItem("Not supported", string.Empty, null),
            });
        }

        /// <summary>
        /// Read hardware product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadHardwareInformation(CancellationToken cancellationToken)
        {
            // Hardware data depends only on ChiTest; NCSD and label readiness play no part in this
            // section.
            if (this.chiTest.IsReady && this.chiTest.IsProductConnected)
            {
                return this.ReadChiTestHardwareInformation(cancellationToken);
            }

            // When ChiTest is not usable, the section holds one item whose caption is the
            // SwitchModeMessage resource text, with an empty value and no exception.
            return Utility.CreateReadOnlyCollection(new[]
            {
                new ProductInformationItem(Nokia.CareSuite.PlugIns.PelravikProductInfo.Properties.Resources.SwitchModeMessage, string.Empty, null),
            });
        }

        /// <summary>
        /// Read NCSD basic product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A readonly collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadNcsdBasicInformation(CancellationToken cancellationToken)
        {
            // A new information object is built over the current NCSD connection on every call, so
            // each section read works on its own instance and nothing is cached between reads.
            Nokia.Pelravik.Ncsd.IPelravikNcsd ncsdTestInformation = this.pelravikFactory.CreateMurzumNcsdInformation(this.pelravikNcsd.GetConnection());
            try
            {
                // Initialize sits inside the try block, so Release in the finally block still runs
                // if Initialize itself throws.
                ncsdTestInformation.Initialize();

                // The order of this array is the order in which items are shown. Each field is
                // read through ReadItem with its resource caption. The last entry comes from
                // ReadSoftwareStatus, which takes no reader or token from this method.
                ProductInformationItem[] piItems = new ProductInformationItem[]
                {
                    // Type designator
                    this.ReadItem(ncsdTestInformation.ReadTypeDesignator, cancellationToken, Properties.Resources.TypeDesignator),

                    // Model name
                    this.ReadItem(ncsdTestInformation.ReadModelName, cancellationToken, Properties.Resources.ModelName),

                    // Product code
                    this.ReadItem(ncsdTestInformation.ReadProductCode, cancellationToken, Properties.Resources.ProductCode),

                    // IMEI
                    this.ReadItem(ncsdTestInformation.ReadImei, cancellationToken, Properties.Resources.Imei),

                    // SW version
                    this.ReadItem(ncsdTestInformation.ReadSwVersion, cancellationToken, Properties.Resources.SoftwareVersion),

                    // Product status
                    this.ReadSoftwareStatus()
                };

                // The array is fully built before this return, so every read has finished by the
                // time the finally block releases the information object.
                return Utility.CreateReadOnlyCollection(piItems);
            }
            finally
            {
                // Runs on both normal return and exception, so the connection-bound object created
                // above is always released once.
                ncsdTestInformation.Release();
            }
        }

        /// <summary>
        /// Read Label basic product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A readonly collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadLabelBasicInformation(CancellationToken cancellationToken)
        {
            // Same create, initialize, read, release pattern as the NCSD path, but over the label
            // connection and with a label information object.
            Nokia.Pelravik.Label.Label.IPelravikLabel labelInformation = this.pelravikFactory.CreateMurzumLabelInformation(this.pelravikLabel.GetConnection());
            try
            {
                labelInformation.Initialize();

                // The label path yields three items (product code, serial number read and software
                // version); unlike the NCSD path, it adds no product status item.
                ProductInformationItem[] piItems = new ProductInformationItem[]
                {
                    // Product code
                    this.ReadItem(labelInformation.ReadProductCode, cancellationToken, Properties.Resources.ProductCode),
                    
                    // Serial number
                    this.ReadItem(labelInformation.ReadSerialNumber, cancellationToken, Properties.Resources.Imei),
                    
                    // SW version
                    this.ReadItem(labelInformation.ReadSwVersion, cancellationToken, Properties.Resources.SoftwareVersion),
                };

                // As in the NCSD path, all reads complete while the array is built, before Release
                // runs.
                return Utility.CreateReadOnlyCollection(piItems);
            }
            finally
            {
                // Releases the label information object whether the reads succeeded or an
                // exception escaped.
                labelInformation.Release();
            }
        }

        /// <summary>
        /// Read NCSD extended product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A readonly collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadNcsdExtendedInformation(CancellationToken cancellationToken)
        {
            // Creates a fresh NCSD information object for this extended read, separate from any
            // object used by the basic section.
            Nokia.Pelravik.Ncsd.IPelravikNcsd ncsdTestInformation = this.pelravikFactory.CreateMurzumNcsdInformation(this.pelravikNcsd.GetConnection());
            try
            {
                ncsdTestInformation.Initialize();

                // The WLAN MAC address is read through ReadValue rather than ReadItem, because the
                // value comes back as a list that has to be joined into one display string first.
                Exception ex = null;
                // ReadValue returns the list and reports an exception through ex; both are used
                // below when building the WLAN item.
                IList<string> wlanmac = this.ReadValue(ncsdTestInformation.ReadWlanMacAddress, cancellationToken, out ex);
                string wlanMacText = string.Empty;
                // On this path, a null or empty list leaves the value as an empty string. For
                // example, two entries "x1" and "x2" become "x1 x2".
                if (wlanmac != null && wlanmac.Count > 0)
                {
                    wlanMacText = string.Join(" ", wlanmac);
                }

                // Extended NCSD items in display order. Seven fields go through ReadItem; the WLAN
                // item is built by hand from the joined string and the exception captured by
                // ReadValue.
                ProductInformationItem[] piItems = new ProductInformationItem[]
                {
                    // NCSD version
                    this.ReadItem(ncsdTestInformation.ReadNcsdVersion, cancellationToken, Properties.Resources.NCSdVersion),

                    // Module code
                    this.ReadItem(ncsdTestInformation.ReadModuleCode, cancellationToken, Properties.Resources.ModuleCode),

                    // Basic product code
                    this.ReadItem(ncsdTestInformation.ReadBasicProductCode, cancellationToken, Properties.Resources.BasicProductCode),
                    
                    // PSN number
                    this.ReadItem(ncsdTestInformation.ReadPsn, cancellationToken, Properties.Resources.PSNNumber),
                    
                    // HW version
                    this.ReadItem(ncsdTestInformation.ReadHwVersion, cancellationToken, Properties.Resources.HardwareVersion),
                    
                    // BT ID
                    this.ReadItem(ncsdTestInformation.ReadBtId, cancellationToken, Properties.Resources.BluetoothId),
                    
                    // Public ID
                    this.ReadItem(ncsdTestInformation.ReadPublicId, cancellationToken, Properties.Resources.PublicId),

                    // Wlan MAC Address
                    new ProductInformationItem(Properties.Resources.WlanMacAddress, wlanMacText, ex)
                };

                // Every read, including the WLAN list, is finished before this return, so the
                // Release below does not cut a read short.
                return Utility.CreateReadOnlyCollection(piItems);
            }
            finally
            {
                // Always releases the NCSD information object, on both success and failure.
                ncsdTestInformation.Release();
            }
        }

        /// <summary>
        /// Read Label extended product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A readonly collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadLabelExtendedInformation(CancellationToken cancellationToken)
        {
            // Label counterpart of the extended read: its own information object over the label
            // connection, released in the finally block.
            Nokia.Pelravik.Label.Label.IPelravikLabel labelInformation = this.pelravikFactory.CreateMurzumLabelInformation(this.pelravikLabel.GetConnection());
            try
            {
                labelInformation.Initialize();

                Exception ex = null;
                // On the label path, the WLAN value starts as the
                // DefaultProductInformationFailedValue resource text and stays that way unless the
                // read below succeeds with data.
                string strWlan = Properties.Resources.DefaultProductInformationFailedValue;
                // ReadValue returns the address list and puts any exception in ex; ex is then both
                // tested here and attached to the WLAN item.
                IList<string> wlanmac = ReadValue(labelInformation.ReadWlanMacAddress, cancellationToken, out ex);
                // The joined list replaces the default only when there was no exception and at
                // least one entry came back. For example, a failed read keeps the default text and
                // carries the exception, while the single entry "x1" gives "x1".
                if (ex == null && wlanmac != null && wlanmac.Count > 0)
                {
                    strWlan = string.Join(" ", wlanmac);
                }

                // The label extended list has no NCSD-version entry but ends with the label
                // application version; the WLAN item sits second to last.
                ProductInformationItem[] piItems = new ProductInformationItem[]
                {
                    // Module code
                    this.ReadItem(labelInformation.ReadModuleCode, cancellationToken, Properties.Resources.ModuleCode),
                    
                    // Basic product code
                    this.ReadItem(labelInformation.ReadBasicProductCode, cancellationToken, Properties.Resources.BasicProductCode),
                    
                    // PSN number
                    this.ReadItem(labelInformation.ReadPSN, cancellationToken, Properties.Resources.PSNNumber),
                    
                    // HW version
                    this.ReadItem(labelInformation.ReadHWVersion, cancellationToken, Properties.Resources.HardwareVersion),
                    
                    // BT ID
                    this.ReadItem(labelInformation.ReadBtId, cancellationToken, Properties.Resources.BluetoothId),
                    
                    // Public ID
                    this.ReadItem(labelInformation.ReadPublicId, cancellationToken, Properties.Resources.PublicId),

                    // Wlan MAC Address
                    new ProductInformationItem(Properties.Resources.WlanMacAddress, strWlan, ex),

                    // Label app version
                    this.ReadItem(labelInformation.ReadLabelAppVersion, cancellationToken, Properties.Resources.LabelAppVersion),
                };

                // All eight items are built before returning, so the finally block releases only
                // after the reads are done.
                return Utility.CreateReadOnlyCollection(piItems);
            }
            finally
            {
                // Releases the label information object on every exit path.
                labelInformation.Release();
            }
        }

        /// <summary>
        /// Read ChiTest Hardware product information.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A readonly collection of product information item.</returns>
        private ReadOnlyCollection<ProductInformationItem> ReadChiTestHardwareInformation(CancellationToken cancellationToken)
        {
            // A ChiTest information object is created over the ChiTest connection; it is
            // initialized inside the try block and released in the finally block, like the other
            // readers.
            IChiInformation chiTestInformation = this.pelravikFactory.CreateMurzumChiTestInformation(this.chiTest.GetConnection());
            try
            {
                chiTestInformation.Initialize();

                // Each component block is a header item with the component name, then one ReadItem
                // per field and a blank separator item; the last block has no trailing separator.
                // Each field lambda calls DeviceComponentInfo with the block's component number
                // and picks componentInfos by position, so the caption order must match the
                // device's entry order. An index past the end of componentInfos throws inside the
                // lambda when ReadItem runs it.
                ProductInformationItem[] piItems = new ProductInformationItem[]
                {
                    // MAIN ASIC
                    new ProductInformationItem("MAIN ASIC", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(1).componentInfos[0].infodata, cancellationToken, Properties.Resources.MainAsicVersion),
                    new ProductInformationItem(string.Empty, string.Empty, null),

                    // POWER ASIC
                    new ProductInformationItem("POWER ASIC", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(2).componentInfos[0].infodata, cancellationToken, Properties.Resources.PmicModel),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(2).componentInfos[1].infodata, cancellationToken, Properties.Resources.PmicNumber),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(2).componentInfos[2].infodata, cancellationToken, Properties.Resources.PmicRevision),
                    new ProductInformationItem(string.Empty, string.Empty, null),
                    
                    // NFC
                    new ProductInformationItem("NFC", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(9).componentInfos[0].infodata, cancellationToken, Properties.Resources.FirmwareVersion),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(9).componentInfos[1].infodata, cancellationToken, Properties.Resources.HardwareVersion),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(9).componentInfos[2].infodata, cancellationToken, Properties.Resources.ModelId),
                    new ProductInformationItem(string.Empty, string.Empty, null),
                    
                    // DISPLAY
                    new ProductInformationItem("DISPLAY", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(11).componentInfos[0].infodata, cancellationToken, Properties.Resources.Manufacturer),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(11).componentInfos[1].infodata, cancellationToken, Properties.Resources.DisplayType),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(11).componentInfos[2].infodata, cancellationToken, Properties.Resources.DisplayConsecutiveNumber),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(11).componentInfos[3].infodata, cancellationToken, Properties.Resources.DisplayHorizontalResolutionInPixels),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(11).componentInfos[4].infodata, cancellationToken, Properties.Resources.DisplayVerticalResolutionInPixels),
                    new ProductInformationItem(string.Empty, string.Empty, null),

                    // MAIN CAMERA
                    new ProductInformationItem("MAIN CAMERA", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(12).componentInfos[0].infodata, cancellationToken, Properties.Resources.ModelId),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(12).componentInfos[1].infodata, cancellationToken, Properties.Resources.Revision),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(12).componentInfos[2].infodata, cancellationToken, Properties.Resources.SerialNumber),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(12).componentInfos[3].infodata, cancellationToken, Properties.Resources.ManufactureId),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(12).componentInfos[4].infodata, cancellationToken, Properties.Resources.SensorId),
                    new ProductInformationItem(string.Empty, string.Empty, null),

                    // FRONT CAMERA
                    new ProductInformationItem("FRONT CAMERA", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(13).componentInfos[0].infodata, cancellationToken, Properties.Resources.ModelId),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(13).componentInfos[1].infodata, cancellationToken, Properties.Resources.Revision),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(13).componentInfos[2].infodata, cancellationToken, Properties.Resources.SerialNumber),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(13).componentInfos[3].infodata, cancellationToken, Properties.Resources.ManufactureId),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(13).componentInfos[4].infodata, cancellationToken, Properties.Resources.SensorId),
                    new ProductInformationItem(string.Empty, string.Empty, null),

                    // CAMERA FLASH
                    new ProductInformationItem("CAMERA FLASH", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(14).componentInfos[0].infodata, cancellationToken, Properties.Resources.HardwareDesign),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(14).componentInfos[1].infodata, cancellationToken, Properties.Resources.HardwareVersion),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(14).componentInfos[2].infodata, cancellationToken, Properties.Resources.FlashInfo1),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(14).componentInfos[3].infodata, cancellationToken, Properties.Resources.FlashInfo2),
                    new ProductInformationItem(string.Empty, string.Empty, null),

                    // ACCELEROMETER
                    new ProductInformationItem("ACCELEROMETER", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(15).componentInfos[0].infodata, cancellationToken, Properties.Resources.Manufacturer),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(15).componentInfos[1].infodata, cancellationToken, Properties.Resources.Model),
                    new ProductInformationItem(string.Empty, string.Empty, null),

                    // ALS
                    new ProductInformationItem("ALS", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(16).componentInfos[0].infodata, cancellationToken, Properties.Resources.Manufacturer),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(16).componentInfos[1].infodata, cancellationToken, Properties.Resources.Model),
                    new ProductInformationItem(string.Empty, string.Empty, null),

                    // PROXIMITY
                    new ProductInformationItem("PROXIMITY", string.Empty, null),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(20).componentInfos[0].infodata, cancellationToken, Properties.Resources.Manufacturer),
                    this.ReadItem(() => chiTestInformation.DeviceComponentInfo(20).componentInfos[1].infodata, cancellationToken, Properties.Resources.Model),
                };

                // The whole array, including every lambda-based ReadItem call, is evaluated before
                // this return, so Release happens only after all component reads.
                return Utility.CreateReadOnlyCollection(piItems);
            }
            finally
            {
                // Releases the ChiTest information object whether the reads completed or threw.
                chiTestInformation.Release();
            }
        }

        /// <summary>
        /// Method to handle PelravikNcsd state changed event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">PelravikNcsdStateChanged event arguement</param>
        private void HandlePelravikNcsdStateChanged(object sender, PelravikNcsdStateChangedEventArgs e)
        {
            // The event arguments are not used; readiness is recomputed from all three
            // connections, so the result does not depend on which connection raised the event.
            this.OnProductInformationStateChangedInternal();
        }

        /// <summary>
        /// Method to handle PelravikLabel state changed event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">PelravikLabelStateChanged event arguement</param>
        private void HandlePelravikLabelStateChanged(object sender, PelravikLabelStateChangedEventArgs e)
        {
            // Label changes go through the same recomputation as NCSD and ChiTest changes.
            this.OnProductInformationStateChangedInternal();
        }

        /// <summary>
        /// Method to handle ChiTest state changed event.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">ChiTestStateChanged event arguement</param>
        private void HandleChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // ChiTest changes go through the same path, so a hardware-only connection change still
            // refreshes the plug-in's published state.
            this.OnProductInformationStateChangedInternal();
        }

        /// <summary>
        /// OnProductInformationStateChanged.
        /// </summary>
        private void OnProductInformationStateChangedInternal()
        {
            // Readiness here is true if any single connection reports IsReady; unlike the
            // availability query, connection to a product is not checked at this point.
            bool isReady = this.pelravikNcsd.IsReady || this.chiTest.IsReady || this.pelravikLabel.IsReady;

            // The same flag is passed for both arguments of ProductInformationStateEventArgs, and
            // the event is raised on every state change, even when the computed value is the same
            // as before.
            this.OnProductInformationStateChanged(new ProductInformationStateEventArgs(isReady, isReady));
        }
    }
}
