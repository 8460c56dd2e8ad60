using System;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.Gamma.Flash;
using Nokia.CareSuite.PlugIns.GammaRecovery.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.RD.PlugIn.Attributes;
using FeatureAttribute = Nokia.CareSuite.PlugIns.FeatureAttribute;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.FormHost;

namespace Nokia.CareSuite.PlugIns.GammaRecovery
{
    /// <summary>
    /// Recovery view for Gamma.
    /// </summary>
    [PlugIn]
    [FeatureImplementation("Gamma")]
    [Feature("Recovery", typeof(Resources), "Feature_DisplayName", "UsbRecovery")]
    public class GammaHwidBasedRecoveryView : GammaRecoveryView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GammaHwidBasedRecoveryView"/> class.
        /// </summary>
        /// <param name="selectedConnection">Connection view operates on.</param>        
        /// <param name="reportSender">Action reporting.</param>
        /// <param name="selectedProduct">Product selection.</param>
        /// <param name="preferences">Preferences for data packages.</param>
        /// <param name="applicationNetworkMode">Application online mode.</param>
        /// <param name="dataPackagesPolicy">Data packages policy.</param>
        /// <param name="dataPackageDownload">Data package download.</param>
        /// <param name="fiReReporting">FiRe reporting.</param>
        /// <param name="dataPackageAccess">Data Package Access.</param>
        [CLSCompliant(false)]
        public GammaHwidBasedRecoveryView(
            ISelectedConnection selectedConnection,
            IActionReporting reportSender,
            ISelectedProduct selectedProduct,
            IPreferences preferences,
            IApplicationNetworkMode applicationNetworkMode,
            IDataPackageDownload dataPackageDownload,
            IFiReReporting fiReReporting,
            IDataPackagesPolicy dataPackagesPolicy,
            IDataPackageAccess dataPackageAccess,
            IFormHost formHost)
            : base(selectedConnection, reportSender, selectedProduct, preferences, applicationNetworkMode, dataPackageDownload, fiReReporting, dataPackagesPolicy, dataPackageAccess, formHost)
        {
            // This variant verifies the software against hardware IDs and does not name
            // partitions. It is the opposite pair of flags from the partition-based view. The
            // policy is assigned after the base constructor returns, so the base class cannot use
            // it while it is being constructed. Together with
            // RecoveryActionRequest.CheckHardwareId, this is the path where the user may be asked
            // to check the product type and hardware ID.
            this.GammaFlashingPolicy = new GammaFlashingPolicy(checkHardwareIds: true, usePartitionNames: false);
        }
    }
}
