/*
 * Registers a Product Code Change plug-in view for Gamma devices whose flashing checks hardware
 * ids. The constructor passes all twelve dependencies unchanged to GammaProductCodeChangeView and
 * then sets the flashing policy; the class adds no other behaviour. The partition-based and plain
 * views in the same namespace carry the same Feature and FeatureImplementation attributes and the
 * same constructor, and differ only in the two policy flags.
 */
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.Properties;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange
{
    [PlugIn]
    [Feature("Product Code Change", typeof(Resources), "Feature_DisplayName", "UsbProductCodeChange")]
    [FeatureImplementation("Gamma")]
    public class GammaHwidBasedProductCodeChangeView : GammaProductCodeChangeView
    {
        [System.CLSCompliant(false)]
        public GammaHwidBasedProductCodeChangeView(IGammaIsi gammaIsi, ISelectedConnection selectedConnection, IActionReporting reportSender, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload, IDataPackagesPolicy dataPackagesPolicy, IDataPackageAccess dataPackageAccess, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, IFormHost formHost)
            : base(gammaIsi, selectedConnection, reportSender, preferences, applicationNetworkMode, fiReReporting, dataPackageDownload, dataPackagesPolicy, dataPackageAccess, softwareUpdatePolicy, refurbishLoggerWrapper, formHost)
        {
            // Hardware ids are checked and partition names are not used. The assignment runs after
            // the base constructor, so code in that constructor does not see this policy.
            GammaFlashingPolicy = new GammaFlashingPolicy(checkHardwareIds: true, usePartitionNames: false);
        }
    }
}
