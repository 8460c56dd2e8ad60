/*
 * Contract for the main model: it exposes the product identity, the preferences, and the selected
 * printer with its settings. It lists factories with their source factories, builds label
 * previews, and prints. It announces product changes and printing availability changes through
 * events.
 */
using System;
using System.Collections.Generic;

using Nokia.Castor;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Internal Interfaces

    internal interface ISirrahTypeLabelPrintModel : IActivatable
    {
        #region Events

        event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;
        event EventHandler<ProductChangedEventArgs> ProductChanged;
        #endregion

        #region Properties

        string ProductType { get; }

        string ProductCode { get; }
        ISirrahTypeLabelPrintPreferences Preferences { get; }
        string SelectedPrinter { get; }
        TypeLabelPrintingSettings PrintingSettings { get; }
        #endregion

        #region Methods

        void GenerateTypeLabels();
        void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings);
        /// <summary>
        /// Takes no arguments and returns the same dictionary type that the view's load spinner
        /// expects, so this method can be passed directly as that Operation.
        /// </summary>
        IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation();
        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory);
        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters);
        void PrintTypeLabel();
        #endregion
    }
    #endregion
}
