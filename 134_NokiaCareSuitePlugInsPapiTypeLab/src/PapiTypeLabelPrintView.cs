using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    /// <summary>
    /// Type label printing UI of Papi products.
    /// </summary>
    [PlugIn]
    [Feature("Type Label Printing", typeof(Resources), "TypeLabelPrinting_DisplayName", "TypeLabelPrintingIcon")]
    [FeatureImplementation("PAPI")]
    public sealed class PapiTypeLabelPrintView : TypeLabelPrintArea, IPapiTypeLabelPrintView
    {
        [CLSCompliant(false)]
        public PapiTypeLabelPrintView(IPapi papi, IDataPackage dataPackage, IApplicationConfiguration applicationConfiguration, IActionReporting actionReporting, IPreferences preferences, IFormHost formHost)
            : base(Resources.TypeLabelPrinting_OverviewText, formHost)
        {
            this.PlugInName = Resources.TypeLabelPrinting_DisplayName;
            IPapiTypeLabelPrintModel model = new PapiTypeLabelPrintModel(papi, dataPackage, applicationConfiguration, new PapiTypeLabelPrintPreferences(preferences));
            this.Presenter = new PapiTypeLabelPrintPresenter(this, model, actionReporting);
        }
    }
}
