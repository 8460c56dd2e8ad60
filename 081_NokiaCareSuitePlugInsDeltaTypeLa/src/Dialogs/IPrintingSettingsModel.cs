using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Data and validation for the printing settings dialog.
    /// </summary>
    internal interface IPrintingSettingsModel
    {
        string SelectedPrinter { get; }

        IList<string> InstalledPrinters { get; }

        string DefaultPrinter { get; }

        /// <summary>
        /// Settings for the printer chosen in the dialog.
        /// </summary>
        TypeLabelPrintingSettings SelectedPrintingSettings { get; }

        /// <summary>
        /// Returns a TypeLabelPrintingSettings object with the printing settings for <paramref name="printerName"/>.
        /// </summary>
        /// <param name="printerName" type="string">
        ///     <para>
        ///         The name of the printer for which to get the printing settings.
        ///     </para>
        /// </param>
        /// <returns>
        /// An instance of TypeLabelPrintingSettings with the printing settings for <paramref name="printerName"/>.
        /// </returns>       
        TypeLabelPrintingSettings GetPrinterSettings(string printerName);

        /// <summary>
        /// Validates whether the valus of OffsetX and OffsetY are valid
        /// </summary>
        /// <param name="printerName" type="string">
        ///     <para>
        ///         The name of the printer for which settings you want to validate
        ///     </para>
        /// </param>
        /// <param name="offsetX" type="string">
        ///     <para>
        ///         The value of the Offset X used to print a type label
        ///     </para>
        /// </param>
        /// <param name="offsetY" type="string">
        ///     <para>
        ///         The value of the Offset Y used to print a type label
        ///     </para>
        /// </param>
        /// <param name="multiplier" type="int">
        ///     <para>
        ///         number of type labes you would print
        ///     </para>
        /// </param>
        /// <param name="warningMessages" type="out string">
        ///     <para>
        ///         warring message that you invalaid values for offset X and Y
        ///     </para>
        /// </param>
        /// <returns>true if offsets are valid otherwise false.</returns>
        bool IsValid(string printerName, string offsetX, string offsetY, int multiplier, out string warningMessages);
    }
}
