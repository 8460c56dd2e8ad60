using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.ProductSelection;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.DeltaProductModeConstraintExtension
{
    /// <summary>
    /// Implements feature support criteria based on product mode constraints.
    /// </summary>
    [Export(typeof(IFeatureSupportConstraint))]
    public sealed class DeltaProductModeFeatureSupportConstraint : IFeatureSupportConstraint
    {
        private readonly ISelectedConnection selectedConnection;
        private readonly ISelectedProduct selectedProduct;
        /// <summary>
        /// These entries have no delimiters and match anywhere in the device path.
        /// </summary>
        private readonly string[] vidAndPidForNormalMode = {
                                "VID_0421&PID_0704", "VID_0421&PID_0705", "VID_0421&PID_0706",
                                "VID_0421&PID_0707", "VID_0421&PID_0708", "VID_0421&PID_0709"
                            };
        /// <summary>
        /// Test and flash entries include the surrounding "USB#" and "#" delimiters, so they only
        /// match a complete identifier segment.
        /// </summary>
        private readonly string[] vidAndPidForTestMode = { "USB#VID_0421&PID_0710#" };
        private readonly string[] vidAndPidForFlashMode = { "USB#VID_05C6&PID_9008#" };


        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductModeFeatureSupportConstraint"/> class.
        /// </summary>
        /// <param name="selectedConnection">The current selected device</param>
        /// <param name="selectedProduct">The selected product.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="selectedConnection"/> is null or
        /// <paramref name="selectedProduct"/> is null.
        /// </exception>
        [ImportingConstructor]
        public DeltaProductModeFeatureSupportConstraint(
            ISelectedConnection selectedConnection,
            ISelectedProduct selectedProduct)
        {
            if (selectedConnection == null)
                throw new ArgumentNullException("selectedConnection");
            if (selectedProduct == null)
                throw new ArgumentNullException("selectedProduct");

            this.selectedConnection = selectedConnection;
            this.selectedProduct = selectedProduct;
        }

        /// <summary>
        /// Determines whether <paramref name="implementation"/> should be supported
        /// based on product mode constraints and the currently selected connection.
        /// </summary>
        /// <param name="implementation">The feature implementation to test.</param>
        /// <param name="configuration">The configuration to use.</param>
        /// <returns>
        /// True if <paramref name="implementation"/> passes the constraints, false otherwise
        /// </returns>
        public bool IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration)
        {
            if (implementation == null)
                throw new ArgumentNullException("implementation");
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            // A forced product type bypasses mode checks entirely, so every feature is offered.
            if (selectedProduct.IsProductTypeForced)
            {
                return true;
            }

            // Non-Merak or absent connections give null here, so only a feature without a
            // specified constraint is offered.
            var connection = selectedConnection.Connection as MerakConnectionInternal;
            var productModeConstraint = configuration.Read<DeltaProductModeConstraint>(implementation.FeatureName);

            // With no usable connection the device mode cannot be detected, so any Allow or Deny
            // list hides the feature.
            return connection == null 
                    ? !productModeConstraint.IsSpecified 
                    : productModeConstraint.IsProductModeSupported(GetProductMode(connection));
        }

        /// <summary>
        /// Checks run in order Normal, Test, Flash; the first substring match in the device path
        /// wins.
        /// </summary>
        private string GetProductMode(MerakConnectionInternal merakConnection)
        {
            if (vidAndPidForNormalMode.Any(s => merakConnection.DevicePath.IndexOf(s
                , StringComparison.OrdinalIgnoreCase) >= 0))
                return "Normal";

            if (vidAndPidForTestMode.Any(s => merakConnection.DevicePath.IndexOf(s
                , StringComparison.OrdinalIgnoreCase) >= 0))
                return "Test";            
            
            if (vidAndPidForFlashMode.Any(s => merakConnection.DevicePath.IndexOf(s
                , StringComparison.OrdinalIgnoreCase) >= 0))
                return "Flash";

            // "Undefined" matches no configured mode unless the XML lists it, so it is excluded by
            // Allow lists and passes Deny lists.
            return "Undefined";
        }

    }
}
