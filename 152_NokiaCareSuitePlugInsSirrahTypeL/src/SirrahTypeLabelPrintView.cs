using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    /// <summary>
    /// Type label printing UI of Sirrah products.
    /// </summary>
    [PlugIn]
    [Feature("Type Label Printing", typeof(Resources), "TypeLabelPrinting_DisplayName", "TypeLabelPrintingIcon")]
    [FeatureImplementation("Sirrah")]
    public sealed class SirrahTypeLabelPrintView : TypeLabelPrintArea, ISirrahTypeLabelPrintView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahTypeLabelPrintView"/> class.
        /// </summary>
        /// <param name="sirrahIsi">The ISI adapter of the connected Sirrah product.</param>
        /// <param name="dataPackage">The selected data package.</param>
        /// <param name="actionReporting">Object used to report the plug-in's actions.</param>
        /// <param name="preferences">Provides access to the preferences.</param>
        /// <param name="formHost">Object used to show the dialog boxes.</param>
        [CLSCompliant(false)]
        public SirrahTypeLabelPrintView(ISirrahIsi sirrahIsi, IDataPackage dataPackage, IActionReporting actionReporting, IPreferences preferences, IFormHost formHost)
            : base(Resources.TypeLabelPrinting_OverviewText, formHost)
        {
            this.PlugInName = Resources.TypeLabelPrinting_DisplayName;
            ISirrahTypeLabelPrintModel model = new SirrahTypeLabelPrintModel(sirrahIsi, dataPackage, new SirrahTypeLabelPrintPreferences(preferences));
            this.Presenter = new SirrahTypeLabelPrintPresenter(this, model, actionReporting);
        }
    }
}
