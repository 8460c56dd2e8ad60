using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    /// <summary>
    /// The connected Papi product's type labels: the factories of the data package's label
    /// configuration, the label previews with the product's values, and printing.
    /// </summary>
    internal interface IPapiTypeLabelPrintModel : IActivatable
    {
        event EventHandler<ProductChangedEventArgs> ProductChanged;

        event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        string ProductType { get; }

        IPapiTypeLabelPrintPreferences Preferences { get; }

        string SelectedPrinter { get; }

        void GenerateTypeLabels();

        void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings);

        IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation();

        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory);

        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters);

        void PrintTypeLabel();
    }
}
