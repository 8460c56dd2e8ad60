/*
 * Exposes a connected product's details as two named sections, basic and extended, each read on
 * demand through the ISI layer. The constructor subscribes to ISI state changes and registers one
 * reader delegate per section. The base class asks for section names and calls
 * QueryProductInformationCore, which looks up the matching delegate and runs it with the caller's
 * cancellation token. Each reader builds and initializes a fresh product information object from
 * the current connectivity, then gathers labelled items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.GammaProductInfo
{
    /// <summary>
    /// Provides manager level functionality for recieving information about product.
    /// </summary>
    public class GammaIsiProductInformationState : ProductInformationStateBase
    {
        private readonly IGammaIsi gammaIsi;
        private readonly IGammaIsiFactory gammaIsiFactory;
        /// <summary>
        /// Keyed by section display name from resources; the values are the readers run for each
        /// query.
        /// </summary>
        private readonly IDictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>> sectionDictionary = new Dictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>();

        [CLSCompliant(false)]
        public GammaIsiProductInformationState(IGammaIsi gamma, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus)
            : this(gamma, displayPolicy, productSoftwareStatus, new GammaIsiFactory())
        {
        }

        /// <summary>
        /// Lets a different IGammaIsiFactory be supplied; the public constructor passes a new
        /// GammaIsiFactory.
        /// </summary>
        internal GammaIsiProductInformationState(IGammaIsi gamma, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus, IGammaIsiFactory gammaIsiFactory)
            : base(displayPolicy, productSoftwareStatus)
        {
            gammaIsi = gamma;
            this.gammaIsiFactory = gammaIsiFactory;

            gammaIsi.StateChanged += HandleGammaIsiStateChanged;

            Initialize();
        }

        protected override bool QueryProductInformationAvailableCore()
        {
            // Both conditions must hold, so a ready ISI layer with no connected product reports
            // information as unavailable.
            return gammaIsi.IsReady && gammaIsi.IsProductConnected;
        }

        protected override ReadOnlyCollection<string> QuerySectionsNamesCore()
        {
            // Copies the keys into an array, so callers get a snapshot that later dictionary
            // changes cannot alter.
            return Array.AsReadOnly(sectionDictionary.Keys.ToArray());
        }

        protected override ReadOnlyCollection<ProductInformationItem> QueryProductInformationCore(string sectionName, CancellationToken cancellationToken)
        {
            // An unknown section name makes the dictionary indexer throw KeyNotFoundException
            // rather than return an empty collection.
            return sectionDictionary[sectionName](cancellationToken);
        }

        private void Initialize()
        {
            // Dictionary.Add throws ArgumentException if the two resource names are equal, so the
            // section names must differ.
            sectionDictionary.Add(Properties.Resources.BasicInfoSectionName, ReadBasicInformation);
            sectionDictionary.Add(Properties.Resources.ExtendedInfoSectionName, ReadExtendedInformation);
        }
             
        private void HandleGammaIsiStateChanged(object sender, GammaIsiStateChangedEventArgs e)
        {
            // Only the IsReady flags are forwarded; product connection, which
            // QueryProductInformationAvailableCore also checks, is not part of the event
            // arguments.
            OnProductInformationStateChanged(new ProductInformationStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }

        private ReadOnlyCollection<ProductInformationItem> ReadBasicInformation(CancellationToken cancellationToken)
        {
            // Connectivity is fetched at call time, so each read works against the current
            // connection rather than one captured at construction.
            Nokia.Gamma.ProductInformation.ProductInformation information = gammaIsiFactory.CreateGammaIsiInformation(gammaIsi.GetIsiConnectivity());
            // Initialize runs before any of the Read methods is handed to ReadItem.
            information.Initialize();

            // The returned collection keeps this order, from type designator to software status;
            // only the software status item is read without the cancellation token.
            return Utility.CreateReadOnlyCollection(new[]
                {
                    ReadItem<string>(information.ReadTypeDesignator, cancellationToken, Properties.Resources.TypeDesignator),
                    ReadItem<string>(information.ReadProductCode, cancellationToken, Properties.Resources.ProductCode),
                    ReadItem<string>(information.ReadImei, cancellationToken, Properties.Resources.Imei),
                    ReadItem<string>(information.ReadImei2, cancellationToken, Properties.Resources.Imei2),
                    ReadItem<string>(information.ReadParsedSwVersion, cancellationToken, Properties.Resources.SoftwareVersion),
                    ReadSoftwareStatus(),
                });
        }

        /// <summary>
        /// Follows the same create, initialize and read steps as ReadBasicInformation, with its own
        /// product information instance and no software status item.
        /// </summary>
        private ReadOnlyCollection<ProductInformationItem> ReadExtendedInformation(CancellationToken cancellationToken)
        {
            Nokia.Gamma.ProductInformation.ProductInformation information = gammaIsiFactory.CreateGammaIsiInformation(gammaIsi.GetIsiConnectivity());
            information.Initialize();

            return Utility.CreateReadOnlyCollection(new[]
                       {
                           ReadItem<string>(information.ReadPsn, cancellationToken, Properties.Resources.PSNNumber),
                           ReadItem<string>(information.ReadProductName, cancellationToken, Properties.Resources.ModelName),
                           ReadItem<string>(information.ReadHwId, cancellationToken, Properties.Resources.HwId),
                           ReadItem<string>(information.ReadSerialNumber, cancellationToken, Properties.Resources.SerialNumber),
                           ReadItem<string>(information.ReadSwVersion, cancellationToken, Properties.Resources.RawSoftwareVersion)
                       });
        }
    }
}
