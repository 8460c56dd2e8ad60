/*
 * Decides, as an exported feature support constraint, whether a feature implementation can be
 * offered for the currently connected device. A forced product type skips the check. Otherwise the
 * constraint is read from the configuration by feature name. When the connection is not a
 * Wp8ConnectionInternal, only features with no specified constraint pass. When it is one, the
 * device's product mode comes from the product IDs of its underlying connections and is tested
 * against the constraint.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductModeConstraintExtension
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.PlugIns.FeatureHost;
    using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
    using Nokia.CareSuite.PlugIns.ProductSelection;
    using Nokia.WindowsPhone8.Definitions.OperatingMode;

    [Export(typeof(IFeatureSupportConstraint))]
    public sealed class PelravikProductModeFeatureSupportConstraint : IFeatureSupportConstraint
    {
        private readonly ISelectedConnection selectedConnection;
        private readonly ISelectedProduct selectedProduct;

        [ImportingConstructor]
        public PelravikProductModeFeatureSupportConstraint(ISelectedConnection selectedConnection, ISelectedProduct selectedProduct)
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

            if (this.selectedProduct.IsProductTypeForced)
            {
                return true;
            }

            Wp8ConnectionInternal pelravikConnection = this.selectedConnection.Connection as Wp8ConnectionInternal;
            // The constraint is read before the connection test because both later branches need
            // it.
            PelravikProductModeConstraint constraint = configuration.Read<PelravikProductModeConstraint>(implementation.FeatureName);

            if (pelravikConnection == null)
            {
                // Covers a missing connection as well, since the as cast gives null. For example,
                // a feature with an Allow or Deny list is rejected for any such connection.
                return !constraint.IsSpecified;
            }

            return constraint.IsProductModeSupported(this.GetProductMode(pelravikConnection));
        }

        private string GetProductMode(Wp8ConnectionInternal pelravikConnection)
        {
            // Maps the product ID of each underlying connection to an operating mode, so one
            // device can report several modes.
            List<WindowsPhone8ProductOperatingMode> operatingModes = pelravikConnection.FuseConnectionInternalList
                .Select((connectionInternal) => WindowsPhone8ProductOperatingModeConverter.MapProductIdentificationPidToMode(connectionInternal.ProductId))
                .ToList();

            // Modes are tried in priority order Normal, Test, then UEFI. If both Test and Normal
            // are present, the result is Normal.
            if (operatingModes.Contains(WindowsPhone8ProductOperatingMode.Normal))
            {
                return "Normal";
            }

            if (operatingModes.Contains(WindowsPhone8ProductOperatingMode.Test))
            {
                return "Test";
            }

            if (operatingModes.Contains(WindowsPhone8ProductOperatingMode.UEFI))
            {
                return "Uefi";
            }

            // Returned when the list is empty or holds none of the three modes. An Allow list
            // without "Undefined" then rejects the feature.
            return "Undefined";
        }
    }
}
