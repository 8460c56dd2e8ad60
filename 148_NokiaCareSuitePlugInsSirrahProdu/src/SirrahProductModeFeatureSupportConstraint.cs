namespace Nokia.CareSuite.PlugIns.SirrahProductModeConstraintExtension
{
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.Maukka.Definitions.OperatingMode;

    /// <summary>
    /// An implementation of IFeatureSupportConstraint that retrieves the product mode from the connection and
    /// checks if current product mode is supported based on constraints in support configuration.
    /// </summary>
    [Export(typeof(IFeatureSupportConstraint))]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "This is an extension, inline documentation not required.")]
    public sealed class SirrahProductModeFeatureSupportConstraint : IFeatureSupportConstraint
    {
        /// <summary>
        /// The selected connection.
        /// </summary>
        private readonly ISelectedConnection selectedConnection;

        /// <summary>
        /// The selected product.
        /// </summary>
        private readonly ISelectedProduct selectedProduct;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahProductModeFeatureSupportConstraint" /> class.
        /// </summary>
        /// <param name="selectedConnection">The selected connection.</param>
        /// <param name="selectedProduct">The selected product.</param>
        [ImportingConstructor]
        public SirrahProductModeFeatureSupportConstraint(
            ISelectedConnection selectedConnection, ISelectedProduct selectedProduct)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            if (selectedProduct == null)
            {
                throw new ArgumentNullException("selectedProduct");
            }

            this.selectedConnection = selectedConnection;
            this.selectedProduct = selectedProduct;
        }

        /// <summary>
        /// Determines whether the feature is supported based on given configuration.
        /// If the product type is forced, the constraint will be always satisfied.
        /// </summary>
        /// <param name="implementation">The feature implementation.</param>
        /// <param name="configuration">The configuration.</param>
        /// <returns>
        ///   <c>true</c> if the feature is supported; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration)
        {
            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }

            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            // A forced product type passes before the connection or configuration is consulted, so
            // no constraint can block it.
            if (this.selectedProduct.IsProductTypeForced)
            {
                return true;
            }

            // Any connection that is not a MaukkaConnectionInternal, or no connection at all,
            // takes the branch without a product mode.
            var maukkaConnection = this.selectedConnection.Connection as MaukkaConnectionInternal;
            var constraint = configuration.Read<SirrahProductModeConstraint>(implementation.FeatureName);

            // Without a usable connection the feature is supported only when no constraint is
            // specified. Otherwise the mode read from the connection is checked, so "Undefined"
            // passes a Deny list that omits it and fails any Allow list that omits it.
            return maukkaConnection == null ? !constraint.IsSpecified :
                constraint.IsProductModeSupported(this.GetProductMode(maukkaConnection));
        }

        /// <summary>
        /// Get the current product mode from the connection.
        /// </summary>
        /// <param name="maukkaConnection">The connection to query product mode from.</param>
        /// <returns>Current product mode, or "Undefined".</returns>
        private string GetProductMode(MaukkaConnectionInternal maukkaConnection)
        {
            // Each sub-connection's product ID is mapped to an operating mode, so a device can
            // report several modes at once.
            var accessories =
                maukkaConnection.FuseConnectionInternalList.Select(
                    connectionInternal =>
                    MaukkaProductOperatingModeConverter.MapProductIdentificationPidToMode(connectionInternal.ProductId))
                    .ToList();

            // Precedence is Normal, then Local, then Flash. A device showing both Flash and Normal
            // reports "Normal".
            if (accessories.Contains(MaukkaProductOperatingMode.Normal))
            {
                return "Normal";
            }

            if (accessories.Contains(MaukkaProductOperatingMode.Local))
            {
                return "Local";
            }

            if (accessories.Contains(MaukkaProductOperatingMode.Flash))
            {
                return "Flash";
            }

            // "Undefined" is returned when the list is empty or no entry matches one of the three
            // modes.
            return "Undefined";
        }
    }
}
