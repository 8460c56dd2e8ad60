using System;
using System.Collections.Generic;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Interface for the gamma type label print model.
    /// </summary>
    internal interface IGammaTypeLabelPrintModel : IActivatable
    {
        /// <summary>
        /// Gets notified when value of the printing availability
        /// has changed.
        /// </summary>
        event EventHandler<PrintingAvailabilityChangedEventArgs>
            PrintingAvailabilityChanged;

        /// <summary>
        /// Gets notified when currently selected product has changed.
        /// </summary>
        event EventHandler<ProductChangedEventArgs> ProductChanged; 

        /// <summary>
        /// Gets current product type.
        /// </summary>
        string ProductType { get; }

        /// <summary>
        /// Gets current product code.
        /// </summary>
        string ProductCode { get; }

        /// <summary>
        /// Gets type label printing preferences.
        /// </summary>
        IGammaTypeLabelPrintPreferences Preferences { get; }

        /// <summary>
        /// Gets selected printer.
        /// </summary>
        string SelectedPrinter { get; }

        /// <summary>
        /// Gets printing settings for selected printer.
        /// </summary>
        TypeLabelPrintingSettings PrintingSettings { get; }

        /// <summary>
        /// Generates labels based on currently
        /// selected factory and parameters.
        /// </summary>
        void GenerateTypeLabels();

        /// <summary>
        /// Sets printer.
        /// </summary>
        /// <param name="printerName">PrinterName.</param>
        /// <param name="printerSettings">Printer settings.</param>
        void SetPrinter(
            string printerName,
            TypeLabelPrintingSettings printerSettings);

        /// <summary>
        /// Gets information about type label factories.
        /// </summary>
        IDictionary<FactoryInfo, ICollection<FactoryInfo>> GetFactoriesInformation();

        /// <summary>
        /// Fetches type label image and factory defined parameters format for
        /// specific factory.
        /// </summary>
        /// <param name="factory">Factory.</param>
        /// <param name="sourceFactory">Source factory.</param>
        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(
            FactoryInfo factory,
            FactoryInfo sourceFactory);

        /// <summary>
        /// Fetches type label image and available data items for
        /// specific factory.
        /// </summary>
        /// <param name="factory">Factory.</param>
        /// <param name="sourceFactory">Source factory.</param>
        /// <param name="userParameters">User defined parameters.</param>
        TypeLabelPreviewInfo GetTypeLabelPreviewInfo(
            FactoryInfo factory,
            FactoryInfo sourceFactory,
            ICollection<DynamicDataItem> userParameters);

        /// <summary>
        /// Prints type label.
        /// </summary>
        void PrintTypeLabel();
    }
}
