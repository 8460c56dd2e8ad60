/*
 * Connects the label-print settings view to its model. When the window is shown, it fills the view
 * from the model. When the printer changes, it reloads that printer's offsets and multiplier. On
 * accept, it validates the view's current values through the model before closing. Values are read
 * from the view at each event, so the presenter keeps no copy of the user's input.
 */
namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Dialogs
{
    using System;

    class PrintingSettingsPresenter
    {
        private readonly IPrintingSettingsView view;
        private readonly IPrintingSettingsModel model;

        internal PrintingSettingsPresenter(IPrintingSettingsView view, IPrintingSettingsModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            this.view = view;
            this.model = model;
        }

        public void HandleWindowShown()
        {
            this.view.Initialize(this.model.InstalledPrinters, this.model.SelectedPrinter, this.model.SelectedPrintingSettings);
        }

        /// <summary>
        /// The dialog closes only when validation passes, and printSelected is stored on the view
        /// first. Otherwise the dialog stays open and shows the warning text.
        /// </summary>
        public void HandleAcceptButtonClick(bool printSelected)
        {
            string warningMessage;
            if (IsValid(out warningMessage))
            {
                this.view.ClearWarningMessage();
                this.view.PrintSelected = printSelected;
                this.view.Close();
                return;
            }
            
            this.view.ShowWarningMessage(warningMessage);
        }

        public void HandleCancelButtonClick()
        {
            this.view.ClearWarningMessage();
            this.view.Close();
        }

        /// <summary>
        /// Clearing the selection leaves the fields as they were. A printer with no stored entry
        /// gets the model's default settings. Offsets are written as text because the view edits
        /// them as strings, which IsValid later parses back.
        /// </summary>
        public void HandleSelectedPrinterChanged()
        {
           string selectedPrinter = this.view.SelectedPrinter;
           if (!string.IsNullOrEmpty(selectedPrinter))
            {
                TypeLabelPrintingSettings printingSettings = this.model.GetPrinterSettings(selectedPrinter);
                this.view.SelectedOffsetX = printingSettings.OffsetX.ToString();
                this.view.SelectedOffsetY = printingSettings.OffsetY.ToString();
                this.view.SelectedMultiplier = printingSettings.Multiplier;
            }
        }

        private bool IsValid(out string warningMessage)
        {
            string printer = this.view.SelectedPrinter;
            string offsetX = this.view.SelectedOffsetX;
            string offsetY = this.view.SelectedOffsetY;
            int multiplier = this.view.SelectedMultiplier;
            
            return this.model.IsValid(printer, offsetX, offsetY, multiplier, out warningMessage);
        }
    }
}
