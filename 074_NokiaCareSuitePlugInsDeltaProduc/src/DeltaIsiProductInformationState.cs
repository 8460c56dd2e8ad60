/*
 * Exposes a connected device's product information as three named sections (basic, extended and
 * hardware), each backed by a reader method registered in a dictionary at construction. The base
 * class asks for availability, section names and a section's items, and the overrides answer from
 * the Delta ISI readiness flags and from that dictionary. The basic and extended readers open a
 * Delta ISI connection and read through objects built by an IDeltaIsiFactory, while the hardware
 * reader opens a Braretix ISI connection instead. Each reader traces any exception it catches and
 * then returns an empty collection. Delta ISI state changes are passed on to the base class as
 * readiness changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Generic.Primitives;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Delta.Gemini.Security;
using Nokia.Braretix;
using Nokia.Braretix.Product.Information;
using sp = Nokia.CareSuite.PlugIns.DeltaProductInfo.Properties.Resources;

namespace Nokia.CareSuite.PlugIns.DeltaProductInfo
{
    /// <summary>
    /// Default factory used by the public constructor; it builds the product-information and
    /// security objects on the connection it is given.
    /// </summary>
    internal class DeltaIsiFactory : IDeltaIsiFactory
    {
        public Delta.ProductInformation.IProductInformation CreateDeltaIsiInformation(Delta.Connectivity.Connection deltaIsiConnectivity)
        {
            return Delta.ProductInformation.ProductInformation.CreateInstance(deltaIsiConnectivity);
        }

        /// <summary>
        /// The security object comes back through the out parameter, and the returned IDisposable
        /// wraps an empty action, so disposing it in the readers does not release the security
        /// object.
        /// </summary>
        public IDisposable CreateDeltaGeminiSecurity(Delta.Connectivity.Connection connectivity, out Security security)
        {
            security = Security.CreateInstance(connectivity, null);
            return new Disposable(() => { });
        }
    }

    /// <summary>
    /// Delta ISI product information state.
    /// </summary>
    public class DeltaIsiProductInformationState : ProductInformationStateBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DeltaIsiProductInformationState class with the given display policy and product software status instance.
        /// </summary>
        /// <param name="deltaIsi">The Delta ISI object that provides connectivity used by this delta implementation.</param>
        /// <param name="braretixIsi">The Braretix ISI object that provides connectivity used by this delta implementation.</param>
        /// <param name="displayPolicy">A display policy instance that gives a view of those parts of the product information that should be displayed.</param>
        /// <param name="productSoftwareStatus">An instance of product software status implementation.</param>
        [CLSCompliant(false)]
        public DeltaIsiProductInformationState(IDeltaIsi deltaIsi, IBraretixIsi braretixIsi, IDisplayPolicy displayPolicy,
                                               IProductSoftwareStatus productSoftwareStatus)
            : this(deltaIsi, braretixIsi, displayPolicy, productSoftwareStatus, new DeltaIsiFactory())
        {
        }

        /// <summary>
        /// Lets a different IDeltaIsiFactory be supplied in place of the DeltaIsiFactory that the
        /// public constructor passes.
        /// </summary>
        internal DeltaIsiProductInformationState(IDeltaIsi deltaIsi, IBraretixIsi braretixIsi, IDisplayPolicy displayPolicy,
                                                 IProductSoftwareStatus productSoftwareStatus, IDeltaIsiFactory deltaIsiFactory)
            : base(displayPolicy, productSoftwareStatus)
        {
            this.deltaIsi = deltaIsi;
            this.deltaIsiFactory = deltaIsiFactory;

            // Every Delta ISI state change reaches this object's listeners through
            // HandleDeltaIsiStateChanged.
            this.deltaIsi.StateChanged += HandleDeltaIsiStateChanged;

            this.braretixIsi = braretixIsi;

            // Runs after the fields are assigned and only fills the section dictionary, which must
            // be complete before the base class asks for section names.
            Initialize();
        }

        #endregion

        #region ProductInformationBase abstract members

        /// <summary>
        /// Queries whether product information reading is available.
        /// </summary>
        /// <returns>Boolean that tells if product information reading is available.</returns>
        protected override bool QueryProductInformationAvailableCore()
        {
            // Both conditions are needed: the ISI layer being ready is not enough if no product is
            // attached.
            return deltaIsi.IsReady && deltaIsi.IsProductConnected;
        }

        /// <summary>
        /// Queries the names of all sections in product information.
        /// </summary>
        /// <returns>The names of the sections.</returns>
        protected override ReadOnlyCollection<string> QuerySectionsNamesCore()
        {
            // Copies the keys into a new array, which is then wrapped read-only.
            return Array.AsReadOnly(sectionDictionary.Keys.ToArray());
        }

        /// <summary>
        /// Queries product information for a given section.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="cancellationToken">Token used to cancel the query.</param>
        /// <returns>Product information item with the given section name.</returns>
        protected override ReadOnlyCollection<ProductInformationItem> QueryProductInformationCore(string sectionName, CancellationToken cancellationToken)
        {
            // An unknown section name makes the dictionary indexer throw KeyNotFoundException; a
            // known name runs its reader with the caller's token.
            return sectionDictionary[sectionName].Invoke(cancellationToken);
        }

        #endregion

        #region Private members

        /// <summary>
        /// Maps each localized section name to its reader; Add throws ArgumentException if two of
        /// the resource names are equal.
        /// </summary>
        private void Initialize()
        {
            sectionDictionary.Add(sp.BasicInfoSectionName,
                                  ReadBasicInformation);
            sectionDictionary.Add(sp.ExtendedInfoSectionName,
                                  ReadExtendedInformation);
            sectionDictionary.Add(sp.HardwareInfoSectionName,
                                  ReadHardwareInformation);
        }

        private void HandleDeltaIsiStateChanged(object sender, DeltaIsiStateChangedEventArgs e)
        {
            // Only the IsReady flags of the old and new states reach the base event; other state
            // details are dropped.
            OnProductInformationStateChanged(new ProductInformationStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }

        /// <summary>
        /// Collects type designator, product code, two IMEI entries, parsed software version and
        /// software status, in that order, into one collection.
        /// </summary>
        private ReadOnlyCollection<ProductInformationItem> ReadBasicInformation(CancellationToken cancellationToken)
        {
            try
            {
                // The connection is disposed when the using block ends, including on the return
                // from inside it.
                using (var connectivity = this.deltaIsi.GetIsiConnectivity())
                {
                    Security deltaGeminiSecurity;
                    var info = this.deltaIsiFactory.CreateDeltaIsiInformation(connectivity.Connection);
                    // The out parameter provides the security object whose ReadImei supplies the
                    // IMEI items.
                    using (this.deltaIsiFactory.CreateDeltaGeminiSecurity(connectivity.Connection, out deltaGeminiSecurity))
                    {
                        info.Initialize();
                        // For each IMEI item, every byte of the chosen entry is written as two hex
                        // digits, the two digits are swapped and any "A" is removed, then all
                        // bytes are joined; for example byte 0x21 gives "21" then "12", and 0xA3
                        // gives "3A" then "3". ReadImei is called once per item: the first item
                        // takes entry 0 and the second takes entry 1, and a result with fewer
                        // entries makes the index throw.
                        return Utility.CreateReadOnlyCollection(
                            ReadItem(info.ReadTypeDesignator,
                                     cancellationToken,
                                     sp.TypeDesignator),
                            ReadItem(info.ReadProductCode,
                                     cancellationToken,
                                     sp.ProductCode),
                            ReadItem(() =>
                                     (from item in deltaGeminiSecurity.ReadImei().ToList()[0]
                                      select new string(item.ToString("X2").Reverse().ToArray()).Replace("A", string.Empty))
                                      .Aggregate((a, b) => a + b),
                                     cancellationToken,
                                     sp.Imei),
                            ReadItem(() =>
                                     (from item in deltaGeminiSecurity.ReadImei().ToList()[1]
                                      select new string(item.ToString("X2").Reverse().ToArray()).Replace("A", string.Empty))
                                      .Aggregate((a, b) => a + b),
                                     cancellationToken,
                                     sp.Imei2),
                            ReadItem(info.ReadParsedSwVersion,
                                     cancellationToken,
                                     sp.SoftwareVersion),
                            ReadSoftwareStatus());
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception escaping the read is traced, and the section then shows as empty
                // instead of failing the query.
                Tracer<DeltaIsiProductInformationState>.WriteError(exception);
                return new List<ProductInformationItem>().AsReadOnly();
            }

        }

        /// <summary>
        /// Initializes both the information object and the security object, then reads the codes,
        /// HW id, PSN, software version, three security identifiers and label status.
        /// </summary>
        private ReadOnlyCollection<ProductInformationItem> ReadExtendedInformation(CancellationToken cancellationToken)
        {
            try
            {
                using (var connectivity = this.deltaIsi.GetIsiConnectivity())
                {
                    var info = deltaIsiFactory.CreateDeltaIsiInformation(connectivity.Connection);
                    Security deltaGeminiSecurity = null;
                    using (this.deltaIsiFactory.CreateDeltaGeminiSecurity(connectivity.Connection, out deltaGeminiSecurity))
                    {
                        info.Initialize();
                        deltaGeminiSecurity.Initialize();

                        // The public, Bluetooth and WLAN identifiers are each formed by writing
                        // every byte as two uppercase hex digits and joining them, so bytes 0x00
                        // 0x1A 0x2B give "001A2B"; an empty byte sequence makes Aggregate throw
                        // InvalidOperationException.
                        return Utility.CreateReadOnlyCollection(
                            ReadItem(info.ReadBasicProductCode,
                                     cancellationToken,
                                     sp.BasicProductCode),
                            ReadItem(info.ReadHwId,
                                     cancellationToken,
                                     sp.HwId),
                            ReadItem(info.ReadModuleCode,
                                     cancellationToken,
                                     sp.ModuleCode),
                            ReadItem(info.ReadPsn,
                                     cancellationToken,
                                     sp.PSNNumber),
                            ReadItem(info.ReadSwVersion,
                                     cancellationToken,
                                     sp.SoftwareVersion),
                            ReadItem(() =>
                                    (from item in deltaGeminiSecurity.ReadPublicId() select item.ToString("X2")).Aggregate(
                                        (a, b) => a + b),
                                    cancellationToken,
                                    sp.PublicId),
                            ReadItem(() =>
                                    (from item in deltaGeminiSecurity.ReadBluetoothId() select item.ToString("X2")).Aggregate(
                                        (a, b) => a + b),
                                    cancellationToken,
                                    sp.BluetoothId),
                            ReadItem(() =>
                                    (from item in deltaGeminiSecurity.ReadWlanId() select item.ToString("X2")).Aggregate(
                                        (a, b) => a + b),
                                    cancellationToken,
                                    sp.WlanMacAddress),
                            ReadItem(info.ReadLabelStatus,
                                     cancellationToken,
                                     sp.LabelStatus));
                    }
                }
            }
            catch (Exception exception)
            {
                // Same fallback as the basic section: the exception is traced and an empty
                // collection is returned.
                Tracer<DeltaIsiProductInformationState>.WriteError(exception);
                return new List<ProductInformationItem>().AsReadOnly();
            }
        }

        /// <summary>
        /// Reads seven hardware fields through the Braretix ISI, labelled with fixed English
        /// strings rather than resource names.
        /// </summary>
        private ReadOnlyCollection<ProductInformationItem> ReadHardwareInformation(CancellationToken cancellationToken)
        {
            // When the Braretix ISI is not ready, no connection is opened and the section holds a
            // single item carrying the switch-mode message with an empty value.
            if (!this.braretixIsi.IsReady)
            {
                return Utility.CreateReadOnlyCollection(
                    (new ProductInformationItem(sp.SwitchModeMessage, string.Empty, null))
                );
            }
            try
            {
                using (var connectivity = this.braretixIsi.GetIsiConnectivity())
                {
                    // Built directly here rather than through deltaIsiFactory.
                    IBraretixInformation braretixInfo = BraretixInformation.CreateInstance(connectivity.Connection);
                    try
                    {
                        // Initialize sits inside the try, so the Release in the finally block
                        // still runs if initialization throws.
                        braretixInfo.Initialize();
                        return Utility.CreateReadOnlyCollection(
                            this.ReadItem(braretixInfo.GetBomCode,
                                     cancellationToken,
                                     ("Bom code")),
                            this.ReadItem(braretixInfo.GetTypeDesignator,
                                     cancellationToken,
                                     ("Type designator")),
                            this.ReadItem(braretixInfo.GetEnoswVersion,
                                     cancellationToken,
                                     ("Eno sw version")),
                             this.ReadItem(braretixInfo.GetHwVersion,
                                     cancellationToken,
                                     ("Hw version")),
                             this.ReadItem(braretixInfo.GetBasicProductCode,
                                     cancellationToken,
                                     ("Basic Product Code")),
                             this.ReadItem(braretixInfo.GetHwid,
                                     cancellationToken,
                                     ("HW id")),
                             this.ReadItem(braretixInfo.GetSwVersion,
                                     cancellationToken,
                                     ("Sw version"))
                            );
                    }
                    finally
                    {
                        // Release runs on both success and failure, before the outer using block
                        // disposes the connection.
                        braretixInfo.Release();
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions from opening the connection, or from creating, initializing, reading
                // or releasing the information object, end here, and the section shows as empty.
                Tracer<DeltaIsiProductInformationState>.WriteError(exception);
                return new List<ProductInformationItem>().AsReadOnly();
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Keyed by localized section name; Initialize fills it once and it is only read after
        /// that.
        /// </summary>
        private readonly IDictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>
            sectionDictionary = new Dictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>();

        private readonly IDeltaIsiFactory deltaIsiFactory;
        /// <summary>
        /// Provides readiness, product-connected state, state-change events and connections for the
        /// basic and extended sections.
        /// </summary>
        private readonly IDeltaIsi deltaIsi;
        /// <summary>
        /// Used only by the hardware section, for its readiness check and its connection.
        /// </summary>
        private readonly IBraretixIsi braretixIsi;
        #endregion
    }
}
