using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint
{
    /// <summary>
    /// Type label printing UI of Wezen products, on the type label view of the product families.
    /// The printing preferences are the manual type label print plug-in's.
    /// </summary>
    [PlugIn]
    [Feature("Type Label Printing", typeof(Resources), "TypeLabelPrinting_DisplayName", "TypeLabelPrintingIcon")]
    [FeatureImplementation("Wezen")]
    public sealed class WezenTypeLabelPrintView : TypeLabelPrintArea
    {
        [CLSCompliant(false)]
        public WezenTypeLabelPrintView(IWezen wezen, IDataPackage dataPackage, IActionReporting actionReporting, IPreferences preferences, IFormHost formHost)
            : base(Resources.TypeLabelPrinting_OverviewText, formHost)
        {
            this.PlugInName = Resources.TypeLabelPrinting_DisplayName;
            var model = new WezenTypeLabelPrintModel(wezen, dataPackage, new ManualTypeLabelPrintPreferences(preferences));
            this.Presenter = new WezenTypeLabelPrintPresenter(this, model, actionReporting);
        }
    }
}
