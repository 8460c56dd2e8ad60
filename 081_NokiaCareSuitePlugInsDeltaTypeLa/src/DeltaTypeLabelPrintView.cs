using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    /// <summary>
    /// Type label printing UI of Delta products.
    /// </summary>
    [PlugIn]
    [Feature("Type Label Printing", typeof(Resources), "TypeLabelPrinting_DisplayName", "TypeLabelPrintingIcon")]
    [FeatureImplementation("Delta")]
    public sealed class DeltaTypeLabelPrintView : TypeLabelPrintArea, IDeltaTypeLabelPrintView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaTypeLabelPrintView"/> class.
        /// </summary>
        /// <param name="deltaIsi">The ISI adapter of the connected Delta product.</param>
        /// <param name="dataPackage">The selected data package.</param>
        /// <param name="actionReporting">Object used to report the plug-in's actions.</param>
        /// <param name="preferences">Provides access to the preferences.</param>
        /// <param name="formHost">Object used to show the dialog boxes.</param>
        [CLSCompliant(false)]
        public DeltaTypeLabelPrintView(IDeltaIsi deltaIsi, IDataPackage dataPackage, IActionReporting actionReporting, IPreferences preferences, IFormHost formHost)
            : base(Resources.TypeLabelPrinting_OverviewText, formHost)
        {
            this.PlugInName = Resources.TypeLabelPrinting_DisplayName;
            IDeltaTypeLabelPrintModel model = new DeltaTypeLabelPrintModel(deltaIsi, dataPackage, new DeltaTypeLabelPrintPreferences(preferences));
            this.Presenter = new DeltaTypeLabelPrintPresenter(this, model, actionReporting);
        }
    }
}
