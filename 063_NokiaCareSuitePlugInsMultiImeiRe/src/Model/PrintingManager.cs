/*
 * Prints the labels of the connected devices on the selected printer, with that printer's label
 * settings. Before printing, the Printing event names the printer (empty when none is installed)
 * and lets a handler cancel; after, Printed tells how many labels went to the printer, and each
 * printed device's status is SentToPrinter.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Prints labels and keeps the printer settings.
    /// </summary>
    internal sealed class PrintingManager {

        private readonly PrinterAccessor printerAccessor = new PrinterAccessor();

        private readonly PrinterInformationHandler printerInformationHandler = new PrinterInformationHandler();

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintingManager"/> class, with the default
        /// label size.
        /// </summary>
        public PrintingManager() {
            this.LabelWidth = LabelGenerator.DefaultLabelSize.Width;
            this.LabelHeight = LabelGenerator.DefaultLabelSize.Height;
        }

        /// <summary>
        /// Occurs before labels are printed.
        /// </summary>
        public event EventHandler<PrintEventArgs> Printing;

        /// <summary>
        /// Occurs when labels were sent to the printer.
        /// </summary>
        public event EventHandler<PrintEventArgs> Printed;

        /// <summary>
        /// Gets the printer selection and the printers' label settings.
        /// </summary>
        public PrinterInformationHandler PrinterInformationHandler {
            get { return this.printerInformationHandler; }
        }

        /// <summary>
        /// Gets or sets the horizontal offset of the label on the paper, in millimetres.
        /// </summary>
        public float XOffset { get; set; }

        /// <summary>
        /// Gets or sets the vertical offset of the label on the paper, in millimetres.
        /// </summary>
        public float YOffset { get; set; }

        /// <summary>
        /// Gets or sets the label width, in millimetres.
        /// </summary>
        public float LabelWidth { get; set; }

        /// <summary>
        /// Gets or sets the label height, in millimetres.
        /// </summary>
        public float LabelHeight { get; set; }

        /// <summary>
        /// Gets or sets whether the user is told how many labels were sent to the printer.
        /// </summary>
        public bool ShowSentToPrinterDialog {
            get { return MultiImeiReaderPreferences.Instance.ShowSentToPrinterDialog; }
            set { MultiImeiReaderPreferences.Instance.ShowSentToPrinterDialog = value; }
        }

        /// <summary>
        /// Takes the installed printers into the settings: each gets default label settings the
        /// first time; the selected printer is the default one until the user chooses another
        /// installed printer, and its settings become the current ones.
        /// </summary>
        public void SetPrintersSettings() {
            var printers = this.printerInformationHandler.PrintersPreferences;
            foreach (var printerName in this.printerAccessor.AvailablePrinters) {
                if (!Contains(printers, printerName)) {
                    this.printerInformationHandler.SetPrinterSettings(new PrinterPreferences(printerName, 0f, 0f, LabelGenerator.DefaultLabelSize.Width, LabelGenerator.DefaultLabelSize.Height));
                }
            }

            var selectedPrinter = this.printerInformationHandler.SelectedPrinter;
            if (string.IsNullOrEmpty(selectedPrinter) || !this.printerAccessor.IsPrinterAvailable(selectedPrinter)) {
                this.printerInformationHandler.SelectedPrinter = selectedPrinter = this.printerAccessor.NameOfDefaultPrinter;
            }

            foreach (var printer in this.printerInformationHandler.PrintersPreferences) {
                if (printer.Name == selectedPrinter) {
                    this.printerAccessor.NameOfSelectedPrinter = printer.Name;
                    this.printerAccessor.SetSavedPrinterSettings(printer);
                    this.XOffset = printer.OffsetX;
                    this.YOffset = printer.OffsetY;
                    this.LabelWidth = printer.LabelWidth;
                    this.LabelHeight = printer.LabelHeight;
                }
            }
        }

        /// <summary>
        /// Prints the label of one device.
        /// </summary>
        public void PrintLabelFor(ConnectedDevice connectedDevice) {
            this.Print(new[] { connectedDevice });
        }

        /// <summary>
        /// Prints the labels of all the devices.
        /// </summary>
        public void PrintLabelForAll(ConnectedDevices connectedDevices) {
            this.Print(new List<ConnectedDevice>(connectedDevices));
        }

        private void Print(ICollection<ConnectedDevice> devices) {
            this.SetPrintersSettings();
            var e = new PrintEventArgs(this.printerAccessor.NameOfSelectedPrinter, devices.Count);
            var printing = this.Printing;
            if (printing != null) {
                printing(this, e);
            }

            if (e.Cancel) {
                return;
            }

            var resolution = this.printerAccessor.SelectedPrinterResolution;
            var dpi = resolution != null && resolution.X > 0 && resolution.Y > 0 ? new Dpi(resolution.X, resolution.Y) : Dpi.Dpi600By600;
            foreach (var device in devices) {
                using (var label = LabelGenerator.GetLabel(new SizeF(this.LabelWidth, this.LabelHeight), dpi, device.CableName, device.Imei)) {
                    this.printerAccessor.Print(label);
                }

                device.ConnectedDeviceStatus = ConnectedDeviceStatus.SentToPrinter;
            }

            var printed = this.Printed;
            if (printed != null) {
                printed(this, e);
            }
        }

        private static bool Contains(IEnumerable<PrinterPreferences> printers, string printerName) {
            foreach (var printer in printers) {
                if (printer.Name == printerName) {
                    return true;
                }
            }

            return false;
        }
    }
}
