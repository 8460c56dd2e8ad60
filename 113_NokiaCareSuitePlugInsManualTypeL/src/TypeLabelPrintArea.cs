using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.CareSuite.UI.Controls.WarningDialog;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    /// <summary>
    /// What the type label views of the product families (Sirrah, Delta) call on their presenters.
    /// </summary>
    internal interface ITypeLabelPrintPresenter : IActivatable
    {
        void HandleGenerateTypeLabelsButtonClick();

        void HandleAutoGenerationFlagChanged(bool newValue);

        void HandleShowConfirmationFlagChanged(bool showConfirmation);

        void HandleLoadFactoriesCompleted(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories);

        void HandlePrintingSettingsButtonClick();

        void HandlePrintingSettingsChanged(string printer, string offsetX, string offsetY, int multiplier, bool showPrintingConfirmation, bool printSelected);

        void HandlePrintButtonClicked();
    }

    /// <summary>
    /// Type label printing UI of a product family's plug-in: the label of the connected phone, its
    /// factories and the values the phone does not hold, with this plug-in's controls and dialogs.
    /// </summary>
    public abstract class TypeLabelPrintArea : PlugInArea, IActivatable
    {
        private readonly IFormHost formHost;
        private readonly PlugInOverview plugInOverview = new PlugInOverview();
        private readonly Panel initializationPanel = new Panel();
        private readonly Panel pluginProperties = new Panel();
        private readonly Section labelsSection = new Section();
        private readonly Section factoriesSection = new Section();
        private readonly Section missingDataSection = new Section();
        private readonly FactoryInfoSelector factoryInfoSelector = new FactoryInfoSelector();
        private readonly NavigationStrip navigationStrip = new NavigationStrip();
        private readonly ParametersGrid parametersGrid = new ParametersGrid();
        private readonly PictureBox labelImageBox = new PictureBox();
        private readonly WarningNote warningLabel = new WarningNote();
        private readonly CareSuiteCheckBox autoGenerateCheckBox = new CareSuiteCheckBox();
        private readonly CareSuiteButton printButton = new CareSuiteButton();
        private readonly CareSuiteButton settingsButton = new CareSuiteButton();

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeLabelPrintArea"/> class.
        /// </summary>
        /// <param name="overviewText">The plug-in's overview text.</param>
        /// <param name="formHost">Object used to show the dialog boxes.</param>
        protected TypeLabelPrintArea(string overviewText, IFormHost formHost)
        {
            this.InitializeComponent();
            this.plugInOverview.OverviewText = overviewText;
            this.formHost = formHost;
        }

        /// <summary>
        /// Gets or sets the presenter that the view reports the user's actions to.
        /// </summary>
        internal ITypeLabelPrintPresenter Presenter { get; set; }

        /// <inheritdoc />
        public bool PrintingEnabled
        {
            get { return (bool)this.Invoke(new PropertyInvoker<bool>(() => this.printButton.Enabled)); }
            set { this.InvokeIfNeeded(() => this.printButton.Enabled = value); }
        }

        /// <inheritdoc />
        public bool SettingsEnabled
        {
            get { return (bool)this.Invoke(new PropertyInvoker<bool>(() => this.settingsButton.Enabled)); }
            set { this.InvokeIfNeeded(() => this.settingsButton.Enabled = value); }
        }

        /// <inheritdoc />
        public IFactoryInfoSelector FactoryInfoSelector
        {
            get { return this.factoryInfoSelector; }
        }

        /// <inheritdoc />
        public INavigationStrip NavigationStrip
        {
            get { return this.navigationStrip; }
        }

        /// <inheritdoc />
        public IParametersGrid ParametersGrid
        {
            get { return this.parametersGrid; }
        }

        /// <inheritdoc />
        public bool ParametersGridVisible
        {
            get { return (bool)this.Invoke(new PropertyInvoker<bool>(() => this.missingDataSection.Visible)); }
            set { this.InvokeIfNeeded(() => this.missingDataSection.Visible = value); }
        }

        /// <inheritdoc />
        void IActivatable.Activate()
        {
            this.InvokeIfNeeded(() => this.Presenter.Activate());
        }

        /// <inheritdoc />
        void IActivatable.Deactivate()
        {
            this.InvokeIfNeeded(() => this.Presenter.Deactivate());
        }

        /// <inheritdoc />
        public void SetAutoGenerateCheckBox(bool checkedState)
        {
            this.InvokeIfNeeded(() =>
            {
                // A programmatic change is not reported back to the presenter.
                this.autoGenerateCheckBox.CheckedChanged -= this.HandleAutoGenerateCheckBoxCheckedChanged;
                this.autoGenerateCheckBox.Checked = checkedState;
                this.autoGenerateCheckBox.CheckedChanged += this.HandleAutoGenerateCheckBoxCheckedChanged;
            });
        }

        /// <inheritdoc />
        public void SetImage(Image image)
        {
            this.InvokeIfNeeded(() => this.labelImageBox.Image = image);
        }

        /// <inheritdoc />
        public void SetViewState(ViewState viewState)
        {
            this.SetViewState(viewState, null);
        }

        /// <inheritdoc />
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            this.InvokeIfNeeded(() =>
            {
                bool properties = viewState != ViewState.Inactivated && viewState != ViewState.Blank;
                bool warningWithoutProperties = viewState == ViewState.WarningWithoutProperties;
                this.initializationPanel.Visible = viewState == ViewState.Inactivated;
                this.plugInOverview.WarningVisible = warningWithoutProperties;
                this.plugInOverview.NoteText = warningWithoutProperties ? warningMessage : string.Empty;
                this.warningLabel.NoteText = warningMessage ?? string.Empty;
                this.warningLabel.Visible = viewState == ViewState.Warning;
                this.pluginProperties.Visible = properties;
                this.factoriesSection.Visible = properties && !warningWithoutProperties;
                this.missingDataSection.Visible = properties && !warningWithoutProperties;
                this.navigationStrip.Visible = !warningWithoutProperties;
                if (warningWithoutProperties)
                {
                    this.labelImageBox.Image = null;
                }
            });
        }

        /// <inheritdoc />
        public void ShowPrintingSettingsDialog(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings, TypeLabelPrintingSettings defaultPrintingSettings, bool printingConfirmationDialogEnabled)
        {
            this.InvokeIfNeeded(() =>
            {
                using (PrintingSettingsView view = new PrintingSettingsView(selectedPrinter, printingSettings, defaultPrintingSettings, printingConfirmationDialogEnabled, this.printButton.Enabled))
                {
                    if (this.formHost.ShowDialog(view) == DialogResult.OK)
                    {
                        this.Presenter.HandlePrintingSettingsChanged(view.SelectedPrinter, view.SelectedOffsetX, view.SelectedOffsetY, view.SelectedMultiplier, view.ShowPrintingConfirmation, view.PrintSelected);
                    }
                }
            });
        }

        /// <inheritdoc />
        public void ShowLoadFactoriesSpinner(Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>> loadFactoriesOperation, string spinnerStatusMessage)
        {
            this.InvokeIfNeeded(() =>
            {
                using (var view = new SpinnerView<IDictionary<FactoryInfo, ICollection<FactoryInfo>>>(loadFactoriesOperation))
                {
                    view.StatusMessage = spinnerStatusMessage;
                    this.formHost.ShowDialog(view);
                    this.Presenter.HandleLoadFactoriesCompleted(view.Result);
                }
            });
        }

        /// <inheritdoc />
        public DialogResult ShowWarningDialog(string message, string caption)
        {
            return (DialogResult)this.Invoke(new PropertyInvoker<DialogResult>(() => this.formHost.ShowDialog(new WarningDialog(message, caption, MessageBoxButtons.YesNo))));
        }

        /// <inheritdoc />
        public void ShowErrorDialog(string message, string caption)
        {
            this.InvokeIfNeeded(() => this.formHost.ShowMessageDialog(caption, message));
        }

        /// <inheritdoc />
        public void ShowConfirmationDialog(string message, string header, string caption)
        {
            this.InvokeIfNeeded(() =>
            {
                using (ConfirmationDialog view = new ConfirmationDialog())
                {
                    ((IConfirmationDialog)view).SetConfirmationText(message, header, caption);
                    this.formHost.ShowDialog(view);
                    this.Presenter.HandleShowConfirmationFlagChanged(!((IConfirmationDialog)view).DoNotShowAgain);
                }
            });
        }

        private void HandleAutoGenerateCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.Presenter.HandleAutoGenerationFlagChanged(this.autoGenerateCheckBox.Checked);
        }

        private static void SetUpSection(Section section, string text, Control content, int height)
        {
            section.Dock = DockStyle.Top;
            section.Header.Text = text;
            section.InternalPanel.Controls.Add(content);
            section.InternalPanel.Size = new Size(451, height);
            section.Size = new Size(451, height + 26);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.plugInOverview.Dock = DockStyle.Top;
            this.plugInOverview.AutoSize = true;
            this.plugInOverview.WarningVisible = false;

            CareSuiteButton generateButton = new CareSuiteButton { Text = "&Generate type labels", Location = new Point(0, 13), Size = new Size(164, 35) };
            generateButton.Click += (sender, e) => this.Presenter.HandleGenerateTypeLabelsButtonClick();
            this.initializationPanel.Controls.Add(generateButton);
            this.initializationPanel.Dock = DockStyle.Top;
            this.initializationPanel.Height = 53;

            this.navigationStrip.Location = new Point(262, 0);
            this.labelImageBox.Location = new Point(32, 49);
            this.labelImageBox.Size = new Size(364, 236);
            this.labelImageBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.warningLabel.Location = new Point(32, 295);
            this.warningLabel.Size = new Size(364, 37);
            this.warningLabel.Visible = false;
            Panel labels = new Panel { Dock = DockStyle.Fill };
            labels.Controls.AddRange(new Control[] { this.navigationStrip, this.labelImageBox, this.warningLabel });
            this.factoryInfoSelector.Location = new Point(3, 11);
            this.parametersGrid.Dock = DockStyle.Fill;
            this.parametersGrid.RowsVisible = 5;
            SetUpSection(this.missingDataSection, "Missing data", this.parametersGrid, 145);
            SetUpSection(this.factoriesSection, "Factories selection", this.factoryInfoSelector, 89);
            SetUpSection(this.labelsSection, "Labels", labels, 341);
            this.pluginProperties.AutoScroll = true;
            this.pluginProperties.Dock = DockStyle.Fill;
            this.pluginProperties.Visible = false;
            this.pluginProperties.Controls.AddRange(new Control[] { this.missingDataSection, this.factoriesSection, this.labelsSection });

            this.autoGenerateCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            this.autoGenerateCheckBox.Text = "Generate labels automatically";
            this.autoGenerateCheckBox.AutoSize = true;
            this.autoGenerateCheckBox.Location = new Point(13, 20);
            this.autoGenerateCheckBox.CheckedChanged += this.HandleAutoGenerateCheckBoxCheckedChanged;
            this.printButton.Text = "&Print";
            this.printButton.Dock = DockStyle.Right;
            this.printButton.Size = new Size(94, 35);
            this.printButton.Enabled = false;
            this.printButton.Click += (sender, e) => this.Presenter.HandlePrintButtonClicked();
            this.settingsButton.Text = "&Settings...";
            this.settingsButton.Dock = DockStyle.Right;
            this.settingsButton.Size = new Size(94, 35);
            this.settingsButton.Click += (sender, e) => this.Presenter.HandlePrintingSettingsButtonClick();
            this.careSuiteButtonPanel.Controls.AddRange(new Control[] { this.autoGenerateCheckBox, this.settingsButton, this.printButton });

            this.panel1.Controls.AddRange(new Control[] { this.initializationPanel, this.pluginProperties, this.plugInOverview });
            this.Name = "TypeLabelPrintArea";
            this.ResumeLayout(false);
        }
    }
}
