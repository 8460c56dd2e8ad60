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
    public class GammaPartitionBasedRecoveryView : GammaRecoveryView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GammaPartitionBasedRecoveryView"/> class.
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
        public GammaPartitionBasedRecoveryView(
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
            // This variant matches software by partition names and skips the hardware ID check.
            // The three recovery views differ only in this policy, so the pair of flags is what
            // tells them apart. The base constructor runs before this line, so anything the base
            // class does during construction cannot see this policy. Setting both flags to true is
            // a combination none of the three views uses.
            this.GammaFlashingPolicy = new GammaFlashingPolicy(checkHardwareIds: false, usePartitionNames: true);
        }
    }
}
