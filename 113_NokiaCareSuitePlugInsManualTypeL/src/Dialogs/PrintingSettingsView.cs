namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;
    using Nokia.CareSuite.UI.Controls;

    internal partial class PrintingSettingsView : CareSuiteForm, IPrintingSettingsView {
        private readonly PrintingSettingsPresenter presenter;
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintingSettingsView"/> class.
        /// </summary>
        /// <param name="selectedPrinter">Input of selected printer string</param>
        /// <param name="printingSettings">Input of printingSettings.</param>
        /// <param name="defaultPrintingSettings">Input of defaultPrintingSettings</param>
        /// <param name="showPrintingConfirmationEnabled">Input of show printing confirmation</param>
        /// <param name="printingEnabled">Input of printing Enabled</param>
        public PrintingSettingsView(
            string selectedPrinter,
            IDictionary<string, TypeLabelPrintingSettings> printingSettings,
            TypeLabelPrintingSettings defaultPrintingSettings,
            bool showPrintingConfirmationEnabled,
            bool printingEnabled) {
            // Controls must exist before the lines below set their properties.
            InitializeComponent();

            Icon = Resources.TypeLabelPrintingIcon;
            this.ShowPrintingConfirmationCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            // The Print button stays disabled when printing is not enabled, leaving OK and Cancel
            // as the only ways out.
            ButtonPrint.Enabled = printingEnabled;
            ShowPrintingConfirmationCheckBox.Checked = showPrintingConfirmationEnabled;

            // Model and presenter are built last so the presenter sees a fully set up view; the
            // fields are not filled until the Shown event.
            IPrintingSettingsModel model = new PrintingSettingsModel(selectedPrinter, printingSettings, defaultPrintingSettings);
            this.presenter = new PrintingSettingsPresenter(this, model);
        }

        /// <summary>
        /// Gets selected printer string value
        /// </summary>
        public string SelectedPrinter {
            get {
                PropertyInvoker<string> getter = () => SelectedPrinter;
                // Off the UI thread the getter re-enters itself through Invoke, so the control is
                // only read on the thread that owns it.
                return InvokeRequired ? (string)this.Invoke(getter) : PrintersComboBox.SelectedItem as string;
            }
        }

        /// <summary>
        /// get and set Selected OffsetX
        /// </summary>
        public string SelectedOffsetX {
            get {
                PropertyInvoker<string> getter = () => SelectedOffsetX;
                return InvokeRequired ? (string)this.Invoke(getter) : XOffestTextBox.Text;
            }

            set {
                MethodInvoker setter = () => { SelectedOffsetX = value; };
                if (InvokeRequired) {
                    // Returns after marshalling so the text box is only written on the UI thread.
                    this.Invoke(setter);
                    return;
                }

                XOffestTextBox.Text = value;
            }
        }

        /// <summary>
        /// get and set Selected OffsetY
        /// </summary>
        public string SelectedOffsetY {
            get {
                PropertyInvoker<string> getter = () => SelectedOffsetY;
                return InvokeRequired ? (string)this.Invoke(getter) : YOffsetTextBox.Text;
            }

            set {
                MethodInvoker setter = () => { SelectedOffsetY = value; };
                if (InvokeRequired) {
                    this.Invoke(setter);
                    return;
                }

                YOffsetTextBox.Text = value;
            }
        }

        /// <summary>
        /// Get and set SelectedMultiplier value
        /// </summary>
        public int SelectedMultiplier {
            get {
                PropertyInvoker<int> getter = () => SelectedMultiplier;
                // NumericUpDown holds a decimal; the designer limits it to whole numbers from 1 to
                // 4, so the cast to int never truncates.
                return InvokeRequired ? (int)this.Invoke(getter) : (int)MultiplierUpDown.Value;
            }

            set {
                MethodInvoker setter = () => { SelectedMultiplier = value; };
                if (InvokeRequired) {
                    this.Invoke(setter);
                    return;
                }

                // Assigning a value outside the 1 to 4 range makes NumericUpDown throw
                // ArgumentOutOfRangeException.
                MultiplierUpDown.Value = value;
            }
        }

        /// <summary>
        /// Gets ShowPrintingConfirmation value
        /// </summary>
        public bool ShowPrintingConfirmation {
            get {
                PropertyInvoker<bool> getter = () => ShowPrintingConfirmation;
                return InvokeRequired ? (bool)this.Invoke(getter) : ShowPrintingConfirmationCheckBox.Checked;
            }
        }

        /// <summary>
        /// gets and true when printSelected is true
        /// </summary>
        public bool PrintSelected { get; set; }

        /// <summary>
        /// initializes the Windows Form Component
        /// </summary>
        /// <param name="availablePrinters">Gets and set avalible printers</param>
        /// <param name="selectedPrinter">Gets and set selected printer</param>
        /// <param name="printingSettings">Gets and set PrintingSettings</param>
        public void Initialize(IList<string> availablePrinters, string selectedPrinter, TypeLabelPrintingSettings printingSettings) {
            MethodInvoker invoker = () => Initialize(availablePrinters, selectedPrinter, printingSettings);
            if (this.InvokeRequired) {
                this.Invoke(invoker);
                // Returns after marshalling so the body below only runs on the UI thread.
                return;
            }

            if (availablePrinters != null) {
                // Binding the data source can raise SelectedIndexChanged, which asks the presenter
                // to load that printer's settings into the fields.
                PrintersComboBox.DataSource = availablePrinters;
                // The preferred printer is only selected if it is in the list; otherwise the first
                // bound item stays selected.
                if (!string.IsNullOrEmpty(selectedPrinter) && PrintersComboBox.Items.Contains(selectedPrinter)) {
                    PrintersComboBox.SelectedItem = selectedPrinter;
                }
            }
            // Runs after the binding, so these settings overwrite any values the selection change
            // just loaded.
            if (printingSettings != null) {
                XOffestTextBox.Text = printingSettings.OffsetX.ToString();
                YOffsetTextBox.Text = printingSettings.OffsetY.ToString();
                MultiplierUpDown.Value = printingSettings.Multiplier;
            }
        }

        /// <summary>
        /// Show warning message to user
        /// </summary>
        /// <param name="warningMessage">string output of warning message</param>
        public void ShowWarningMessage(string warningMessage) {
            MethodInvoker invoker = () => ShowWarningMessage(warningMessage);
            if (this.InvokeRequired) {
                this.Invoke(invoker);
                return;
            }

            WarningNote.NoteText = warningMessage ?? string.Empty;
            // The note is visible exactly when there is a message; the FormClosing handler relies
            // on this flag.
            WarningNote.Visible = !string.IsNullOrEmpty(warningMessage);
        }

        /// <summary>
        /// Clear printing Settings window warning message
        /// </summary>
        public void ClearWarningMessage() {
            this.ShowWarningMessage(null);
        }

        /// <summary>
        /// OK button is button listener
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event of input</param>
        private void HandleOkButtonClick(object sender, EventArgs e) {
            presenter.HandleAcceptButtonClick(false);
        }

        /// <summary>
        /// Cancel button is button listener
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event of input</param>
        private void HandleCancelButtonClick(object sender, EventArgs e) {
            presenter.HandleCancelButtonClick();
        }

        /// <summary>
        /// Printing Settings Form is closing listener
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event of input</param>
        private void HandlePrintingSettingsViewFormClosing(object sender, FormClosingEventArgs e) {
            // Both OK and Print have DialogResult.OK and close the form on their own; a visible
            // warning cancels that close, so invalid input keeps the dialog open. Cancel clears
            // the warning first so it can always close.
            e.Cancel = this.WarningNote.Visible;
        }

        /// <summary>
        /// Printing Settings window shown event listener
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event of input</param>
        private void HandlePrintingSettingsViewShown(object sender, EventArgs e) {
            presenter.HandleWindowShown();
        }

        /// <summary>
        /// Print Button is button listener
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event of input</param>
        private void HandleButtonPrintClick(object sender, EventArgs e) {
            presenter.HandleAcceptButtonClick(true);
        }

        /// <summary>
        /// Printer combo box listener for index change
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event of input</param>
        private void HandlePrintersSelectedIndexChanged(object sender, EventArgs e) {
            presenter.HandleSelectedPrinterChanged();
        }

        /// <summary>
        /// This method implements IPrintingSettingsView interface.
        /// </summary>
        /// <returns>Dialog result</returns>
        DialogResult IPrintingSettingsView.ShowDialog() {
            return base.ShowDialog();
        }

        /// <summary>
        /// This method implements IPrintingSettingsView interface.
        /// </summary>
        void IPrintingSettingsView.Close() {
            Close();
        }
    }
}
