/*
 * Windows Forms view for manual type label printing. The constructor builds a model and a
 * presenter. Button, checkbox, combo box and grid-selection events are passed to that presenter,
 * and the presenter calls back into the view's setters to drive visibility, warnings, dialogs and
 * the installed data package grid. Most public members check InvokeRequired or go through
 * InvokeIfNeeded, so calls from worker threads are re-run on the control's UI thread. The grid is
 * filled by SetDataPackages and filtered per column. The DataPackage tagged on the selected row is
 * cached for the presenter to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.Plugin;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.RD.PlugIn.Attributes;
using Section = Nokia.CareSuite.UI.Controls.Plugin.Section;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    /// <summary>
    /// Main typelabel printing UI.
    /// </summary>
    [PlugIn]
    [Feature("Type Label Printing", typeof(Resources), "TypeLabelPrinting_DisplayName", "TypeLabelPrintingIcon")]
    [FeatureImplementation("Manual")]
    public sealed class ManualTypeLabelPrintView : PlugInArea, IManualTypeLabelPrintView, IActivatable
    {
        /// <summary>
        /// Presenter for the view.
        /// </summary>
        private readonly ManualTypeLabelPrintPresenter presenter;

        /// <summary>
        /// Object used to show the dialog boxes for the different views.
        /// </summary>
        private readonly IFormHost formHost;

        /// <summary>
        /// Gets the selected data package.
        /// </summary>
        private DataPackage selectedDataPackage;

        /// <summary>
        /// Connection handed to the constructor, stored unchanged and exposed through
        /// SelectedConnection; it is also passed to the model at construction.
        /// </summary>
        private readonly ISelectedConnection selectedConnection;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualTypeLabelPrintView"/> class.
        /// </summary>
        /// <param name="selectedConnection">Handles the selected connection to the phone.</param>
        /// <param name="selectedProduct">Handles the selected product.</param>
        /// <param name="dataPackageAccess">Handles the access to the data packages.</param>
        /// <param name="dataPackageDownload">Handles the download of the data packages.</param>
        /// <param name="dataPackage">Contains all the required information about the data packages.</param>
        /// <param name="actionReporting">Object used to report ManualTypelabelPrint plug-in actions.</param>
        /// <param name="preferences">Provides access to the preferences.</param>
        /// <param name="formHost">Object used to show the dialog boxes for the different views.</param>
        [CLSCompliant(false)]
        public ManualTypeLabelPrintView(ISelectedConnection selectedConnection, ProductSelection.ISelectedProduct selectedProduct, IDataPackageAccess dataPackageAccess, IDataPackageDownload dataPackageDownload, DataPackages.IDataPackage dataPackage, Nokia.CareSuite.Reporting.ActionReporting.IActionReporting actionReporting, Preferences.IPreferences preferences, FormHost.IFormHost formHost)
        {
            // Creates the designer controls first; every later line in the constructor configures
            // controls that only exist after this call.
            InitializeComponent();

            // Fix the height of InstalledDataPackages grid to exactly fit headers + 7 rows
            this.dgvDataPackages.MinimumSize = new Size(0, this.dgvDataPackages.ColumnHeadersHeight + 7 * this.dgvDataPackages.RowTemplate.Height);
            // Minimum and maximum are both set to the same height, so the grid height is fixed.
            // With 45-pixel headers and 22-pixel rows, both bounds come to 45 + 7 × 22 = 199. A
            // width of 0 leaves the width unconstrained. This overrides the sizes the designer
            // set.
            this.dgvDataPackages.MaximumSize = new Size(0, this.dgvDataPackages.ColumnHeadersHeight + 7 * this.dgvDataPackages.RowTemplate.Height);

            ckAutoVariantsUpdate.Adapter = CareSuiteCheckBoxAdapter.Instance;

            PlugInName = Resources.TypeLabelPrinting_DisplayName;

            // Create a new model and a presenter
            IManualTypeLabelPrintModel model = new ManualTypeLabelPrintModel(selectedConnection, selectedProduct, dataPackageAccess, dataPackageDownload, dataPackage, new ManualTypeLabelPrintPreferences(preferences));
            presenter = new ManualTypeLabelPrintPresenter(this, model, actionReporting);
            // The form host is kept for every modal dialog the view opens later.
            this.formHost = formHost;
            this.selectedConnection = selectedConnection;
            this.PlugInName = Resources.TypeLabelPrinting_DisplayName;
            // Replaces the designer's placeholder overview text with the localized resource text.
            this.plugInOverview.OverviewText = Resources.TypeLabelPrinting_OverviewText;
            this.AutoGenerateCheckBox.Adapter = CareSuiteCheckBoxAdapter.Instance;
            // Selects the first designer item, "Type Label". Moving from no selection to index 0
            // fires LabelSelectionComboBox_SelectedIndexChanged, so the presenter learns the
            // initial label choice during construction.
            this.LabelSelectionComboBox.SelectedIndex = 0;
            // Each scroll of the properties panel gives the panel the input focus.
            this.pluginProperties.Scroll += (sender, e) => this.pluginProperties.Focus();
        }

        /// <summary>
        /// Gets or sets a value indicating whether printing is enabled or not.
        /// </summary>
        /// <value><c>true</c> if printing is enabled; <c>false</c> otherwise.</value>
        public bool PrintingEnabled
        {
            // Reads the enabled state of the Print button; this state is also passed into the
            // printing settings dialog.
            get
            {
                if (InvokeRequired)
                {
                    // Off the UI thread, the getter re-runs itself through Invoke and unboxes the
                    // object that Invoke returns.
                    return (bool)Invoke(new PropertyInvoker<bool>(() => PrintingEnabled));
                }

                return printButton.Enabled;
            }

            set 
            {
                if (InvokeRequired)
                {
                    // The setter re-runs itself on the UI thread with the captured value and
                    // returns, so the control is only touched on its own thread.
                    Invoke(new MethodInvoker(() => { PrintingEnabled = value; }));
                    return;
                }

                printButton.Enabled = value; 
            }
        }

        /// <summary>
        /// Gets the factory information selector instance holding factory information
        /// </summary>
        public IFactoryInfoSelector FactoryInfoSelector
        {
            // Hands the presenter the factory selector control hosted in the Factories section.
            get
            {
                if (InvokeRequired)
                {
                    // Same marshaling pattern as PrintingEnabled: Invoke returns object, which is
                    // cast back to the interface.
                    return (IFactoryInfoSelector)Invoke(new PropertyInvoker<IFactoryInfoSelector>(() => FactoryInfoSelector));
                }

                return factoryInfoSelector;
            }
        }

        /// <summary>
        /// Gets the UI component for managing the list of data packages to print labels for
        /// </summary>
        public INavigationStrip NavigationStrip
        {
            // Exposes the navigation strip in the Labels section, which SetViewState shows or
            // hides by state.
            get
            {
                if (InvokeRequired)
                {
                    return (INavigationStrip)Invoke(new PropertyInvoker<INavigationStrip>(() => NavigationStrip));
                }

                return navigationStrip;
            }
        }

        /// <summary>
        /// Gets the grid to manage the missing required print parameters
        /// </summary>
        public IParametersGrid ParametersGrid
        {
            // Exposes the grid of missing print parameters inside the Missing data section.
            get
            {
                if (InvokeRequired)
                {
                    return (IParametersGrid)Invoke(new PropertyInvoker<IParametersGrid>(() => ParametersGrid));
                }

                return parametersGrid;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the parameters grid with missing print parameters is visible or not
        /// </summary>
        /// <value><c>true</c> if missing parameters grid is visible; <c>false</c> otherwise.</value>
        public bool ParametersGridVisible
        {
            // Visibility is read from and written to the whole Missing data section, not the grid
            // itself.
            get
            {
                if (InvokeRequired)
                {
                    return (bool)Invoke(new PropertyInvoker<bool>(() => ParametersGridVisible));
                }

                // Returns the section's Visible flag. In WinForms this reads false while any
                // parent, such as pluginProperties, is hidden.
                return MissingDataSection.Visible;
            }

            set
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => { ParametersGridVisible = value; }));
                    return;
                }

                // SetViewState also writes this flag in every state except Inactivated and Blank,
                // so a later state change can override what is set here.
                MissingDataSection.Visible = value;
            }
        }

        /// <summary>
        /// Sets a value indicating whether data package update is possible.
        /// </summary>
        /// <value><c>true</c> if update is possible; <c>false</c> otherwise.</value>
        public bool UpdateEnabled
        {
            // Write-only. The enabled state goes to the "Update list" button, whose click asks the
            // presenter to refresh the grid.
            set
            {
                this.InvokeIfNeeded(() => btnDataPackagesUpdate.Enabled = value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the automatic data package update is selected.
        /// </summary>
        /// <value><c>true</c> if automatic data package update is selected; <c>false</c> otherwise.</value>
        public bool AutomaticUpdate
        {
            get
            {
                // Captured local that the lambda writes into. It starts as false, so false is
                // returned if the lambda assigns nothing.
                bool automaticUpdate = false;

                // The checkbox is read inside InvokeIfNeeded, because the lambda cannot return a
                // value directly.
                this.InvokeIfNeeded(() => automaticUpdate = ckAutoVariantsUpdate.Checked);

                return automaticUpdate;
            }

            set 
            {
                this.InvokeIfNeeded(() => ckAutoVariantsUpdate.Checked = value);
            }
        }

        /// <summary>
        /// Gets the selected connectivity method for the current product.
        /// </summary>
        public ISelectedConnection SelectedConnection
        {
            // Although the field is readonly and set once in the constructor, it is read through
            // InvokeIfNeeded like the other accessors.
            get
            {
                ISelectedConnection currentSelectedConnection = null;
                this.InvokeIfNeeded(() => currentSelectedConnection = this.selectedConnection);
                return currentSelectedConnection;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the view is visible.
        /// </summary>
        bool IManualTypeLabelPrintView.Visible
        {
            get
            {
                // Explicit interface member that returns the control's own Visible flag without
                // marshaling to the UI thread.
                return base.Visible;
            }
        }

        #region Public Methods

        /// <summary>
        /// Call Activate presenter and manager when ManualTypeLabelPrint Plug In become active
        /// </summary>
        void IActivatable.Activate()
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                // Re-enters the explicit interface method through a cast, because explicit
                // implementations cannot be called by name on this.
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }

            // Activation work is done by the presenter; the view only makes sure it runs on the UI
            // thread.
            this.presenter.Activate();
        }

        /// <summary>
        /// Call Deactivate presenter and manager when ManualTypeLabelPrint Plug In become deactive
        /// </summary>
        void IActivatable.Deactivate()
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }
            
            // Deactivation, like activation, is passed to the presenter on the UI thread.
            this.presenter.Deactivate();
        }

        /// <summary>
        /// Sets the warning message shown to user.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="hideProperties">if set to <c>true</c> hide plugin properties. Otherwise show plugin properties.</param>
        public void SetWarningMessage(string message, bool hideProperties)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                // The lambda captures both arguments, so the re-run on the UI thread sees the same
                // message and flag.
                Invoke(new MethodInvoker(() => this.SetWarningMessage(message, hideProperties)));
                return;
            }

            // A null or empty message means "no warning".
            bool showWarning = !String.IsNullOrEmpty(message);

            this.plugInOverview.WarningVisible = showWarning;
            // Null is replaced with an empty string, so the note text is never set to null.
            this.plugInOverview.NoteText = message ?? string.Empty;

            // Properties stay visible unless a warning is shown and hiding was requested. For
            // example, a message "X" with hideProperties true hides them; an empty message with
            // hideProperties true still shows them.
            this.pluginProperties.Visible = !showWarning || !hideProperties;
        }

        /// <summary>
        /// Gets the selected data package.
        /// </summary>
        /// <value>The selected data package.</value>
        public DataPackage SelectedDataPackage
        {
            // Returns the value cached by SetSelectedDataPackage on the last grid selection
            // change. It is read without marshaling and is null when no row is selected.
            get
            {
                return this.selectedDataPackage;
            }
        }

        /// <summary>
        /// Sets the automatically generate type labels checkbox.
        /// </summary>
        /// <param name="checkedState">if set to <c>true</c> [checked state].</param>
        public void SetAutoGenerateCheckBox(bool checkedState)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                // Off the UI thread the call is re-queued, and the else branch below runs on the
                // second pass.
                Invoke(new MethodInvoker(() => this.SetAutoGenerateCheckBox(checkedState)));
                return;
            }
            else
            {
                // The handler is detached before the programmatic change so that setting Checked
                // does not echo back to the presenter as a user action.
                this.AutoGenerateCheckBox.CheckedChanged -= this.HandleAutoGenerateCheckBoxCheckedChanged;
                this.AutoGenerateCheckBox.Checked = checkedState;
                // Re-attached after the change, so later clicks by the user reach
                // HandleAutoGenerationFlagChanged again.
                this.AutoGenerateCheckBox.CheckedChanged += this.HandleAutoGenerateCheckBoxCheckedChanged;
            }
        }

        /// <summary>
        /// Sets the image.
        /// </summary>
        /// <param name="image">The image.</param>
        public void SetImage(Image image)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => this.SetImage(image)));
                return;
            }

            // The picture box zooms the image to fit its 364 × 236 area. Passing null clears it,
            // which WarningWithoutProperties relies on.
            this.labelImageBox.Image = image;
        }

        /// <inheritdoc/>
        public void SetViewState(ViewState viewState)
        {
            // Convenience overload that passes a null warning message.
            SetViewState(viewState, null);
        }

        /// <inheritdoc/>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetViewState(viewState, warningMessage)));
                return;
            }

            // Each case sets a fixed visibility layout; a ViewState value not listed here leaves
            // the view unchanged. Inactivated and Blank do not touch the Missing data, Factories
            // or Labels sections or the inline warning, so these keep whatever an earlier state
            // set.
            switch (viewState)
            {
                // Shows the initialization panel with the Generate button and hides the properties
                // panel and the overview warning.
                case ViewState.Inactivated:
                    this.plugInOverview.WarningVisible = false;
                    this.pluginProperties.Visible = false;
                    this.initializationPanel.Visible = true;
                    this.dataPackageSection.Visible = true;
                    this.navigationStrip.Visible = true;
                    break;
                // Like Inactivated, but the initialization panel is hidden too, leaving only the
                // overview and nothing to act on.
                case ViewState.Blank:
                    this.plugInOverview.WarningVisible = false;
                    this.initializationPanel.Visible = false;
                    this.pluginProperties.Visible = false;
                    this.dataPackageSection.Visible = true;
                    this.navigationStrip.Visible = true;
                    break;
                // Full layout: every property section is shown, and both the overview warning and
                // the inline warning in the Labels section are hidden.
                case ViewState.Normal:
                    this.plugInOverview.WarningVisible = false;
                    this.initializationPanel.Visible = false;
                    this.WarningLabel.Visible = false;
                    this.pluginProperties.Visible = true;
                    this.MissingDataSection.Visible = true;
                    this.FactoriesSection.Visible = true;
                    this.LabelsSection.Visible = true;
                    this.dataPackageSection.Visible = true;
                    this.navigationStrip.Visible = true;
                    break;
                // Same sections as Normal, but the warning text goes to the inline note inside the
                // Labels section while the overview warning stays hidden.
                case ViewState.Warning:
                    this.initializationPanel.Visible = false;
                    this.plugInOverview.WarningVisible = false;
                    this.WarningLabel.NoteText = warningMessage;
                    this.WarningLabel.Visible = true;
                    this.pluginProperties.Visible = true;
                    this.MissingDataSection.Visible = true;
                    this.FactoriesSection.Visible = true;
                    this.LabelsSection.Visible = true;
                    this.dataPackageSection.Visible = true;
                    this.navigationStrip.Visible = true;
                    break;
                // Hides all property sections, the data package section and the navigation strip,
                // leaving only the overview with the warning text.
                case ViewState.WarningWithoutDataPackageSection:
                    this.initializationPanel.Visible = false;
                    this.plugInOverview.WarningVisible = true;
                    this.plugInOverview.NoteText = warningMessage;
                    this.WarningLabel.Visible = false;
                    this.pluginProperties.Visible = false;
                    this.MissingDataSection.Visible = false;
                    this.FactoriesSection.Visible = false;
                    this.LabelsSection.Visible = false;
                    this.dataPackageSection.Visible = false;
                    this.navigationStrip.Visible = false;
                    break;
                // Shows the warning in the overview and keeps the properties panel, but only the
                // Labels and data package sections stay visible, without the navigation strip or
                // missing-parameter and factory sections.
                case ViewState.WarningWithoutProperties:
                    this.initializationPanel.Visible = false;
                    this.plugInOverview.NoteText = warningMessage;
                    this.plugInOverview.WarningVisible = true;
                    this.pluginProperties.Visible = true;
                    this.MissingDataSection.Visible = false;
                    this.FactoriesSection.Visible = false;
                    this.LabelsSection.Visible = true;
                    // Called directly because this already runs on the UI thread, so SetImage
                    // skips its own Invoke.
                    this.SetImage(null);   // Clears label image if not found
                    this.WarningLabel.Visible = false;
                    this.dataPackageSection.Visible = true;
                    this.navigationStrip.Visible = false;
                    // Resize the overview panel to its preferred size to avoid a scrollbar.
                    this.plugInOverview.InternalPanel.Size = this.plugInOverview.InternalPanel.PreferredSize;
                    break;
            }
        }

        /// <summary>
        /// Shows the printing settings dialog.
        /// </summary>
        /// <param name="selectedPrinter">Name of selected printer</param>
        /// <param name="printingSettings">Current printing settings</param>
        /// <param name="defaultPrintingSettings">The default printing settings</param>
        /// <param name="printingConfirmationDialogEnabled">if set to <c>true</c> [printing confirmation dialog enabled].</param>
        public void ShowPrintingSettingsDialog(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings, TypeLabelPrintingSettings defaultPrintingSettings, bool printingConfirmationDialogEnabled)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                // All four arguments are captured, so the dialog opens on the UI thread with the
                // same values.
                Invoke(new MethodInvoker(() => this.ShowPrintingSettingsDialog(selectedPrinter, printingSettings, defaultPrintingSettings, printingConfirmationDialogEnabled)));
                return;
            }

            // The dialog receives the current Print button state along with the settings. The
            // using block disposes it once the result has been read.
            using (IPrintingSettingsView view = new PrintingSettingsView(selectedPrinter, printingSettings, defaultPrintingSettings, printingConfirmationDialogEnabled, this.PrintingEnabled))
            {
                // Only an OK result is forwarded; any other result leaves the settings unchanged.
                if (this.formHost.ShowDialog((PrintingSettingsView)view) == DialogResult.OK)
                {
                    // The chosen printer, offsets, multiplier, confirmation flag and
                    // print-selected flag are read from the dialog before it is disposed.
                    this.presenter.HandlePrintingSettingsChanged(view.SelectedPrinter, view.SelectedOffsetX, view.SelectedOffsetY, view.SelectedMultiplier, view.ShowPrintingConfirmation, view.PrintSelected);
                }
            }
        }

        /// <summary>
        /// Shows the load factories spinner.
        /// </summary>
        /// <param name="loadFactoriesOperation">Load list of factories from CPR data - operation to be performed in the spinner.</param>
        /// <param name="spinnerStatusMessage">Text displayed in spinner while operation is executed.</param>
        public void ShowLoadFactoriesSpinner(Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>> loadFactoriesOperation, string spinnerStatusMessage)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ShowLoadFactoriesSpinner(loadFactoriesOperation, spinnerStatusMessage)));
                return;
            }

            // The spinner dialog is built around the factory-loading operation, and its Result
            // holds the factory map that the operation produces.
            using (SpinnerView<IDictionary<FactoryInfo, ICollection<FactoryInfo>>> view = new SpinnerView<IDictionary<FactoryInfo, ICollection<FactoryInfo>>>(loadFactoriesOperation))
            {
                view.StatusMessage = spinnerStatusMessage;
                // The dialog's return value is ignored; whatever it returns, the presenter is
                // handed view.Result next.
                this.formHost.ShowDialog(view);
                // The result is read inside the using block, before the spinner view is disposed.
                this.presenter.HandleLoadFactoriesCompleted(view.Result);
            }
        }
        
        /// <summary>
        /// Shows the warning dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="caption">The caption.</param>
        /// <returns>
        /// The result of the dialog
        /// </returns>
        public DialogResult ShowWarningDialog(string message, string caption)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                // Unlike the void dialogs, the result has to travel back across threads, so the
                // call is wrapped in a PropertyInvoker and the returned object is cast back.
                return (DialogResult)Invoke(new PropertyInvoker<DialogResult>(() => ShowWarningDialog(message, caption)));
            }

            // Yes/No warning dialog; the form host's DialogResult is returned to the caller as is.
            return this.formHost.ShowDialog(new WarningDialog(message, caption, MessageBoxButtons.YesNo));
        }

        /// <summary>
        /// Shows the error message.
        /// </summary>
        /// <param name="message">The error description.</param>
        /// <param name="caption">The title of the message box.</param>
        public void ShowErrorDialog(string message, string caption)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => this.ShowErrorDialog(message, caption)));
                return;
            }

            // The form host's call takes the caption first and the message second, the reverse of
            // this method's parameter order.
            this.formHost.ShowMessageDialog(caption, message);
        }

        /// <summary>
        /// Show confirmation dialog with a message and checkbox for suppressing the confirmation dialog when saving label
        /// </summary>
        /// <param name="message">The text displayed in dialog message area</param>
        /// <param name="header">The text displayed on top of checkbox</param>
        /// <param name="caption">The text displayed in title bar of dialog</param>
        public void ShowConfirmationDialog(string message, string header, string caption)
        {
            // Ensure this is always running on the correct thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ShowConfirmationDialog(message, header, caption)));
                return;
            }

            // The dialog is created through its interface and disposed by the using block after
            // the checkbox state has been read.
            using (IConfirmationDialog view = new ConfirmationDialog())
            {
                // Fills in the message, checkbox header and title before the dialog is shown.
                view.SetConfirmationText(message, header, caption);
                this.formHost.ShowDialog((ConfirmationDialog)view);
                // The checkbox means "do not show again", so its value is inverted: checked tells
                // the presenter to stop showing the confirmation.
                this.presenter.HandleShowConfirmationFlagChanged(!view.DoNotShowAgain);
            }
        }

        /// <summary>
        /// Clear all filters in filtered columns
        /// </summary>
        public void ClearInstalledDataPackagesFilters()
        {
            // Empties the text of all four filter boxes; the image column has no filter.
            this.InvokeIfNeeded(() =>
            {
                this.ProductCode.FilterControl.Text = string.Empty;
                this.VariantName.FilterControl.Text = string.Empty;
                this.SoftwareVersion.FilterControl.Text = string.Empty;
                this.LocalPath.FilterControl.Text = string.Empty;
            });
        }

        /// <summary>
        /// Clear all rows from Installed data packages Grid
        /// </summary>
        public void ClearInstalledDataPackages()
        {
            this.InvokeIfNeeded(() =>
            {
                // Removes every row. Any cached SelectedDataPackage remains until the next
                // selection change updates it.
                this.dgvDataPackages.Rows.Clear();
            }); 
        }

        /// <summary>
        /// Sets the data packages update progress.
        /// </summary>
        /// <param name="visible">If the label is visible.</param>
        public void SetInformationPictureBoxVisible(bool visible)
        {
            // Shows or hides the small picture box next to the "receiving data packages" label.
            this.InvokeIfNeeded(() => this.receivingDataPackagesPictureBox.Visible = visible);
        }

        /// <summary>
        /// Sets the information label visibility.
        /// </summary>
        /// <param name="visible">Label visibility.</param>
        public void SetInformationLabelVisible(bool visible)
        {
            this.InvokeIfNeeded(() => this.receivingDataPackagesLabel.Visible = visible);
        }

        /// <summary>
        /// Sets the more link visibility.
        /// </summary>
        /// <param name="visible">The visible.</param>
        public void SetMoreLinkVisible(bool visible)
        {
            this.InvokeIfNeeded(() => this.moreLink.Visible = visible);
        }

        /// <summary>
        /// Creates a scheduler that executes tasks on the UI thread.
        /// </summary>
        /// <returns>An instance of TaskScheduler.</returns>
        public TaskScheduler CreateTaskScheduler()
        {
            // Returns a scheduler bound to the UI thread's synchronization context.
            TaskScheduler scheduler = null;
            // TaskScheduler.FromCurrentSynchronizationContext uses the calling thread's context,
            // which is why it must run on the UI thread. Tasks scheduled on the result then run on
            // that thread.
            this.InvokeIfNeeded(() => scheduler = TaskScheduler.FromCurrentSynchronizationContext());
            // Returns the scheduler the lambda stored; it stays null if the lambda assigned
            // nothing.
            return scheduler;
        }

        /// <summary>
        /// Sets the information label text.
        /// </summary>
        /// <param name="text">The text.</param>
        public void SetInformationLabelText(string text)
        {
            this.InvokeIfNeeded(() => this.receivingDataPackagesLabel.Text = text);
        }

        /// <summary>
        /// Sets the information label tool tip text.
        /// </summary>
        /// <param name="text">The text.</param>
        public void SetInformationLabelToolTipText(string text)
        {
            // The tooltip is attached to the receiving-data-packages label through the shared
            // ToolTip component.
            this.InvokeIfNeeded(() => this.toolTip1.SetToolTip(this.receivingDataPackagesLabel, text));
        }

        /// <summary>
        /// Update installed data package information.
        /// </summary>
        /// <param name="dataPackages">Installed data packages.</param>
        public void SetDataPackages(IEnumerable<DataPackage> dataPackages)
        {
            // Rebuilds the grid from scratch, then reapplies the current column filters so that
            // new rows obey them.
            this.InvokeIfNeeded(() =>
            {
                this.dgvDataPackages.Rows.Clear();
                // LINQ GroupBy keeps the order in which product codes first appear in the input,
                // so product blocks follow the input order.
                foreach (var group in dataPackages.GroupBy(s => s.ProductCode))
                {
                    // Within a product, supported software versions come first, sorted descending
                    // by DefaultDataPackageComparer. For input A1, B1, A2, A3, where A2's version
                    // is unsupported, the rows are A1 and A3 in comparer order, then A2, then B1.
                    foreach (var dataPackage in group.Where(dp => DataPackageUtility.IsSupportedSoftwareVersion(dp.SoftwareVersion)).OrderByDescending(s => s, new DefaultDataPackageComparer()))
                    {
                        this.AddDataPackageRow(dataPackage);
                    }
                    // Packages with unsupported versions are placed after the sorted ones, in
                    // their original input order.
                    foreach (var dataPackage in group.Where(dp => !DataPackageUtility.IsSupportedSoftwareVersion(dp.SoftwareVersion)))
                    {
                        this.AddDataPackageRow(dataPackage);
                    }
                }
                // Filtering runs once after all rows are added; the sender and arguments are
                // placeholders, because the handler uses neither.
                this.OnFilterTextChanged(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Adjust the columns of all installed data packages.
        /// </summary>
        public void AdjustInstalledDataPackagesView()
        {
            // Sizes each of the four text columns to the preferred width of all its cells,
            // including the header. The image column keeps its fixed 20-pixel width.
            this.InvokeIfNeeded(() =>
            {
                // Bug 61664: Last columns does not fill the whole list/datagridview
                int productCodeWidth = this.dgvDataPackages.Columns[ProductCode.Name].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                // Setting MinimumWidth as well as Width stops the column from being shrunk below
                // its content width later.
                this.dgvDataPackages.Columns[ProductCode.Name].MinimumWidth = productCodeWidth;
                this.dgvDataPackages.Columns[ProductCode.Name].Width = productCodeWidth;

                // GetPreferredWidth with true uses each row's current height, so the width depends
                // on the rows present at the time of the call.
                int softwareVersionWidth = this.dgvDataPackages.Columns[SoftwareVersion.Name].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                this.dgvDataPackages.Columns[SoftwareVersion.Name].MinimumWidth = softwareVersionWidth;
                this.dgvDataPackages.Columns[SoftwareVersion.Name].Width = softwareVersionWidth;

                int variantNameWidth = this.dgvDataPackages.Columns[VariantName.Name].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                this.dgvDataPackages.Columns[VariantName.Name].MinimumWidth = variantNameWidth;
                this.dgvDataPackages.Columns[VariantName.Name].Width = variantNameWidth;

                // The path column is set the same way, even though the designer marks it to fill
                // the remaining grid width.
                int localPathWidth = this.dgvDataPackages.Columns[LocalPath.Name].GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                this.dgvDataPackages.Columns[LocalPath.Name].MinimumWidth = localPathWidth;
                this.dgvDataPackages.Columns[LocalPath.Name].Width = localPathWidth;
            });
        }

        /// <summary>
        /// Called when [filter text changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnFilterTextChanged(object sender, EventArgs e)
        {
            // Show a row only if the text is matched within the text portion of the row.
            foreach (DataGridViewRow row in this.dgvDataPackages.Rows)
            {
                // Case-insensitive substring match. An empty filter matches every row, because
                // IndexOf with an empty string returns 0. For example, the filter "rm-" matches
                // "RM-1234".
                bool isProductCodeMatched = row.Cells[this.ProductCode.Name].Value.ToString().IndexOf(this.ProductCode.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                bool isSoftwareVersionMatched = row.Cells[this.SoftwareVersion.Name].Value.ToString().IndexOf(this.SoftwareVersion.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                bool isVariantNameMatched = row.Cells[this.VariantName.Name].Value.ToString().IndexOf(this.VariantName.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                bool isLocalPathMatched = row.Cells[this.LocalPath.Name].Value.ToString().IndexOf(this.LocalPath.FilterControl.Text, StringComparison.OrdinalIgnoreCase) >= 0;

                // A row stays visible only when all four column filters match.
                if (isProductCodeMatched && isLocalPathMatched && isSoftwareVersionMatched && isVariantNameMatched)
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = false;
                    // A hidden row is also deselected, so the cached selection cannot point at a
                    // row the user can no longer see.
                    row.Selected = false;
                }
            }
        }

        /// <summary>
        /// Set the DataPackageUpdate information picture bitmap
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        public void SetInformationPictureBoxBitmap(Bitmap bitmap)
        {
            // Sets the image shown in the picture box next to the receiving-data-packages label.
            this.InvokeIfNeeded(() => this.receivingDataPackagesPictureBox.Image = bitmap);
        }

        #endregion Public Methods

        /// <summary>
        /// Adds the data package row.
        /// </summary>
        /// <param name="dataPackage">The data package.</param>
        private void AddDataPackageRow(DataPackage dataPackage)
        {
            // Wrapped in InvokeIfNeeded although SetDataPackages already calls it from inside its
            // own UI-thread lambda.
            this.InvokeIfNeeded(() =>
            {
                DataGridViewRow row = new DataGridViewRow();
                // Creates one cell per grid column, so the indexes below follow the column order
                // OnlineAvailable, ProductCode, SoftwareVersion, VariantName, LocalPath.
                row.CreateCells(this.dgvDataPackages);

                // The unknown-availability icon and tooltip are the defaults for any OnlineStatus
                // not handled by the switch.
                Bitmap image = Resources.DataPackageUnknownOnlineAvailability;
                string tooltip = Resources.Browser_DataPackagesGrid_UnknownOnlineAvailability;
                switch (dataPackage.OnlineStatus)
                {
                    case OnlineStatus.Available:
                        image = Resources.DataPackageAvailableOnline;
                        tooltip = Resources.Browser_DataPackagesGrid_OnlineAvailable;
                        break;
                    case OnlineStatus.NotAvailable:
                        image = Resources.DataPackageAvailableOffline;
                        tooltip = Resources.Browser_DataPackagesGrid_OfflineAvailable;
                        break;
                }

                // Cell 0 is the image column; its tooltip explains the availability icon.
                row.Cells[0].Value = image;
                row.Cells[0].ToolTipText = tooltip;
                row.Cells[1].Value = dataPackage.ProductCode;
                row.Cells[2].Value = dataPackage.SoftwareVersion;
                row.Cells[3].Value = dataPackage.VariantDescription;
                row.Cells[4].Value = dataPackage.VplPath;
                // The DataPackage itself is stored on the row, and SetSelectedDataPackage casts it
                // back from here.
                row.Tag = dataPackage;

                this.dgvDataPackages.Rows.Add(row);
            });
        }

        /// <summary>
        /// Handles the settings button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleSettingsButtonClick(object sender, EventArgs e)
        {
            // The view does no settings work here; the presenter decides what to do and may call
            // ShowPrintingSettingsDialog back.
            this.presenter.HandlePrintingSettingsButtonClick();
        }

        /// <summary>
        /// Handles the print button clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandlePrintButtonClicked(object sender, EventArgs e)
        {
            // The Print button starts out disabled in the designer, so this only fires after
            // PrintingEnabled has been set to true.
            this.presenter.HandlePrintButtonClicked();
        }

        /// <summary>
        /// Handles the generate button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleGenerateButtonClick(object sender, EventArgs e)
        {
            // Click on the Generate button inside the initialization panel, which is shown in the
            // Inactivated state.
            this.presenter.HandleGenerateTypeLabelsButtonClick();
        }

        /// <summary>
        /// Handles the checked changed event for automatically generate type labels.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleAutoGenerateCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Reports the new checkbox state; SetAutoGenerateCheckBox detaches this handler, so
            // only user changes get here.
            this.presenter.HandleAutoGenerationFlagChanged(this.AutoGenerateCheckBox.Checked);
        }

        /// <summary>
        /// Handles the Load event of the FactoriesSection control.
        /// </summary>
        /// <param name="sender">The <see cref="T:System.Object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void FactoriesSection_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the InstalledDataPackages control. Informs the data package view of 
        /// the index changed event.
        /// </summary>
        /// <param name="sender">The <see cref="T:System.Object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void OnInstalledDataPackagesSelectionChanged(object sender, System.EventArgs e)
        {
            // Set selected data package based on data grid selection.
            this.SetSelectedDataPackage();

            // The cache is updated before the presenter is told, so a presenter that reads
            // SelectedDataPackage during this call sees the new value.
            this.presenter.HandlePackageSelectionChanged();
        }

        /// <summary>
        /// Sets the selected data package.
        /// Throws InvalidCastException if the data package is not of correct type.
        /// </summary>
        private void SetSelectedDataPackage()
        {
            // Casts each selected row's Tag back to DataPackage; a Tag of another type throws
            // InvalidCastException when the query is enumerated.
            IEnumerable<DataPackage> dataPackages = from DataGridViewRow r in this.dgvDataPackages.SelectedRows select (DataPackage)r.Tag;
            // The grid has MultiSelect off, so there is at most one selected row; no selection
            // gives null, otherwise the first selected package is kept.
            this.selectedDataPackage = dataPackages.Count() == 0 ? null : dataPackages.FirstOrDefault();
        }

        /// <summary>
        /// Called when [check changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnAutoVariantsUpdateCheckedChanged(object sender, EventArgs e)
        {
            // Intentionally empty.
        }

        /// <summary>
        /// Called when button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnButtonVariantsUpdateClick(object sender, EventArgs e)
        {
            // The "Update list" button makes the presenter refresh the installed data package
            // view, which can come back through SetDataPackages.
            this.presenter.UpdateInstalledDataPackagesView();
        }

        /// <summary>
        /// Clean the resources.
        /// </summary>
        /// <param name="disposing">Indicate whether or not disposing executed.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the ToolTip created in InitializeComponent and is
            // disposed only on an explicit Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The base class then releases the child controls and the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Combo box items come from the designer: index 0 is "Type Label" and index 1 is "IMEI
        /// Barcode".
        /// </summary>
        private void LabelSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the sender's SelectedIndex and SelectedText, so the handler does not depend
            // on the LabelSelectionComboBox field.
            this.presenter.HandleLabelSelectionChanged(((ComboBox)sender).SelectedIndex, ((ComboBox)sender).SelectedText);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ckAutoVariantsUpdate = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.plugInOverview = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.initializationPanel = new System.Windows.Forms.Panel();
            this.GenerateButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.MissingDataSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.parametersGrid = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.ParametersGrid();
            this.FactoriesSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.factoryInfoSelector = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.FactoryInfoSelector();
            this.LabelsSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.LabelSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.navigationStrip = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.NavigationStrip();
            this.labelImageBox = new System.Windows.Forms.PictureBox();
            this.WarningLabel = new Nokia.CareSuite.UI.Controls.WarningNote();
            this.AutoGenerateCheckBox = new Nokia.CareSuite.UI.Controls.CareSuiteCheckBox();
            this.printButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.settingsButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.pluginProperties = new System.Windows.Forms.Panel();
            this.dataPackageSection = new Nokia.CareSuite.UI.Controls.Plugin.Section();
            this.dgvDataPackages = new Nokia.CareSuite.UI.Controls.Buttons.CareSuiteDataGridView();
            this.OnlineAvailable = new System.Windows.Forms.DataGridViewImageColumn();
            this.ProductCode = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn();
            this.SoftwareVersion = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn();
            this.VariantName = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn();
            this.LocalPath = new Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDataPackagesUpdate = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.moreLink = new System.Windows.Forms.LinkLabel();
            this.receivingDataPackagesLabel = new System.Windows.Forms.Label();
            this.receivingDataPackagesPictureBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.initializationPanel.SuspendLayout();
            this.MissingDataSection.InternalPanel.SuspendLayout();
            this.MissingDataSection.SuspendLayout();
            this.FactoriesSection.InternalPanel.SuspendLayout();
            this.FactoriesSection.SuspendLayout();
            this.LabelsSection.InternalPanel.SuspendLayout();
            this.LabelsSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelImageBox)).BeginInit();
            this.pluginProperties.SuspendLayout();
            this.dataPackageSection.InternalPanel.SuspendLayout();
            this.dataPackageSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataPackages)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receivingDataPackagesPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.initializationPanel);
            this.panel1.Controls.Add(this.pluginProperties);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(531, 1417);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.AutoGenerateCheckBox);
            this.careSuiteButtonPanel.Controls.Add(this.settingsButton);
            this.careSuiteButtonPanel.Controls.Add(this.printButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 1445);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(531, 55);
            // 
            // ckAutoVariantsUpdate
            // 
            this.ckAutoVariantsUpdate.BackColor = System.Drawing.Color.Transparent;
            this.ckAutoVariantsUpdate.Font = new System.Drawing.Font("Arial", 9F);
            this.ckAutoVariantsUpdate.Location = new System.Drawing.Point(40, 15);
            this.ckAutoVariantsUpdate.Margin = new System.Windows.Forms.Padding(10, 14, 0, 0);
            this.ckAutoVariantsUpdate.Name = "ckAutoVariantsUpdate";
            this.ckAutoVariantsUpdate.Size = new System.Drawing.Size(150, 27);
            this.ckAutoVariantsUpdate.TabIndex = 4;
            this.ckAutoVariantsUpdate.Text = "Update automatically";
            this.ckAutoVariantsUpdate.UseVisualStyleBackColor = false;
            this.ckAutoVariantsUpdate.CheckedChanged += new System.EventHandler(this.OnAutoVariantsUpdateCheckedChanged);
            // 
            // plugInOverview
            // 
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSize = true;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 
            // 
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.DialogResult = System.Windows.Forms.DialogResult.No;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.Black;
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(451, 35);
            this.plugInOverview.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Overview;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.plugInOverview.InternalPanel.AutoScroll = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(451, 87);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "Note: ";
            this.plugInOverview.OverviewText = "Type label plugin";
            this.plugInOverview.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Overview;
            this.plugInOverview.Size = new System.Drawing.Size(451, 122);
            this.plugInOverview.TabIndex = 0;
            this.plugInOverview.WarningVisible = true;
            // 
            // initializationPanel
            // 
            this.initializationPanel.AutoSize = true;
            this.initializationPanel.Controls.Add(this.GenerateButton);
            this.initializationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.initializationPanel.Location = new System.Drawing.Point(40, 152);
            this.initializationPanel.Name = "initializationPanel";
            this.initializationPanel.Size = new System.Drawing.Size(451, 53);
            this.initializationPanel.TabIndex = 0;
            // 
            // GenerateButton
            // 
            this.GenerateButton.BackColor = System.Drawing.Color.Transparent;
            this.GenerateButton.ImageDocked = true;
            this.GenerateButton.Location = new System.Drawing.Point(-5, 13);
            this.GenerateButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.GenerateButton.Name = "GenerateButton";
            this.GenerateButton.Size = new System.Drawing.Size(164, 35);
            this.GenerateButton.TabIndex = 0;
            this.GenerateButton.Text = "&Generate type labels";
            this.GenerateButton.UseVisualStyleBackColor = true;
            this.GenerateButton.Click += new System.EventHandler(this.HandleGenerateButtonClick);
            // 
            // MissingDataSection
            // 
            this.MissingDataSection.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MissingDataSection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MissingDataSection.BackColor = System.Drawing.Color.Transparent;
            this.MissingDataSection.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 
            // 
            this.MissingDataSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MissingDataSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.MissingDataSection.Header.DialogResult = System.Windows.Forms.DialogResult.No;
            this.MissingDataSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.MissingDataSection.Header.Enabled = true;
            this.MissingDataSection.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.MissingDataSection.Header.Height = 26;
            this.MissingDataSection.Header.Image = null;
            this.MissingDataSection.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.MissingDataSection.Header.IsExpanded = true;
            this.MissingDataSection.Header.LineColor = System.Drawing.Color.Black;
            this.MissingDataSection.Header.Location = new System.Drawing.Point(0, 0);
            this.MissingDataSection.Header.Margin = new System.Windows.Forms.Padding(0);
            this.MissingDataSection.Header.Name = "SectionHeader";
            this.MissingDataSection.Header.Size = new System.Drawing.Size(451, 26);
            this.MissingDataSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.MissingDataSection.Header.TabIndex = 0;
            this.MissingDataSection.Header.Text = "Missing data";
            this.MissingDataSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.MissingDataSection.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.MissingDataSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MissingDataSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.MissingDataSection.InternalPanel.Controls.Add(this.parametersGrid);
            this.MissingDataSection.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MissingDataSection.InternalPanel.Name = "InternalPanel";
            this.MissingDataSection.InternalPanel.Size = new System.Drawing.Size(451, 145);
            this.MissingDataSection.IsBusy = false;
            this.MissingDataSection.IsExpanded = true;
            this.MissingDataSection.Location = new System.Drawing.Point(0, 636);
            this.MissingDataSection.Name = "MissingDataSection";
            this.MissingDataSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.MissingDataSection.Size = new System.Drawing.Size(451, 171);
            this.MissingDataSection.TabIndex = 2;
            // 
            // parametersGrid
            // 
            this.parametersGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.parametersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parametersGrid.Location = new System.Drawing.Point(0, 0);
            this.parametersGrid.Name = "parametersGrid";
            this.parametersGrid.Parameters = null;
            this.parametersGrid.RowsVisible = 5;
            this.parametersGrid.Size = new System.Drawing.Size(451, 145);
            this.parametersGrid.TabIndex = 0;
            // 
            // FactoriesSection
            // 
            this.FactoriesSection.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FactoriesSection.BackColor = System.Drawing.Color.Transparent;
            this.FactoriesSection.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 
            // 
            this.FactoriesSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FactoriesSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.FactoriesSection.Header.DialogResult = System.Windows.Forms.DialogResult.No;
            this.FactoriesSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.FactoriesSection.Header.Enabled = true;
            this.FactoriesSection.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.FactoriesSection.Header.Height = 26;
            this.FactoriesSection.Header.Image = null;
            this.FactoriesSection.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FactoriesSection.Header.IsExpanded = true;
            this.FactoriesSection.Header.LineColor = System.Drawing.Color.Black;
            this.FactoriesSection.Header.Location = new System.Drawing.Point(0, 0);
            this.FactoriesSection.Header.Margin = new System.Windows.Forms.Padding(0);
            this.FactoriesSection.Header.Name = "SectionHeader";
            this.FactoriesSection.Header.Size = new System.Drawing.Size(451, 26);
            this.FactoriesSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.FactoriesSection.Header.TabIndex = 0;
            this.FactoriesSection.Header.Text = "Factories selection";
            this.FactoriesSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.FactoriesSection.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.FactoriesSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FactoriesSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.FactoriesSection.InternalPanel.Controls.Add(this.factoryInfoSelector);
            this.FactoriesSection.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FactoriesSection.InternalPanel.Name = "InternalPanel";
            this.FactoriesSection.InternalPanel.Size = new System.Drawing.Size(451, 89);
            this.FactoriesSection.IsBusy = false;
            this.FactoriesSection.IsExpanded = true;
            this.FactoriesSection.Location = new System.Drawing.Point(0, 521);
            this.FactoriesSection.Name = "FactoriesSection";
            this.FactoriesSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.FactoriesSection.Size = new System.Drawing.Size(451, 115);
            this.FactoriesSection.TabIndex = 1;
            this.FactoriesSection.Load += new System.EventHandler(this.FactoriesSection_Load);
            // 
            // factoryInfoSelector
            // 
            this.factoryInfoSelector.BackColor = System.Drawing.Color.Transparent;
            this.factoryInfoSelector.Location = new System.Drawing.Point(3, 11);
            this.factoryInfoSelector.Margin = new System.Windows.Forms.Padding(3, 15, 3, 30);
            this.factoryInfoSelector.Name = "factoryInfoSelector";
            this.factoryInfoSelector.Size = new System.Drawing.Size(246, 67);
            this.factoryInfoSelector.TabIndex = 0;
            // 
            // LabelsSection
            // 
            this.LabelsSection.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.LabelsSection.BackColor = System.Drawing.Color.Transparent;
            this.LabelsSection.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 
            // 
            this.LabelsSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabelsSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.LabelsSection.Header.DialogResult = System.Windows.Forms.DialogResult.No;
            this.LabelsSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.LabelsSection.Header.Enabled = true;
            this.LabelsSection.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.LabelsSection.Header.Height = 26;
            this.LabelsSection.Header.Image = null;
            this.LabelsSection.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LabelsSection.Header.IsExpanded = true;
            this.LabelsSection.Header.LineColor = System.Drawing.Color.Black;
            this.LabelsSection.Header.Location = new System.Drawing.Point(0, 0);
            this.LabelsSection.Header.Margin = new System.Windows.Forms.Padding(0);
            this.LabelsSection.Header.Name = "SectionHeader";
            this.LabelsSection.Header.Size = new System.Drawing.Size(451, 26);
            this.LabelsSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.LabelsSection.Header.TabIndex = 0;
            this.LabelsSection.Header.Text = "Labels";
            this.LabelsSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.LabelsSection.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.LabelsSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LabelsSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.LabelsSection.InternalPanel.Controls.Add(this.LabelSelectionComboBox);
            this.LabelsSection.InternalPanel.Controls.Add(this.navigationStrip);
            this.LabelsSection.InternalPanel.Controls.Add(this.labelImageBox);
            this.LabelsSection.InternalPanel.Controls.Add(this.WarningLabel);
            this.LabelsSection.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.LabelsSection.InternalPanel.Name = "InternalPanel";
            this.LabelsSection.InternalPanel.Size = new System.Drawing.Size(451, 341);
            this.LabelsSection.IsBusy = false;
            this.LabelsSection.IsExpanded = true;
            this.LabelsSection.Location = new System.Drawing.Point(0, 154);
            this.LabelsSection.Name = "LabelsSection";
            this.LabelsSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.LabelsSection.Size = new System.Drawing.Size(451, 367);
            this.LabelsSection.TabIndex = 0;
            // 
            // LabelSelectionComboBox
            // 
            this.LabelSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LabelSelectionComboBox.FormattingEnabled = true;
            this.LabelSelectionComboBox.Items.AddRange(new object[] {
            "Type Label",
            "IMEI Barcode"});
            this.LabelSelectionComboBox.Location = new System.Drawing.Point(33, 10);
            this.LabelSelectionComboBox.Name = "LabelSelectionComboBox";
            this.LabelSelectionComboBox.Size = new System.Drawing.Size(194, 21);
            this.LabelSelectionComboBox.TabIndex = 2;
            this.LabelSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.LabelSelectionComboBox_SelectedIndexChanged);
            // 
            // navigationStrip
            // 
            this.navigationStrip.Location = new System.Drawing.Point(262, 0);
            this.navigationStrip.Name = "navigationStrip";
            this.navigationStrip.Size = new System.Drawing.Size(143, 40);
            this.navigationStrip.TabIndex = 0;
            // 
            // labelImageBox
            // 
            this.labelImageBox.BackColor = System.Drawing.Color.Transparent;
            this.labelImageBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.labelImageBox.Location = new System.Drawing.Point(32, 49);
            this.labelImageBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.labelImageBox.Name = "labelImageBox";
            this.labelImageBox.Size = new System.Drawing.Size(364, 236);
            this.labelImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.labelImageBox.TabIndex = 0;
            this.labelImageBox.TabStop = false;
            // 
            // WarningLabel
            // 
            this.WarningLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.WarningLabel.Location = new System.Drawing.Point(32, 295);
            this.WarningLabel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 15);
            this.WarningLabel.MinimumSize = new System.Drawing.Size(37, 37);
            this.WarningLabel.Name = "WarningLabel";
            this.WarningLabel.NoteText = "Some warning";
            this.WarningLabel.Size = new System.Drawing.Size(364, 37);
            this.WarningLabel.TabIndex = 1;
            this.WarningLabel.Visible = false;
            // 
            // AutoGenerateCheckBox
            // 
            this.AutoGenerateCheckBox.AutoSize = true;
            this.AutoGenerateCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.AutoGenerateCheckBox.Location = new System.Drawing.Point(13, 20);
            this.AutoGenerateCheckBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.AutoGenerateCheckBox.Name = "AutoGenerateCheckBox";
            this.AutoGenerateCheckBox.Size = new System.Drawing.Size(164, 17);
            this.AutoGenerateCheckBox.TabIndex = 0;
            this.AutoGenerateCheckBox.Text = "Generate labels automatically";
            this.AutoGenerateCheckBox.UseVisualStyleBackColor = false;
            this.AutoGenerateCheckBox.Visible = false;
            this.AutoGenerateCheckBox.CheckedChanged += new System.EventHandler(this.HandleAutoGenerateCheckBoxCheckedChanged);
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.Transparent;
            this.printButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.printButton.Enabled = false;
            this.printButton.ImageDocked = true;
            this.printButton.Location = new System.Drawing.Point(427, 10);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(94, 35);
            this.printButton.TabIndex = 2;
            this.printButton.Text = "&Print";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.HandlePrintButtonClicked);
            // 
            // settingsButton
            // 
            this.settingsButton.BackColor = System.Drawing.Color.Transparent;
            this.settingsButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.settingsButton.ImageDocked = true;
            this.settingsButton.Location = new System.Drawing.Point(333, 10);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(94, 35);
            this.settingsButton.TabIndex = 1;
            this.settingsButton.Text = "&Settings...";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.HandleSettingsButtonClick);
            // 
            // pluginProperties
            // 
            this.pluginProperties.AutoScroll = true;
            this.pluginProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pluginProperties.Controls.Add(this.MissingDataSection);
            this.pluginProperties.Controls.Add(this.FactoriesSection);
            this.pluginProperties.Controls.Add(this.LabelsSection);
            this.pluginProperties.Controls.Add(this.dataPackageSection);
            this.pluginProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginProperties.Location = new System.Drawing.Point(40, 152);
            this.pluginProperties.Name = "pluginProperties";
            this.pluginProperties.Size = new System.Drawing.Size(451, 1235);
            this.pluginProperties.TabIndex = 1;
            this.pluginProperties.Visible = false;
            // 
            // dataPackageSection
            // 
            this.dataPackageSection.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.dataPackageSection.AutoScroll = true;
            this.dataPackageSection.AutoSize = true;
            this.dataPackageSection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dataPackageSection.BackColor = System.Drawing.Color.Transparent;
            this.dataPackageSection.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // 
            // 
            this.dataPackageSection.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dataPackageSection.Header.BackColor = System.Drawing.Color.Transparent;
            this.dataPackageSection.Header.DialogResult = System.Windows.Forms.DialogResult.No;
            this.dataPackageSection.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataPackageSection.Header.Enabled = true;
            this.dataPackageSection.Header.Font = new System.Drawing.Font("Nokia Standard Multiscript", 11.25F);
            this.dataPackageSection.Header.Height = 26;
            this.dataPackageSection.Header.Image = null;
            this.dataPackageSection.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dataPackageSection.Header.IsExpanded = true;
            this.dataPackageSection.Header.LineColor = System.Drawing.Color.Black;
            this.dataPackageSection.Header.Location = new System.Drawing.Point(0, 0);
            this.dataPackageSection.Header.Margin = new System.Windows.Forms.Padding(0);
            this.dataPackageSection.Header.Name = "SectionHeader";
            this.dataPackageSection.Header.Size = new System.Drawing.Size(451, 26);
            this.dataPackageSection.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.dataPackageSection.Header.TabIndex = 0;
            this.dataPackageSection.Header.Text = "Data package selection";
            this.dataPackageSection.Header.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.dataPackageSection.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.dataPackageSection.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dataPackageSection.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.dataPackageSection.InternalPanel.Controls.Add(this.dgvDataPackages);
            this.dataPackageSection.InternalPanel.Controls.Add(this.tableLayoutPanel1);
            this.dataPackageSection.InternalPanel.Controls.Add(this.label1);
            this.dataPackageSection.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.dataPackageSection.InternalPanel.Name = "InternalPanel";
            this.dataPackageSection.InternalPanel.Size = new System.Drawing.Size(451, 128);
            this.dataPackageSection.IsBusy = false;
            this.dataPackageSection.IsExpanded = true;
            this.dataPackageSection.Location = new System.Drawing.Point(0, 0);
            this.dataPackageSection.Name = "dataPackageSection";
            this.dataPackageSection.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.dataPackageSection.Size = new System.Drawing.Size(451, 154);
            this.dataPackageSection.TabIndex = 3;
            // 
            // dgvDataPackages
            // 
            this.dgvDataPackages.AllowUserToAddRows = false;
            this.dgvDataPackages.AllowUserToDeleteRows = false;
            this.dgvDataPackages.AllowUserToResizeRows = false;
            this.dgvDataPackages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvDataPackages.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvDataPackages.BackgroundColor = System.Drawing.Color.White;
            this.dgvDataPackages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDataPackages.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataPackages.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDataPackages.ColumnHeadersHeight = 45;
            this.dgvDataPackages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDataPackages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OnlineAvailable,
            this.ProductCode,
            this.SoftwareVersion,
            this.VariantName,
            this.LocalPath});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataPackages.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDataPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDataPackages.Location = new System.Drawing.Point(0, 50);
            this.dgvDataPackages.Margin = new System.Windows.Forms.Padding(0);
            this.dgvDataPackages.MaximumSize = new System.Drawing.Size(0, 199);
            this.dgvDataPackages.MinimumSize = new System.Drawing.Size(10, 70);
            this.dgvDataPackages.MultiSelect = false;
            this.dgvDataPackages.Name = "dgvDataPackages";
            this.dgvDataPackages.ReadOnly = true;
            this.dgvDataPackages.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(189, 229, 244);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDataPackages.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDataPackages.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDataPackages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDataPackages.Size = new System.Drawing.Size(451, 78);
            this.dgvDataPackages.StandardTab = true;
            this.dgvDataPackages.TabIndex = 1;
            this.dgvDataPackages.SelectionChanged += new System.EventHandler(this.OnInstalledDataPackagesSelectionChanged);
            // 
            // OnlineAvailable
            // 
            this.OnlineAvailable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.OnlineAvailable.HeaderText = "";
            this.OnlineAvailable.MinimumWidth = 20;
            this.OnlineAvailable.Name = "OnlineAvailable";
            this.OnlineAvailable.ReadOnly = true;
            this.OnlineAvailable.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.OnlineAvailable.Width = 20;
            // 
            // ProductCode
            // 
            this.ProductCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ProductCode.FilterType = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.ProductCode.HeaderText = "Product Code";
            this.ProductCode.Name = "ProductCode";
            this.ProductCode.ReadOnly = true;
            this.ProductCode.Width = 107;
            // 
            // SoftwareVersion
            // 
            this.SoftwareVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.SoftwareVersion.FilterType = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.SoftwareVersion.HeaderText = "Version";
            this.SoftwareVersion.Name = "SoftwareVersion";
            this.SoftwareVersion.ReadOnly = true;
            this.SoftwareVersion.Width = 73;
            // 
            // VariantName
            // 
            this.VariantName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.VariantName.FilterType = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.VariantName.HeaderText = "Variant Name";
            this.VariantName.MinimumWidth = 250;
            this.VariantName.Name = "VariantName";
            this.VariantName.ReadOnly = true;
            this.VariantName.Width = 250;
            // 
            // LocalPath
            // 
            this.LocalPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LocalPath.FilterType = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn.Filter.TextBoxLikeFilter;
            this.LocalPath.HeaderText = "Data package path";
            this.LocalPath.MinimumWidth = 10;
            this.LocalPath.Name = "LocalPath";
            this.LocalPath.ReadOnly = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnDataPackagesUpdate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.moreLink, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.receivingDataPackagesLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.receivingDataPackagesPictureBox, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(451, 50);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // btnDataPackagesUpdate
            // 
            this.btnDataPackagesUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDataPackagesUpdate.AutoSize = true;
            this.btnDataPackagesUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnDataPackagesUpdate.Font = new System.Drawing.Font("Arial", 9F);
            this.btnDataPackagesUpdate.ImageDocked = true;
            this.btnDataPackagesUpdate.Location = new System.Drawing.Point(0, 12);
            this.btnDataPackagesUpdate.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.btnDataPackagesUpdate.Name = "btnDataPackagesUpdate";
            this.btnDataPackagesUpdate.Size = new System.Drawing.Size(115, 35);
            this.btnDataPackagesUpdate.TabIndex = 2;
            this.btnDataPackagesUpdate.Text = "&Update list";
            this.btnDataPackagesUpdate.UseVisualStyleBackColor = true;
            this.btnDataPackagesUpdate.Click += new System.EventHandler(this.OnButtonVariantsUpdateClick);
            // 
            // moreLink
            // 
            this.moreLink.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.moreLink.AutoSize = true;
            this.moreLink.BackColor = System.Drawing.Color.Transparent;
            this.moreLink.Location = new System.Drawing.Point(384, 23);
            this.moreLink.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.moreLink.Name = "moreLink";
            this.moreLink.Size = new System.Drawing.Size(66, 13);
            this.moreLink.TabIndex = 3;
            this.moreLink.TabStop = true;
            this.moreLink.Text = "Load more...";
            this.moreLink.Visible = false;
            // 
            // receivingDataPackagesLabel
            // 
            this.receivingDataPackagesLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.receivingDataPackagesLabel.AutoSize = true;
            this.receivingDataPackagesLabel.BackColor = System.Drawing.Color.Transparent;
            this.receivingDataPackagesLabel.Location = new System.Drawing.Point(142, 23);
            this.receivingDataPackagesLabel.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.receivingDataPackagesLabel.Name = "receivingDataPackagesLabel";
            this.receivingDataPackagesLabel.Size = new System.Drawing.Size(242, 13);
            this.receivingDataPackagesLabel.TabIndex = 0;
            this.receivingDataPackagesLabel.Text = "Receiving list of the latest online data packages...";
            this.receivingDataPackagesLabel.Visible = false;
            // 
            // receivingDataPackagesPictureBox
            // 
            this.receivingDataPackagesPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.receivingDataPackagesPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.receivingDataPackagesPictureBox.Location = new System.Drawing.Point(115, 16);
            this.receivingDataPackagesPictureBox.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.receivingDataPackagesPictureBox.Name = "receivingDataPackagesPictureBox";
            this.receivingDataPackagesPictureBox.Size = new System.Drawing.Size(27, 27);
            this.receivingDataPackagesPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.receivingDataPackagesPictureBox.TabIndex = 20;
            this.receivingDataPackagesPictureBox.TabStop = false;
            this.receivingDataPackagesPictureBox.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 3;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.MinimumWidth = 20;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Width = 20;
            // 
            // ManualTypeLabelPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ManualTypeLabelPrintView";
            this.Size = new System.Drawing.Size(531, 1500);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.careSuiteButtonPanel.PerformLayout();
            this.plugInOverview.ResumeLayout(false);
            this.plugInOverview.PerformLayout();
            this.initializationPanel.ResumeLayout(false);
            this.MissingDataSection.InternalPanel.ResumeLayout(false);
            this.MissingDataSection.ResumeLayout(false);
            this.FactoriesSection.InternalPanel.ResumeLayout(false);
            this.FactoriesSection.ResumeLayout(false);
            this.LabelsSection.InternalPanel.ResumeLayout(false);
            this.LabelsSection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.labelImageBox)).EndInit();
            this.pluginProperties.ResumeLayout(false);
            this.pluginProperties.PerformLayout();
            this.dataPackageSection.InternalPanel.ResumeLayout(false);
            this.dataPackageSection.InternalPanel.PerformLayout();
            this.dataPackageSection.ResumeLayout(false);
            this.dataPackageSection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataPackages)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receivingDataPackagesPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container created in InitializeComponent for components that need disposal, and released
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Installed data package grid. Rows are built in AddDataPackageRow, and each row's Tag
        /// holds its DataPackage.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.Buttons.CareSuiteDataGridView dgvDataPackages;
        private Nokia.CareSuite.UI.Controls.CareSuiteCheckBox ckAutoVariantsUpdate;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton settingsButton;
        /// <summary>
        /// Print button, whose Enabled state is what PrintingEnabled reads and writes.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.CareSuiteButton printButton;
        private System.Windows.Forms.PictureBox labelImageBox;
        private Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.FactoryInfoSelector factoryInfoSelector;
        private Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.ParametersGrid parametersGrid;
        /// <summary>
        /// Panel holding the Generate button; SetViewState shows it only in the Inactivated state.
        /// </summary>
        private System.Windows.Forms.Panel initializationPanel;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton GenerateButton;
        private Nokia.CareSuite.UI.Controls.CareSuiteCheckBox AutoGenerateCheckBox;
        /// <summary>
        /// Inline warning note inside the Labels section, used by the Warning view state.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.WarningNote WarningLabel;
        private Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.NavigationStrip navigationStrip;
        private Nokia.CareSuite.UI.Controls.Plugin.Section MissingDataSection;
        private Nokia.CareSuite.UI.Controls.Plugin.Section FactoriesSection;
        private Nokia.CareSuite.UI.Controls.Plugin.Section LabelsSection;
        /// <summary>
        /// Scrolling panel that holds all four property sections. Its Visible flag is driven by
        /// SetViewState and SetWarningMessage.
        /// </summary>
        private System.Windows.Forms.Panel pluginProperties;
        private Nokia.CareSuite.UI.Controls.Plugin.Section dataPackageSection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton btnDataPackagesUpdate;
        private System.Windows.Forms.LinkLabel moreLink;
        private System.Windows.Forms.Label receivingDataPackagesLabel;
        private System.Windows.Forms.PictureBox receivingDataPackagesPictureBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewImageColumn OnlineAvailable;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// The Name values of the four filtered columns below are used as cell keys in
        /// OnFilterTextChanged and AdjustInstalledDataPackagesView.
        /// </summary>
        private Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn ProductCode;
        private Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn SoftwareVersion;
        private Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn VariantName;
        private Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls.DataGridViewFilteredColumn LocalPath;
        /// <summary>
        /// Label type chooser, set to index 0 in the constructor.
        /// </summary>
        private System.Windows.Forms.ComboBox LabelSelectionComboBox;
    }
}
