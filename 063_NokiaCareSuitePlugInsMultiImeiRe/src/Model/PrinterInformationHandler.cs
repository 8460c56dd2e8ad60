namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System.Collections.ObjectModel;

    /// <summary>
    /// The printer that labels go to and the label settings of each printer, as the preferences
    /// keep them.
    /// </summary>
    internal sealed class PrinterInformationHandler {

        /// <summary>
        /// Gets the label settings of the printers.
        /// </summary>
        public ReadOnlyCollection<PrinterPreferences> PrintersPreferences {
            get {
                return new ReadOnlyCollection<PrinterPreferences>(PreferencesHelper.CreatePrinterPreferences(MultiImeiReaderPreferences.Instance.Printers));
            }
        }

        /// <summary>
        /// Gets or sets the name of the printer that labels go to.
        /// </summary>
        public string SelectedPrinter {
            get {
                return MultiImeiReaderPreferences.Instance.SelectedPrinter;
            }

            set {
                MultiImeiReaderPreferences.Instance.SelectedPrinter = value;
            }
        }

        /// <summary>
        /// Keeps the label settings of a printer, in place of any it had.
        /// </summary>
        public void SetPrinterSettings(PrinterPreferences printerPreferences) {
            var printers = PreferencesHelper.CreatePrinterPreferences(MultiImeiReaderPreferences.Instance.Printers);
            for (int index = printers.Count - 1; index >= 0; index--) {
                if (printers[index].Name == printerPreferences.Name) {
                    printers.RemoveAt(index);
                }
            }

            printers.Add(printerPreferences);
            MultiImeiReaderPreferences.Instance.Printers = PreferencesHelper.ConvertToString(printers);
        }
    }
}
