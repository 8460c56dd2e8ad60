/*
 * Reads product details from a connected Wezen product, one named section at a time. The
 * constructor stores the Wezen and the factory, subscribes to Wezen state changes and then fills a
 * map from localized section names to read methods. QuerySectionsNamesCore exposes those names,
 * and QueryProductInformationCore runs the mapped method for one name with a cancellation token.
 * Every read builds its own information object from the current connection, initializes it, reads
 * its items in a fixed order and releases it in a finally block. Availability and state events
 * both follow the Wezen's own state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.Wezen;
using Nokia.Wezen.Product.Information;
using Nokia.CareSuite.PlugIns.WezenProductInfo.Properties;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    /// <summary>
    /// Helper class to read product information for the connected WEZEN enabled product
    /// based on selected product information sections to read.
    /// </summary>
    public class WezenProductInformationState : ProductInformationStateBase
    {
        /// <summary>
        /// The factory used to create WezenInformation instances.
        /// </summary>
        private readonly IWezenFactory wezenFactory;

        /// <summary>
        /// Keys are the localized section names read when the constructor runs, so they follow the
        /// resource culture at that moment. Add throws ArgumentException if two of these names
        /// translate to the same string.
        /// </summary>
        readonly IDictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>> sectionDictionary = new Dictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>();
        /// <summary>
        /// Source of every connection used by the reads, and of the readiness that availability and
        /// state events report.
        /// </summary>
        readonly IWezen wezen;

        /// <summary>
        /// Initializes a new instance of the WezenProductInformationState class.
        /// </summary>
        /// <param name="wezen">WEZEN to use for product operations.</param>
        /// <param name="displayPolicy">A description of what needs to be read.</param>
        /// <param name="productSoftwareStatus">The software status of a product.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "As per the design statement wezenProductInformationEngine object need not to be Disposed."), SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument check already  performed in the Base class."), CLSCompliant(false)]
        public WezenProductInformationState(IWezen wezen, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus)
            : this(wezen, displayPolicy, productSoftwareStatus, new WezenFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the WezenProductInformationState class.
        /// </summary>
        /// <param name="wezen">WEZEN to use for product operations.</param>
        /// <param name="displayPolicy">A description of what needs to be read.</param>
        /// <param name="productSoftwareStatus">The Software Status of a product.</param>
        /// <param name="wezenFactory">The wezen factory.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Argument check already  performed in the Base class."), SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal WezenProductInformationState(IWezen wezen, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus, IWezenFactory wezenFactory) : base(displayPolicy, productSoftwareStatus)
        {
            // The factory must be stored before any read can run, because every section method
            // calls it.
            this.wezen = wezen;
            this.wezenFactory = wezenFactory;
            // Dereferencing wezen here means a null Wezen throws during construction at the
            // latest.
            this.wezen.StateChanged += HandleWezenStateChanged;
            // Runs last, so the section map is filled only after both fields are set.
            Initialize();
        }

        /// <summary>
        /// Query what sections are avaliable for product information read.
        /// </summary>
        /// <returns><see langword="true"/> if product information read is avaliable.</returns>
        protected override bool QueryProductInformationAvailableCore()
        {
            // Both conditions must hold: a ready Wezen with no product attached reports no
            // information available.
            return (wezen.IsReady) && (wezen.IsProductConnected);
        }
        
        protected override ReadOnlyCollection<string> QuerySectionsNamesCore()
        {
            // ToArray copies the keys, so callers get a fixed list that does not share storage
            // with the map.
            return Array.AsReadOnly(sectionDictionary.Keys.ToArray());
        }
        
        protected override ReadOnlyCollection<ProductInformationItem> QueryProductInformationCore(string sectionName, CancellationToken cancellationToken)
        {
            // The name must match a key exactly under the default string comparer; any other name
            // throws KeyNotFoundException before a read starts.
            return sectionDictionary[sectionName](cancellationToken);
        }

        /// <summary>
        /// Registers the three sections; each method group converts to the Func stored in the map.
        /// </summary>
        private void Initialize()
        {
            sectionDictionary.Add(
                Resources.BasicInfoSectionName,
                ReadBasicInformation);
            sectionDictionary.Add(
                Resources.LifeTimeInfoSectionName,
                ReadLifeTimeInformation);
            sectionDictionary.Add(
                Resources.ExtendedInfoSectionName,
                ReadExtendedInformation);
        }
        
        /// <summary>
        /// Raised for every Wezen state change and carries only the old and new IsReady values. A
        /// change in product connection alone still raises the event, and both values can be equal.
        /// </summary>
        private void HandleWezenStateChanged(object sender, WezenStateChangedEventArgs e)
        {
            OnProductInformationStateChanged(
                new ProductInformationStateEventArgs(
                    e.OldState.IsReady,
                    e.NewState.IsReady));
        }

        /// <summary>
        /// Produces six items in a fixed order: type designator, model name, product code, IMEI,
        /// software version and software status.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Disposed in the finally block."), SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        private ReadOnlyCollection<ProductInformationItem> ReadBasicInformation(CancellationToken cancellationToken)
        {
            // Declarations
            IWezenInformation wezenInformation = null;

            // Read product information
            try
            {
                // A new information object is made from the connection current at this call, so no
                // reader state is carried between reads.
                wezenInformation = wezenFactory.CreateWezenInformation(
                    wezen.GetConnection());
                // Must come before any getter below is used.
                wezenInformation.Initialize();
                // C# evaluates the arguments left to right, so the five device reads run in this
                // order. All of them finish before the collection is built and before Release
                // runs. ReadSoftwareStatus uses neither the information object nor the token.
                return Utility.CreateReadOnlyCollection(
                    ReadItem(wezenInformation.GetTypeDesignator, cancellationToken, Resources.TypeDesignator),
                    ReadItem(wezenInformation.GetModelName, cancellationToken, Resources.ModelName),
                    ReadItem(wezenInformation.GetProductCode, cancellationToken, Resources.ProductCode),
                    ReadItem(wezenInformation.GetImei, cancellationToken, Resources.Imei),
                    ReadItem(wezenInformation.GetSwVersion, cancellationToken, Resources.SoftwareVersion),
                    ReadSoftwareStatus()
                    );
            }
            finally
            {
                // Still null if the factory or GetConnection threw, which leaves nothing to
                // release.
                if (wezenInformation != null)
                {
                    wezenInformation.Release();
                }
            }
        }

        /// <summary>
        /// Returns a single Lifetimer item, either the formatted counter or an error item that
        /// carries the exception.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Disposed in the finally block."), SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        private ReadOnlyCollection<ProductInformationItem> ReadLifeTimeInformation(CancellationToken cancellationToken)
        {
            IWezenInformation wezenInformation = null;
            try
            {
                wezenInformation = wezenFactory.CreateWezenInformation(
                    wezen.GetConnection());
                wezenInformation.Initialize();
                Exception ex;
                // ReadValue reports failure through ex rather than by throwing, so the value is
                // meaningful only when ex is null.
                int lifeTimerValue = ReadValue(
                    wezenInformation.GetLifeTimer,
                    cancellationToken,
                    out ex);
                if (ex != null)
                {
                    // The failure text and the exception go into one item with Error status, so
                    // the section still returns a row.
                    var unSupported = new[]{
                        new ProductInformationItem(
                            Resources.LifeTimer, 
                            Resources.DefaultProductInformationFailedValue, 
                            ex, 
                            ProductInformationItemStatus.Faulted)
                    };
                    return Utility.CreateReadOnlyCollection(unSupported);
                }
                else
                {
                    // The counter is treated as whole seconds.
                    TimeSpan elapsedTime = TimeSpan.FromSeconds(lifeTimerValue);

                    // Hours come from the floored TotalHours, not the Hours field, so they are not
                    // capped at 24. For example, 90061 seconds is 1 day 1:01:01; TotalHours is
                    // about 25.017, so the text is 25:01:01. The 00 format pads to at least two
                    // digits, so 360000 seconds gives 100:00:00.
                    String time = String.Format(CultureInfo.CurrentUICulture,
                        "{0:00}:{1:00}:{2:00}",
                        Math.Floor(elapsedTime.TotalHours),
                        elapsedTime.Minutes, elapsedTime.Seconds);
                    // The success row passes null as its third argument, where the error row
                    // passes the exception.
                    var productInformation = new[]{
                        new ProductInformationItem(
                            Resources.LifeTimer, 
                            time, 
                            null)
                    };
                    return Utility.CreateReadOnlyCollection(productInformation);
                }
            }
            finally
            {
                // Runs on both the error and the success return, and also when Initialize or
                // ReadValue throws.
                if (wezenInformation != null)
                {
                    wezenInformation.Release();
                }
            }
        }

        /// <summary>
        /// Produces eight items in a fixed order: NCSD version, module code, basic product code,
        /// PSN, hardware version, Bluetooth ID, public ID and WLAN MAC address.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Disposed in the finally block."), SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        private ReadOnlyCollection<ProductInformationItem> ReadExtendedInformation(CancellationToken cancellationToken)
        {
            IWezenInformation wezenInformation = null;
            try
            {
                wezenInformation = wezenFactory.CreateWezenInformation(
                    wezen.GetConnection());
                wezenInformation.Initialize();
                // As in the basic section, the reads run left to right and all finish before
                // Release runs in the finally block.
                return Utility.CreateReadOnlyCollection(
                    ReadItem(wezenInformation.GetNcsdVersion, cancellationToken, Resources.NCSdVersion),
                    ReadItem(wezenInformation.GetModuleCode, cancellationToken, Resources.ModuleCode),
                    ReadItem(wezenInformation.GetBasicProductCode, cancellationToken, Resources.BasicProductCode),
                    ReadItem(wezenInformation.GetPsn, cancellationToken, Resources.PSNNumber),
                    ReadItem(wezenInformation.GetHwVersion, cancellationToken, Resources.HardwareVersion),
                    ReadItem(wezenInformation.GetBtId, cancellationToken, Resources.BluetoothId),
                    ReadItem(wezenInformation.GetPublicId, cancellationToken, Resources.PublicId),
                    ReadItem(wezenInformation.GetWlanMacAddress, cancellationToken, Resources.WlanMacAddress)
                    );
             }
            finally
            {
                // Still null if creating the object failed, so Release is called only on an object
                // that was actually obtained.
                if (wezenInformation != null)
                {
                    wezenInformation.Release();
                }
            }
        }
    }
}
