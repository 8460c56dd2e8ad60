/*
 * Holds the printing choices for one selected printer: per-printer settings keyed by printer name
 * with a fallback default, and printer lists from the system context. It also checks the printer
 * name, offsets and copy count as entered. The public constructor supplies a real system context,
 * while the internal one takes any context. All inputs are checked once at construction, so later
 * lookups rely on non-null fields.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs
{
    /// <summary>
    /// Printing settings model class.
    /// </summary>
    /// <remarks>Non-static so it can be unit tasted.</remarks>
    internal class PrintingSettingsModel : IPrintingSettingsModel
    {
        #region Fields

        private readonly ISystemContext systemContext;
        private readonly string selectedPrinter;
        private readonly TypeLabelPrintingSettings defaultPrinterSettings;
        /// <summary>
        /// Settings per printer name, looked up by GetPrinterSettings; defaultPrinterSettings is
        /// used for names that are not keys.
        /// </summary>
        private readonly IDictionary<string, TypeLabelPrintingSettings> printingSettings;

        #endregion       

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintingSettingsModel" /> class.
        /// </summary>
        /// <param name="selectedPrinter">The printer.</param>
        /// <param name="printingSettings">The printing settings.</param>
        /// <param name="defaultPrinterSettings">The default printer settings.</param>
        /// <exception cref="System.ArgumentNullException">
        /// selectedPrinter
        /// or
        /// printingSettings
        /// or
        /// defaultPrinterSettings
        /// </exception>
        public PrintingSettingsModel(
            string selectedPrinter,
            IDictionary<string, TypeLabelPrintingSettings> printingSettings,
            TypeLabelPrintingSettings defaultPrinterSettings)
            : this(selectedPrinter, printingSettings, defaultPrinterSettings, new SystemContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintingSettingsModel" /> class.
        /// </summary>
        /// <param name="selectedPrinter">The selected printer.</param>
        /// <param name="printingSettings">The printing settings.</param>
        /// <param name="defaultPrinterSettings">The default printer settings.</param>
        /// <param name="systemContext">Interface for accessing the caresuites operating environment</param>
        /// <exception cref="System.ArgumentNullException">
        /// systemContext
        /// or
        /// selectedPrinter
        /// or
        /// printingSettings
        /// or
        /// defaultPrinterSettings
        /// </exception>
        /// <remarks>Non-static so it can be unit tasted.</remarks>
        internal PrintingSettingsModel(
            string selectedPrinter,
            IDictionary<string, TypeLabelPrintingSettings> printingSettings,
            TypeLabelPrintingSettings defaultPrinterSettings,
            ISystemContext systemContext)
        {
            // Checks run in this order, so a null context is reported before any other argument;
            // an empty printer name also throws ArgumentNullException.
            if (systemContext == null)
            {
                throw new ArgumentNullException("systemContext");
            }

            if (string.IsNullOrEmpty(selectedPrinter))
            {
                throw new ArgumentNullException("selectedPrinter");
            }

            if (printingSettings == null)
            {
                throw new ArgumentNullException("printingSettings");
            }

            if (defaultPrinterSettings == null)
            {
                throw new ArgumentNullException("defaultPrinterSettings");
            }

            // The dictionary reference is kept, so entries added to it later are visible to
            // lookups.
            this.systemContext = systemContext;
            this.selectedPrinter = selectedPrinter;
            this.printingSettings = printingSettings;
            this.defaultPrinterSettings = defaultPrinterSettings;
        }

        #endregion // Constructors

        #region IPrintingSettingsModel Members

        /// <inheritDoc />
        public string SelectedPrinter
        {
            get { return this.selectedPrinter; }
        }

        /// <inheritDoc />
        public IList<string> InstalledPrinters
        {
            get
            {
                // A null printer list becomes a new empty list on each call, so callers can
                // enumerate without a null check.
                return systemContext.InstalledPrinters ?? new List<string>();
            }
        }

        /// <inheritDoc />
        public string DefaultPrinter
        {
            get
            {
                return this.systemContext.DefaultPrinter;
            }
        }

        /// <inheritDoc />
        public TypeLabelPrintingSettings SelectedPrintingSettings
        {
            get
            {
                // Same lookup as GetPrinterSettings, using the name given at construction.
                return GetPrinterSettings(this.selectedPrinter);
            }
        }

        /// <inheritDoc />
        public TypeLabelPrintingSettings GetPrinterSettings(string printerName)
        {
            // Unknown names fall back to the shared default object. Example: with settings only
            // for "A", asking for "B" returns defaultPrinterSettings.
            if (this.printingSettings.ContainsKey(printerName))
            {
                return this.printingSettings[printerName];
            }

            return this.defaultPrinterSettings;
        }

        /// <inheritDoc />
        public bool IsValid(string printerName, string offsetX, string offsetY, int multiplier, out string warningMessages)
        {
            // The parsed offsets serve only this check and are discarded.
            int offsetXValue, offsetYValue;

            // All problems are collected, one line each, rather than stopping at the first.
            var builder = new System.Text.StringBuilder();

            if (string.IsNullOrEmpty(printerName))
            {
                builder.AppendLine(Properties.Resources.TypeLabelPrinting_NoPrinterSelectedWarning);
            }

            // Both offsets must parse as whole numbers: "5" or "-3" pass, while "1.5" or an empty
            // string fail. If X fails, Y is not parsed, and either way one warning is added.
            if ((!int.TryParse(offsetX, out offsetXValue)) || (!int.TryParse(offsetY, out offsetYValue)))
            {
                builder.AppendLine(Properties.Resources.TypeLabelPrinting_InvalidOffsetValuesWarning);
            }

            // The copy count must be at least 1; 0 or a negative count fails.
            if (multiplier < 1)
            {
                builder.AppendLine(Properties.Resources.TypeLabelPrinting_InvalidMultiplierValueWarning);
            }

            warningMessages = builder.ToString();

            // Valid only when no warning line was appended. Example: an empty printer name,
            // offsets "3" and "x" and a count of 2 give two lines and false.
            return string.IsNullOrEmpty(warningMessages);
        }

        #endregion
    }
}
