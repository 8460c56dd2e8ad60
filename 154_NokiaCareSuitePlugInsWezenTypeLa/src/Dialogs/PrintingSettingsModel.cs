/*
 * Holds the chosen printer for a type-label printing dialog, a table of per-printer label settings
 * and a fallback settings object, and answers the presenter's questions about which printers exist
 * and which settings apply. The system context supplies the installed and default printers. The
 * public constructor creates a new SystemContext, while the internal one accepts any context.
 * Validation collects every failing check into one multi-line text, so the user sees all problems
 * at once rather than one at a time.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Dialogs;
using P = Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Properties.Resources;
using System.Text;

namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Dialogs
{
    class PrintingSettingsModel : IPrintingSettingsModel
    {
        private readonly ISystemContext systemContext;
        private readonly string selectedPrinter;
        private readonly TypeLabelPrintingSettings defaultPrinterSettings;
        private readonly IDictionary<string, TypeLabelPrintingSettings> printingSettings;

        public PrintingSettingsModel(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings, TypeLabelPrintingSettings defaultPrinterSettings) : this(selectedPrinter, printingSettings, defaultPrinterSettings, new SystemContext())
{
}

        /// <summary>
        /// All four arguments are required. An empty printer name is also rejected, and it raises
        /// ArgumentNullException just as null does.
        /// </summary>
        internal PrintingSettingsModel(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings, TypeLabelPrintingSettings defaultPrinterSettings, ISystemContext systemContext)
        {
            if (systemContext == null)
            {
                throw new ArgumentNullException("systemContext");
            }

            if(string.IsNullOrEmpty(selectedPrinter))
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

            this.systemContext = systemContext;
            this.selectedPrinter = selectedPrinter;
            this.printingSettings = printingSettings;
            this.defaultPrinterSettings = defaultPrinterSettings;
        }

        public string SelectedPrinter
        {
            get
            {
                return selectedPrinter;
            }
        }

        /// <summary>
        /// Never returns null: when the context reports no list, callers get a new empty list they
        /// can enumerate safely.
        /// </summary>
        public IList<string> InstalledPrinters
        {
            get
            {
                return this.systemContext.InstalledPrinters ?? new List<string>();
            }

        }

        public string DefaultPrinter
        {
            get
            {
                return this.systemContext.DefaultPrinter;
            }
        }

        public TypeLabelPrintingSettings SelectedPrintingSettings
        {
            get
            {
                return GetPrinterSettings(selectedPrinter);
            }
        }

        /// <summary>
        /// If the name is a key in the table, its stored settings are returned. Any other name gets
        /// the shared default object, the same instance for every unknown printer, so changes made
        /// through it would affect them all.
        /// </summary>
        public TypeLabelPrintingSettings  GetPrinterSettings(string printerName)
        {
            if ((this.printingSettings ?? new Dictionary<string, TypeLabelPrintingSettings>()).ContainsKey(printerName))
            {
                return this.printingSettings[printerName];
            }

            return defaultPrinterSettings;
        }

        /// <summary>
        /// Each failed check appends one warning line, and the result is true only when nothing was
        /// appended. Offsets must parse as whole numbers, so "12" or "-3" pass and "1.5" or ""
        /// fail. The parsed values are discarded. A multiplier of 0 or below fails.
        /// </summary>
        public bool IsValid(string printerName, string offsetX, string offsetY, int multiplier, out string warningMessages)
        {
            int xOffsetValue;
            int yOffsetValue;
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(printerName))
            {
                sb.AppendLine(P.TypeLabelPrinting_NoPrinterSelectedWarning);
            }

            // If offsetX fails, offsetY is not parsed. One shared warning covers either or both
            // offsets being bad.
            if (!int.TryParse(offsetX, out xOffsetValue) || !int.TryParse(offsetY, out yOffsetValue))
            {
                sb.AppendLine(P.TypeLabelPrinting_InvalidOffsetValuesWarning);
            }

            if (multiplier < 1)
            {
                sb.AppendLine(P.TypeLabelPrinting_InvalidMultiplierValueWarning);
            }

            warningMessages = sb.ToString();
            return string.IsNullOrEmpty(warningMessages);
        }
    }
}
