using System;
using FuseLib;

namespace Nokia.Fuse
{
    /// <summary>
    /// ProductServices tells whether a product is present on a Fuse connection and who it is.
    /// It wraps the Fuse detection interfaces.
    /// </summary>
    public class ProductServices : IProductServices
    {
        private readonly IInvocationContext context;
        private readonly Detection detection;

        /// <summary>
        /// Initializes a new instance of the ProductServices class.
        /// </summary>
        /// <param name="fuseService">The object which loads the Fuse interfaces.</param>
        public ProductServices(IFuseService fuseService)
            : this(fuseService, new MTAInvocationContext())
        {
        }

        internal ProductServices(IFuseService fuseService, IInvocationContext invocationContext)
        {
            this.context = invocationContext;
            IFuseLoader fuseLoader = fuseService.Translate<IFuseLoader>();
            this.detection = this.context.Invoke(() => fuseLoader.CreateDetection());
            this.context.Invoke(
                () =>
                {
                    this.detection.ProductPresence.OnProductPresenceChanged += this.HandleProductPresenceChanged;
                    this.detection.ProductIdentification.OnProductIdentified += this.HandleProductIdentified;
                });
        }

        /// <summary>
        /// Occurs when a product appears on or leaves a registered connection.
        /// </summary>
        public event EventHandler<ProductPresenceEventArgs> ProductPresenceChanged;

        /// <summary>
        /// Occurs when a product on a registered connection is identified.
        /// </summary>
        public event EventHandler<ProductIdentityEventArgs> ProductIdentified;

        /// <summary>
        /// Reads whether a product is present on a connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection.</param>
        /// <returns>The presence state of the product.</returns>
        public ProductPresenceState ReadProductPresence(ConnectionIdentifier connectionIdentifier)
        {
            return this.context.Invoke(
                () => ToPresenceState(this.detection.ProductPresence.ReadProductPresence(connectionIdentifier.Translate<DtlConnectionIdentifier>())));
        }

        /// <summary>
        /// Reads the identity of the product on a connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection.</param>
        /// <param name="parts">The parts of the identity to read.</param>
        /// <returns>The identity of the product.</returns>
        public ProductIdentity ReadProductIdentity(ConnectionIdentifier connectionIdentifier, ProductIdentityPart parts)
        {
            return this.context.Invoke(
                () => ToProductIdentity(this.detection.ProductIdentification.ReadProductIdentity(connectionIdentifier.Translate<DtlConnectionIdentifier>(), ToIdentificationValues(parts))));
        }

        /// <summary>
        /// Registers to the presence events of a connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection.</param>
        public void RegisterToPresenceEvents(ConnectionIdentifier connectionIdentifier)
        {
            this.context.Invoke(() => this.detection.ProductPresence.RegisterToProductPresenceEvents(connectionIdentifier.Translate<DtlConnectionIdentifier>()));
        }

        /// <summary>
        /// Unregisters from the presence events of a connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection.</param>
        public void UnregisterPresenceEvents(ConnectionIdentifier connectionIdentifier)
        {
            this.context.Invoke(() => this.detection.ProductPresence.UnregisterProductPresenceEvents(connectionIdentifier.Translate<DtlConnectionIdentifier>()));
        }

        /// <summary>
        /// Registers to the identification events of a connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection.</param>
        /// <param name="parts">The parts of the identity to report.</param>
        public void RegisterToIdentificationEvents(ConnectionIdentifier connectionIdentifier, ProductIdentityPart parts)
        {
            this.context.Invoke(() => this.detection.ProductIdentification.RegisterToProductIdentificationEvents(connectionIdentifier.Translate<DtlConnectionIdentifier>(), ToIdentificationValues(parts)));
        }

        /// <summary>
        /// Unregisters from the identification events of a connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection.</param>
        public void UnregisterIdentificationEvents(ConnectionIdentifier connectionIdentifier)
        {
            this.context.Invoke(() => this.detection.ProductIdentification.UnregisterProductIdentificationEvents(connectionIdentifier.Translate<DtlConnectionIdentifier>()));
        }

        private static ProductPresenceState ToPresenceState(EnumDtlProductPresenceState state)
        {
            return state == EnumDtlProductPresenceState.DtlPrsPresent ? ProductPresenceState.Present : ProductPresenceState.NotPresent;
        }

        private static uint ToIdentificationValues(ProductIdentityPart parts)
        {
            uint values = 0;
            if ((parts & ProductIdentityPart.ProductType) != 0)
            {
                values |= (uint)EnumProductIdentification.PiProductSeries;
            }

            if ((parts & ProductIdentityPart.ProductCode) != 0)
            {
                values |= (uint)EnumProductIdentification.ProductFcode;
            }

            if ((parts & ProductIdentityPart.ProductName) != 0)
            {
                values |= (uint)EnumProductIdentification.PiSalesCode;
            }

            if ((parts & ProductIdentityPart.ProdId) != 0)
            {
                values |= (uint)EnumProductIdentification.PiProductCode;
            }

            return values;
        }

        private static ProductIdentity ToProductIdentity(FuseLib.ProductIdentity identity)
        {
            return new ProductIdentity(
                ReadValue(identity, EnumProductIdentification.PiProductSeries),
                ReadValue(identity, EnumProductIdentification.ProductFcode),
                ReadValue(identity, EnumProductIdentification.PiSalesCode),
                ReadValue(identity, EnumProductIdentification.PiProductCode));
        }

        private static string ReadValue(FuseLib.ProductIdentity identity, EnumProductIdentification value)
        {
            return (identity.AvailableIdentificationValues & (uint)value) != 0 ? identity.GetIdentityValue(value) : string.Empty;
        }

        private void HandleProductPresenceChanged(DtlConnectionIdentifier dtlConnectionIdentifier, EnumDtlProductPresenceState state)
        {
            var handler = this.ProductPresenceChanged;
            if (handler != null)
            {
                handler(this, new ProductPresenceEventArgs(new ConnectionIdentifier(dtlConnectionIdentifier), ToPresenceState(state)));
            }
        }

        private void HandleProductIdentified(DtlConnectionIdentifier dtlConnectionIdentifier, FuseLib.ProductIdentity identity)
        {
            var handler = this.ProductIdentified;
            if (handler != null)
            {
                handler(this, new ProductIdentityEventArgs(new ConnectionIdentifier(dtlConnectionIdentifier), ToProductIdentity(identity)));
            }
        }
    }
}
