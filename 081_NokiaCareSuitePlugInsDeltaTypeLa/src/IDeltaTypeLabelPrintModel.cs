using System;
using System.Collections.Generic;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    /// <summary>
    /// Model behind the type label view, exposing the connected product, printer preferences,
    /// factory choices, preview generation and printing.
    /// </summary>
    internal interface IDeltaTypeLabelPrintModel : IActivatable
    {
        /// <summary>
        /// Raised when printing becomes possible or impossible, so the view can enable or disable
        /// its print command.
        /// </summary>
        event EventHandler<PrintingAvailabilityChangedEventArgs> PrintingAvailabilityChanged;

        /// <summary>
        /// Raised when the connected product changes, which invalidates any previewed label.
        /// </summary>
        event EventHandler<ProductChangedEventArgs> ProductChanged;

        string ProductType { get; }

        string ProductCode { get; }

        IDeltaTypeLabelPrintPreferences Preferences { get; }

        string SelectedPrinter { get; }

        TypeLabelPrintingSettings PrintingSettings { get; }

        void GenerateTypeLabels();

        void SetPrinter(string printerName, TypeLabelPrintingSettings printerSettings);

        /// <summary>
        /// Maps each factory to the source factories allowed with it; the keys feed the factory
        /// selector.
        /// </summary>
        IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation();

        /// <summary>
        /// Sets the factory and source factory for the label data composer. Then returns a TypeLabelPreviewInfo
        /// with the allowed default state, the allowed add data state and the picture to show.
        /// </summary>
        /// <returns>Allowed default state, allowed add data state and picture for the factory and source factory pair.</returns>
        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory);

        /// <summary>
        /// Same as the two-argument overload, but also applies the parameters the user edited in
        /// the grid before composing the preview.
        /// </summary>
        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(FactoryInfo factory, FactoryInfo sourceFactory, ICollection<DynamicDataItem> userParameters);

        /// <summary>
        /// Triggers the print of the type label.
        /// </summary>
        void PrintTypeLabel();
    }
}
