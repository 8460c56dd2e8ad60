namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;

    /// <summary>
    /// Printing event args: the printer and the number of labels; a handler of the Printing event
    /// may cancel the printing.
    /// </summary>
    internal sealed class PrintEventArgs : EventArgs {

        public PrintEventArgs(string printerName, int count) {
            this.PrinterName = printerName;
            this.Count = count;
        }

        /// <summary>
        /// Gets the name of the printer; empty when no printer is installed.
        /// </summary>
        public string PrinterName { get; private set; }

        /// <summary>
        /// Gets the number of labels.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Gets or sets whether the labels are not to be printed.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
