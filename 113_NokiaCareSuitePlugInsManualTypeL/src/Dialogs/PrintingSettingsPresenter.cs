namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs {
    using System;
    /// <summary>
    /// Priting settings dialog box presenter design pattern implementation
    /// </summary>
    internal class PrintingSettingsPresenter {
        /// <summary>
        /// Defined view variable type of <see cref=" IPrintingSettingsView"/>
        /// </summary>
        private readonly IPrintingSettingsView view;

        /// <summary>
        /// Defined model variable type of <see cref=" IPrintingSettingsModel"/>
        /// </summary>
        private readonly IPrintingSettingsModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintingSettingsPresenter"/> class.
        /// </summary>
        /// <param name="view">Input of type <see cref="IPrintingSettingsView"/></param>
        /// <param name="model">Input of type <see cref="IPrintingSettingsModel"/></param>
        internal PrintingSettingsPresenter(IPrintingSettingsView view, IPrintingSettingsModel model) {
            if (view == null) {
                throw new ArgumentNullException("view");
            }

            if (model == null) {
                throw new System.ArgumentNullException("model");
            }

            this.view = view;
            this.model = model;
        }

        /// <summary>
        /// Handles the Window Line default settings
        /// </summary>
        public void HandleWindowShown() {
            // Runs on Shown rather than in the constructor so the window already exists when the
            // controls are filled.
            view.Initialize(model.InstalledPrinters, model.SelectedPrinter, model.SelectedPrintingSettings);
        }

        /// <summary>
        /// Handles the Selected Printing Settings 
        /// </summary>
        /// <param name="printSelected">Get acceptable printerSelected value</param>
        public void HandleAcceptButtonClick(bool printSelected) {
            string warningMessage;
            // The warning must be cleared before Close, otherwise the FormClosing handler cancels
            // the close.
            if (this.IsValid(out warningMessage)) {
                view.ClearWarningMessage();
                // Set before closing so the caller can tell Print (true) from OK (false) once
                // ShowDialog returns.
                view.PrintSelected = printSelected;
                view.Close();
                return;
            }

            view.ShowWarningMessage(warningMessage);
        }

        /// <summary>
        /// Handles then cancel button is clicked
        /// </summary>
        public void HandleCancelButtonClick() {
            // Clears any leftover warning so the FormClosing handler does not block Cancel.
            view.ClearWarningMessage();
            view.Close();
        }

        /// <summary>
        /// Handles the Printer settings value are changing
        /// </summary>
        public void HandleSelectedPrinterChanged() {
            string selectedPrinter = view.SelectedPrinter;
            // Empty or null happens while the combo box has no selection, for example during data
            // binding; the fields are then left as they are.
            if (!string.IsNullOrEmpty(selectedPrinter)) {
                // The returned settings are used without a null check, so the model must return a
                // value for every listed printer.
                TypeLabelPrintingSettings settings = model.GetPrinterSettings(selectedPrinter);
                view.SelectedOffsetX = settings.OffsetX.ToString();
                view.SelectedOffsetY = settings.OffsetY.ToString();
                view.SelectedMultiplier = settings.Multiplier;
            }
        }

        /// <summary>
        /// Verify the entered values are correct format or not
        /// </summary>
        /// <param name="warningMessage">Get warning string message</param>
        /// <returns>TRUE when entered values are correct</returns>
        private bool IsValid(out string warningMessage) {
            string selectedPrinter = view.SelectedPrinter;
            string selectedOffsetX = view.SelectedOffsetX;
            string selectedOffsetY = view.SelectedOffsetY;
            int selectedMultiplyer = view.SelectedMultiplier;
            // All raw text is passed through; parsing and range checks of the offsets happen only
            // in the model.
            return model.IsValid(selectedPrinter, selectedOffsetX, selectedOffsetY, selectedMultiplyer, out warningMessage);
        }
    }
}
