using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Properties;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Type label printing UI of Gamma products.
    /// </summary>
    [PlugIn]
    [Feature("Type Label Printing", typeof(Resources), "TypeLabelPrinting_DisplayName", "TypeLabelPrintingIcon")]
    [FeatureImplementation("Gamma")]
    public sealed class GammaTypeLabelPrintView : TypeLabelPrintArea, IGammaTypeLabelPrintView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GammaTypeLabelPrintView"/> class.
        /// </summary>
        /// <param name="gammaIsi">The ISI adapter of the connected Gamma product.</param>
        /// <param name="dataPackage">The selected data package.</param>
        /// <param name="actionReporting">Object used to report the plug-in's actions.</param>
        /// <param name="preferences">Provides access to the preferences.</param>
        /// <param name="formHost">Object used to show the dialog boxes.</param>
        [CLSCompliant(false)]
        public GammaTypeLabelPrintView(IGammaIsi gammaIsi, IDataPackage dataPackage, IActionReporting actionReporting, IPreferences preferences, IFormHost formHost)
            : base(Resources.TypeLabelPrinting_OverviewText, formHost)
        {
            this.PlugInName = Resources.TypeLabelPrinting_DisplayName;
            IGammaTypeLabelPrintModel model = new GammaTypeLabelPrintModel(gammaIsi, dataPackage, new GammaTypeLabelPrintPreferences(preferences));
            this.Presenter = new GammaTypeLabelPrintPresenter(this, model, actionReporting);
        }
    }
}
