/*
 * Registers the plain Gamma Product Code Change plug-in view, which forwards its dependencies to
 * GammaProductCodeChangeView and then sets a flashing policy with both options off. Its attributes
 * and constructor match the hardware-id and partition-based views, so the three variants are told
 * apart only by the policy they set. Selecting one over another therefore changes flashing
 * behaviour, not the displayed feature name.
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
    public class GammaPlainProductCodeChangeView : GammaProductCodeChangeView
    {
        [System.CLSCompliant(false)]
        public GammaPlainProductCodeChangeView(IGammaIsi gammaIsi, ISelectedConnection selectedConnection, IActionReporting reportSender, IPreferences preferences, IApplicationNetworkMode applicationNetworkMode, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload, IDataPackagesPolicy dataPackagesPolicy, IDataPackageAccess dataPackageAccess, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, IFormHost formHost)
            : base(gammaIsi, selectedConnection, reportSender, preferences, applicationNetworkMode, fiReReporting, dataPackageDownload, dataPackagesPolicy, dataPackageAccess, softwareUpdatePolicy, refurbishLoggerWrapper, formHost)
        {
            // Neither hardware ids nor partition names are used, so flashing follows the base
            // class defaults for both options.
            GammaFlashingPolicy = new GammaFlashingPolicy(checkHardwareIds: false, usePartitionNames: false);
        }
    }
}
