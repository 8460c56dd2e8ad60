#region Using directives

using System.Collections.ObjectModel;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.SirrahProductInfo.Properties;
using Nokia.Sirrah.Info;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Resources = Nokia.CareSuite.PlugIns.SirrahProductInfo.Properties.Resources;
using Utility = Nokia.CareSuite.PlugIns.ProductInfoPrimitives.Utility;

#endregion

namespace Nokia.CareSuite.PlugIns.SirrahProductInfo
{
    /// <summary>
    /// Allows to read Nokia Sirrah Interface-module related product information
    /// </summary>
    public class SirrahIsiProductInformationState : ProductInformationStateBase
    {
        /// <summary>
        /// Maps section names to the corresponding read methods
        /// </summary>
        private readonly IDictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>> sectionDictionary = new Dictionary<string, Func<CancellationToken, ReadOnlyCollection<ProductInformationItem>>>();
        private readonly ISirrahIsi sirrahIsi;
        private readonly ISirrahIsiFactory sirrahIsiFactory;

        /// <summary>
        /// Constructs a new Sirrah ISI product information state from ISI interface object to target ISI-module object.
        /// </summary>
        /// <param name="sirrahIsi">The ISI object to use for fetching product information data</param>
        /// <param name="displayPolicy">The display policy</param>
        /// <param name="productSoftwareStatus">The SW status object to use for device SW status queries</param>
        [CLSCompliant(false)]
        public SirrahIsiProductInformationState(ISirrahIsi sirrahIsi, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus)
            : this(sirrahIsi, displayPolicy, productSoftwareStatus, new SirrahIsiFactory())
        {
        }

        // internal, because used in tests
        internal SirrahIsiProductInformationState(ISirrahIsi sirrahIsi, IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus, ISirrahIsiFactory sirrahIsiFactory)
            : base(displayPolicy, productSoftwareStatus)
        {
            this.sirrahIsi = sirrahIsi;
            this.sirrahIsiFactory = sirrahIsiFactory;
            this.sirrahIsi.StateChanged += HandleSirrahIsiStateChanged;

            Initialize();
        }

        protected override bool QueryProductInformationAvailableCore()
        {
            return sirrahIsi.IsReady && sirrahIsi.IsProductConnected;
        }

        protected override ReadOnlyCollection<string> QuerySectionsNamesCore()
        {
            return Array.AsReadOnly(sectionDictionary.Keys.ToArray());
        }

        /// <summary>
        /// Reads in product information from a specific section
        /// </summary>
        /// <param name="sectionName">The name of the section</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> object</param>
        /// <returns>An enumerable object encapsulating the product information of the section</returns>
        protected override ReadOnlyCollection<ProductInformationItem> QueryProductInformationCore(string sectionName, CancellationToken cancellationToken)
        {
            return sectionDictionary[sectionName].Invoke(cancellationToken);
        }

        #region private methods

        /// <summary>
        /// Adds the installed plugin related section names and read methods to the dictionary
        /// </summary>
        private void Initialize()
        {
            sectionDictionary.Add(Resources.BasicInfoSectionName, ReadBasicInformation);
            sectionDictionary.Add(Resources.ExtendedInfoSectionName, ReadExtendedInformation);
        }

        /// <summary>
        /// Event handler to handle Sirrah ISI state changes.
        /// Informs about a change in <see cref="IProductInformationState.IsDataAvailable"/>.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void HandleSirrahIsiStateChanged(object sender, SirrahIsiStateChangedEventArgs e)
        {
            OnProductInformationStateChanged(
                new ProductInformationStateEventArgs(e.OldState.IsReady, e.NewState.IsReady));
        }

        /// <summary>
        /// Reads the basic information from Sirrah.
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> object</param>
        /// <returns>Information items encapsulated in an object of <see cref="ReadOnlyCollection{T}" /></returns>
        private ReadOnlyCollection<ProductInformationItem> ReadBasicInformation(CancellationToken cancellationToken)
        {
            var sirrahInfo = sirrahIsiFactory.CreateSirrahIsiInformation(sirrahIsi.GetIsiConnectivity());
            sirrahInfo.Initialize();

            return Utility.CreateReadOnlyCollection
                (
                    ReadItem(sirrahInfo.ReadTypeDesignator, cancellationToken, Resources.TypeDesignator),
                    ReadItem(sirrahInfo.ReadProductCode, cancellationToken, Resources.ProductCode),
                    ReadItem(sirrahInfo.ReadImei, cancellationToken, Resources.Imei),
                    ReadItem(sirrahInfo.ReadImei2, cancellationToken, Resources.Imei2),
                    ReadItem(sirrahInfo.ReadSwVersion, cancellationToken, Resources.SoftwareVersion),
                    ReadSoftwareStatus()
                );
        }

        /// <summary>
        /// Reads the extended information from Sirrah.
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> object</param>
        /// <returns>Information items encapsulated in an object of <see cref="ReadOnlyCollection{ProductInformationItem}" /></returns>
        private ReadOnlyCollection<ProductInformationItem> ReadExtendedInformation(CancellationToken cancellationToken)
        {
            var sirrahInfo = sirrahIsiFactory.CreateSirrahIsiInformation(sirrahIsi.GetIsiConnectivity());
            sirrahInfo.Initialize();

            return Utility.CreateReadOnlyCollection
                (
                    ReadItem(sirrahInfo.ReadBasicProductCode, cancellationToken, Resources.BasicProductCode),
                    ReadItem(sirrahInfo.ReadHwId, cancellationToken, Resources.HwId),
                    ReadItem(sirrahInfo.ReadModuleCode, cancellationToken, Resources.ModuleCode),
                    ReadItem(sirrahInfo.ReadPsn, cancellationToken, Resources.PSNNumber),
                    ReadItem(sirrahInfo.ReadRpc0, cancellationToken, Resources.Rpc0)
                );
        }
        #endregion
    }
}
