using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    /// <summary>
    /// Presenter used for displaying label printing information.
    /// </summary>
    internal sealed class SirrahTypeLabelPrintPresenter : IActivatable, ITypeLabelPrintPresenter
    {
        #region --- Fields ---

        /// <summary>
        /// Label printing view
        /// </summary>
        private readonly ISirrahTypeLabelPrintView view;

        /// <summary>
        /// Label printing model
        /// </summary>
        private readonly ISirrahTypeLabelPrintModel model;

        /// <summary>
        /// SystemContext interface implementation providing services for this interface.
        /// </summary>
        private readonly ISystemContext systemContext;

        /// <summary>
        /// Interface for sending action results to ActionReportingEngine.
        /// </summary>
        private readonly IActionReporting reportSender;

        #endregion

        #region --- Constructor ---

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahTypeLabelPrintPresenter" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="model">The model.</param>
        /// <param name="reportSender">The actionReporting Interface.</param>
        public SirrahTypeLabelPrintPresenter(ISirrahTypeLabelPrintView view, ISirrahTypeLabelPrintModel model, IActionReporting reportSender)
            : this(view, model, reportSender, new SystemContext())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahTypeLabelPrintPresenter" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="model">The model.</param>
        /// <param name="reportSender">The ActionReporting Interface.</param>
        /// <param name="systemContext">The system context.</param>
        internal SirrahTypeLabelPrintPresenter(ISirrahTypeLabelPrintView view, ISirrahTypeLabelPrintModel model, IActionReporting reportSender, ISystemContext systemContext)
        {
            this.view = view;
            this.model = model;
            this.reportSender = reportSender;
            this.systemContext = systemContext;

            // Subscriptions are made once in the constructor and never removed, so the presenter
            // lives as long as the model and view.
            this.model.PrintingAvailabilityChanged += this.HandlePrintingAvailabilityChanged;
            this.model.ProductChanged += this.HandleProductChanged;

            this.view.NavigationStrip.NavigationButtonClicked += this.HandleNavigationStripButtonClicked;
            this.view.FactoryInfoSelector.FactorySelectionChanged += this.HandleFactorySelectionChanged;
            this.view.ParametersGrid.ParameterChanged += this.HandleParameterChanged;
        }

        #endregion

        #region --- Public Methods ---

        /// <summary>
        /// Called when the view is activated.
        /// </summary>
        public void Activate()
        {
            // Read preference and set it to appropriate control in order to make possible save data even 
            // when control isn't enabled.
            bool autoGenerate = this.model.Preferences.AutoGenerateFlag;
            // The checkbox is set before the model activates, so the stored flag is in place
            // before any availability event can read it.
            this.view.SetAutoGenerateCheckBox(autoGenerate);

            this.model.Activate();
        }
        
        /// <summary>
        /// Called when the view is deactivated.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Handles the click event on generate button of view .
        /// </summary>
        public void HandleGenerateTypeLabelsButtonClick()
        {
            this.model.GenerateTypeLabels();           
        }

        /// <summary>
        /// Handles the auto generate check box check state changed event.
        /// </summary>
        /// <param name="newValue">if set to <c>true</c> auto generation is enabled.</param>
        public void HandleAutoGenerationFlagChanged(bool newValue)
        {
            // Auto generation flag has changed - update it in model
            this.model.Preferences.AutoGenerateFlag = newValue;
        }

        /// <summary>
        /// Handles the state change event on "Show Confirmation Message after Print" menu item.
        /// </summary>
        /// <param name="showConfirmation">if set to <c>true</c> [show printing confirmation] flag should be shown when print is performed.</param>
        public void HandleShowConfirmationFlagChanged(bool showConfirmation)
        {
            this.model.Preferences.ShowPrintingConfirmation = showConfirmation;
        }

        /// <summary>
        /// Handles the completion event of the factory loading operation.
        /// </summary>
        /// <param name="factories">The list of factories.</param>
        public void HandleLoadFactoriesCompleted(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            try
            {
                // A null or empty factory collection is treated as a load failure, shown as a
                // warning without raising an error dialog.
                if (this.ValidateFactories(factories))
                {
                    this.view.SetViewState(ViewState.Normal);
                    this.view.FactoryInfoSelector.SetFactories(factories);
                    // Enable printButton - after all components are loaded
                    this.view.PrintingEnabled = true;
                    this.reportSender.Send(CreateSuccessReport(Properties.Resources.TypeLabelPrinting_Actions_Generate, Properties.Resources.TypeLabelPrinting_LabelGeneratedSuccessfully));
                }
                else
                {
                    this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.TypeLabelPrinting_FailedToLoadFactoriesWarning);
                    this.view.PrintingEnabled = false;
                }
            }
            catch (Exception ex)
            {
                // Disable printButton
                this.view.PrintingEnabled = false;
                this.view.ParametersGridVisible = false;
                this.view.SetImage(null);
                this.view.SetViewState(ViewState.WarningWithoutProperties, ex.Message);
                this.view.ShowErrorDialog(Properties.Resources.TypeLabelPrinting_ErrorDuringLabelGenerating + "\n" + ex.Message, Properties.Resources.TypeLabelPrinting_Error);
            }
        }

        /// <summary>
        /// Handles the Print settings menu item selection.
        /// </summary>
        public void HandlePrintingSettingsButtonClick()
        {
            try
            {
                this.view.ShowPrintingSettingsDialog(this.model.SelectedPrinter, this.model.Preferences.PrintingSettings, this.model.Preferences.DefaultPrintingSettings, this.model.Preferences.ShowPrintingConfirmation);
            }
            catch (Exception ex)
            {
                this.view.ShowErrorDialog(ex.Message, Properties.Resources.TypeLabelPrinting_Error);
            }
        }

        /// <summary>
        /// Handles the save printing settings in <see cref="SirrahTypeLabelPrintSettingsDialog"/> event.
        /// </summary>
        /// <param name="printer">The printer.</param>
        /// <param name="offsetX">The horizontal offset.</param>
        /// <param name="offsetY">The vertical offset.</param>
        /// <param name="multiplier">The multiplier.</param>
        /// <param name="showPrintingConfirmation">if set to <c>true</c> show printing confirmation.</param>
        /// <param name="printSelected">if set to <c>true</c> print type label with new settings.</param>
        public void HandlePrintingSettingsChanged(string printer, string offsetX, string offsetY, int multiplier, bool showPrintingConfirmation, bool printSelected)
        {
            // The offsets arrive as text and are parsed with the current culture; non-numeric
            // input throws FormatException to the caller before anything is saved.
            this.model.SetPrinter(printer, new TypeLabelPrintingSettings(Int32.Parse(offsetX), Int32.Parse(offsetY), multiplier));
            this.model.Preferences.ShowPrintingConfirmation = showPrintingConfirmation;

            // Printing with the new settings happens only after the printer and confirmation
            // preference have been stored.
            if (printSelected)
            {
                this.HandlePrintButtonClicked();
            }
        }

        /// <summary>
        /// Handles the click event on print button of view.
        /// </summary>
        public void HandlePrintButtonClicked()
        {
            // Parameters are valid only when none is empty and every one matches its validation
            // pattern.
            bool isParametersValid = this.GetMissingParametersCount(this.view.ParametersGrid.Parameters) == 0 && this.ValidateDynamicDataItems(this.view.ParametersGrid.Parameters);

            // Invalid parameters do not block printing; the user may confirm the warning and print
            // anyway.
            if (isParametersValid || this.view.ShowWarningDialog(Properties.Resources.TypeLabelPrinting_InvalidParametersMessage, Properties.Resources.TypeLabelPrinting_Warning) == DialogResult.Yes)
            {
                try
                {
                    this.model.PrintTypeLabel();
                    this.reportSender.Send(CreateSuccessReport(Properties.Resources.TypeLabelPrinting_Actions_Print, Properties.Resources.TypeLabelPrinting_SentToPrinterMessage));

                    // The confirmation preference is read after printing succeeds, so it reflects
                    // any change just saved from the settings dialog.
                    if (this.model.Preferences.ShowPrintingConfirmation)
                    {
                        this.view.ShowConfirmationDialog(Properties.Resources.TypeLabelPrinting_SentToPrinterMessage, string.Empty, Properties.Resources.TypeLabelPrinting_ConfirmationCaption);
                    }
                }
                catch (PrinterException ex)
                {
                    this.view.ShowWarningDialog(ex.Message, Properties.Resources.TypeLabelPrinting_Warning);
                    this.reportSender.Send(CreateFailureReport(Properties.Resources.TypeLabelPrinting_Actions_Print, ex, Properties.Resources.TypeLabelPrinting_PrintingFailedReport));
                }
            }
        }

        /// <summary>
        /// Handles the product changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ProductChangedEventArgs"/> instance containing the event data.</param>
        private void HandleProductChanged(object sender, ProductChangedEventArgs e)
        {
            // If product isn't connected inform user and return.
            if (!e.ProductConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.TypeLabelPrinting_NoDeviceConnectedWarning);
                this.reportSender.Send(CreateFailureReport(Properties.Resources.TypeLabelPrinting_Actions_Generate, null, Properties.Resources.TypeLabelPrinting_NoDeviceConnectedWarning));

                return;
            }

            // If product is connected but data package isn't available, inform user.
            if (!e.DataPackageAvailable)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.TypeLabelPrinting_NoDataPackageSelectedWarning);
                this.reportSender.Send(CreateFailureReport(Properties.Resources.TypeLabelPrinting_Actions_Generate, null, Properties.Resources.TypeLabelPrinting_NoDataPackageSelectedWarning));
            }
        }

        /// <summary>
        /// Handles the printing availability changed event of model.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintingAvailabilityChangedEventArgs"/> instance containing the event data.</param>
        private void HandlePrintingAvailabilityChanged(object sender, PrintingAvailabilityChangedEventArgs e)
        {
            // Labels are generated either when the stored auto-generate flag is on or when the
            // event marks a manual request, such as the generate button.
            bool generateLabels = this.model.Preferences.AutoGenerateFlag || e.ManualReading;
            // Settings availability follows only the printer check, independent of whether
            // generation proceeds below.
            this.view.SettingsEnabled = e.InstalledPrintersValid;

            if (!generateLabels)
            {
                // If Printing is disabled then inform user.
                this.view.SetViewState(ViewState.Inactivated);
                this.view.PrintingEnabled = false;
                return;
            }

            string warning;
            // Checks run in a fixed order and only the first failing one supplies the warning, so
            // data package problems hide missing files, which hide configuration, CRC and printer
            // problems.
            if (this.ValidatePrintingAvailability(e, out warning))
            {
                this.view.SetViewState(ViewState.Blank);
                // Factory loading runs off the calling thread; the short sleep delays showing the
                // spinner dialog, which otherwise throws when shown directly from this handler.
                this.systemContext.QueueUserWorkItem(delegate
                {
                    // HACK: Without this sleep, showing the dialog here would throw an exception
                    Thread.Sleep(10);
                    // The spinner receives the loading call as a delegate; its result is expected
                    // to reach HandleLoadFactoriesCompleted.
                    this.view.ShowLoadFactoriesSpinner(() => this.model.GetFactoriesInformation(), Properties.Resources.TypeLabelPrinting_SpinnerStatusMessage);
                });
            }
            else
            {
                // Disable printButton
                this.view.PrintingEnabled = false;
                this.view.SetViewState(ViewState.WarningWithoutProperties, warning);
            }
        }

        /// <summary>
        /// Handles the <see cref="FactorySelectionChanged" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FactorySelectionChangedEventArgs"/> instance containing the event data.</param>
        private void HandleFactorySelectionChanged(object sender, FactorySelectionChangedEventArgs e)
        {
            this.view.NavigationStrip.UpdatePosition(e.FactoryIndex, e.TotalFactories);
            // The preview is built from the factory and its source factory without user-entered
            // parameters, so edits in the grid are not carried over on navigation.
            TypeLabelPreviewInfo typeLabelInfo = this.model.GetTypeLabelPreviewInfo(e.Factory, e.SourceFactory);

            this.view.SetImage(typeLabelInfo.TypeLabelImage);

            // If type label info has label specific parameters that aren't fulfilled than label contains missing parameters
            if (typeLabelInfo.MissingTypeLabelParametres != null && typeLabelInfo.MissingTypeLabelParametres.Count > 0)
            {
                string warning = Properties.Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning;

                this.view.SetViewState(ViewState.Warning, string.Format(CultureInfo.CurrentCulture, warning, typeLabelInfo.MissingTypeLabelParametres.Count));
                this.view.ParametersGrid.Parameters = typeLabelInfo.MissingTypeLabelParametres;

                // Height is reset after the parameters are assigned so the recommended height
                // reflects the new rows.
                this.view.ParametersGrid.Height = this.view.ParametersGrid.RecommendedHeight;

                this.view.ParametersGridVisible = true;

                return;
            }

            this.view.SetViewState(ViewState.Normal);
            this.view.ParametersGridVisible = false;
        }

        /// <summary>
        /// Handles the <see cref="NavigationButtonClicked" /> event of <see cref="ISirrahTypeLabelPrintView" />.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NavigationButtonClickedEventArgs"/> instance containing the event data.</param>
        private void HandleNavigationStripButtonClicked(object sender, NavigationButtonClickedEventArgs e)
        {
            // Buttons other than Next and Previous are ignored.
            switch (e.Button)
            {
                case NavigationButtons.Next:
                    this.view.FactoryInfoSelector.SelectNextFactory();
                    break;
                case NavigationButtons.Previous:
                    this.view.FactoryInfoSelector.SelectPreviousFactory();
                    break;
            }
        }

        /// <summary>
        /// Handles the <see cref="ParameterChanged" /> event. 
        /// This method is called when user changes value of a dynamic data item in <see cref="ISirrahTypeLabelPrintView.ParametersGrid"/> associated with view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ParameterChangedEventArgs"/> instance containing the changed event data.</param>
        /// <exception cref="ArgumentException">Thrown <see cref="ParameterChangedEventArgs.ChangedParameter"/> is null or 
        /// if <see cref="ParameterChangedEventArgs.AllParameters"/> is null or doesn't contain <see cref="ParameterChangedEventArgs.ChangedParameter"/>.</exception>
        private void HandleParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // The changed item must belong to the full set, because the preview is recalculated
            // from that set.
            if (e.ChangedParameter == null || e.AllParameters == null || !e.AllParameters.Contains(e.ChangedParameter))
            {
                throw new ArgumentException("Unknown parameter changed.", "e");
            }

            // When user changes value of a dynamic data item recalculate label and mark item with error if it is necessary.
            bool containsNewError = this.ValidateDynamicDataItem(e.ChangedParameter);
            // Missing values take priority in the status message over invalid ones, so a grid with
            // both shows only the missing count.
            int missingDynamicParameters = this.GetMissingParametersCount(e.AllParameters);

            // If value of dynamic data item is valid then regenerate label and set dynamic data items to grid.
            // If value of dynamic data item isn't valid than mark the dynamic data item in grid.
            if (containsNewError)
            {
                // The preview is regenerated only for a valid value, so an invalid entry leaves
                // the previous image in place.
                TypeLabelPreviewInfo typeLabelInfo = this.model.GetTypeLabelPreviewInfo(this.view.FactoryInfoSelector.SelectedFactory, this.view.FactoryInfoSelector.SelectedSourceFactory, e.AllParameters);

                this.view.SetImage(typeLabelInfo.TypeLabelImage);

                // since no more error for changed parameter, remove error
                this.view.ParametersGrid.ClearParameterError(e.ChangedParameter.Key);
            }
            else
            {
                this.view.ParametersGrid.SetParameterError(e.ChangedParameter.Key, e.ChangedParameter.ErrorMessage);
            }

            // Show message with updated number of missing label specific dynamic data items.
            if (missingDynamicParameters > 0)
            {
                string warning = string.Format(CultureInfo.CurrentCulture, Properties.Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning, missingDynamicParameters);
                this.view.SetViewState(ViewState.Warning, warning);
            }
            else if (!this.ValidateDynamicDataItems(e.AllParameters))
            {
                this.view.SetViewState(ViewState.Warning, Properties.Resources.TypeLabelPrinting_ParametersHaveInvalidValuesWarning);
            }
            else
            {
                this.view.SetViewState(ViewState.Normal);
            }
        }
        #endregion

        #region --- Validating Methods ---

        /// <summary>
        /// Validates the printing availability.
        /// </summary>
        /// <param name="e">The <see cref="PrintingAvailabilityChangedEventArgs"/> instance containing the event data.</param>
        /// <param name="warning">Contains description of the invalid extract parameter if one exists.</param>
        /// <returns>True if printing is available (<paramref name="warning"/> is empty) otherwise false (<paramref name="warning"/> contains message description).</returns>
        private bool ValidatePrintingAvailability(PrintingAvailabilityChangedEventArgs e, out string warning)
        {
            warning = string.Empty;

            if (!e.DataPackageAvailable)
            {
                warning = Properties.Resources.TypeLabelPrinting_NoDataPackageSelectedWarning;
            }
            else if (e.MissingFiles != null && e.MissingFiles.Count > 0)
            {
                StringBuilder missingFilesWarning = new StringBuilder();

                missingFilesWarning.AppendLine(Properties.Resources.TypeLabelPrinting_MissingFilesWarning);

                // Append to message all files in base extracts that doesn't exists on the file system
                foreach (string missingFile in e.MissingFiles)
                {
                    missingFilesWarning.AppendLine(string.Format(CultureInfo.CurrentCulture, "- {0}", missingFile));
                }

                warning = missingFilesWarning.ToString();
            }
            else if (!e.ConfigurationFileValid)
            {
                warning = Properties.Resources.TypeLabelPrinting_InvalidConfigurationFileWarning;
            }
            else if (!e.CrcFilesValid)
            {
                StringBuilder crcFilesWarning = new StringBuilder();

                crcFilesWarning.AppendLine(Properties.Resources.TypeLabelPrinting_InvalidCrcFilesWarning);

                // Append to message all files in subbase extracts that CRC check has failed
                foreach (string crcInvalidFile in e.CrcInvalidFiles)
                {
                    crcFilesWarning.AppendLine(string.Format(CultureInfo.CurrentCulture, "- {0}", crcInvalidFile));
                }

                warning = crcFilesWarning.ToString();
            }
            else if (!e.InstalledPrintersValid)
            { 
                // The leading newline is the only formatting difference from the other single-line
                // warnings.
                warning = Environment.NewLine + Properties.Resources.TypeLabelPrinting_InvalidInstalledPrintersWarning;
            }

            // An empty warning is the success signal, so every failing branch must set a non-empty
            // message; any failure is also reported before returning.
            var result = string.IsNullOrEmpty(warning);
            
            if (!result)
            {
                this.reportSender.Send(CreateFailureReport(Properties.Resources.TypeLabelPrinting_Actions_Generate, null, warning));
            }

            return result;
        }

        /// <summary>
        /// Validates the factories.
        /// </summary>
        /// <param name="factories">The factories.</param>
        /// <returns>True if factories are valid (not null and at least one is loaded) otherwise false.</returns>
        private bool ValidateFactories(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            return factories != null && factories.Count > 0;
        }

        /// <summary>
        /// Gets the missing parameters count - Dynamic data item <see cref="DynamicDataItem.Value" /> is null or empty.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The number of dynamic data items (label specifics) that have null or empty value.</returns>
        private int GetMissingParametersCount(ICollection<DynamicDataItem> parameters)
        {
            int missingParametersCount = 0;
            // A null or empty collection counts as zero missing parameters.
            if (parameters != null && parameters.Count > 0)
            {
                foreach (DynamicDataItem dynamicDataItem in parameters)
                {
                    if (string.IsNullOrEmpty(dynamicDataItem.Value))
                    {
                        missingParametersCount++;
                    }
                }
            }

            return missingParametersCount;
        }

        /// <summary>
        /// Validates the dynamic data item.
        /// </summary>
        /// <param name="item">The <see cref="DynamicDataItem"/> that should be validated.</param>
        /// <returns>True if <paramref name="item"/> is valid (value isn't invalid) otherwise false.</returns>
        private bool ValidateDynamicDataItem(DynamicDataItem item)
        {
            string value = item.Value ?? string.Empty;
            // A null pattern becomes empty, which matches any value, so items without a pattern
            // are always valid; an empty value is checked like any other.
            string pattern = item.ValidationRegex ?? string.Empty;

            // The pattern is not anchored here, so it must carry its own anchors to validate the
            // whole value.
            return Regex.IsMatch(value, pattern);
        }

        /// <summary>
        /// Validates the dynamic data items.
        /// </summary>
        /// <param name="items">The enumeration of <see cref="DynamicDataItem"/> that should be validated.</param>
        /// <returns>True if all <see cref="DynamicDataItem"/> from <paramref name="items"/> are valid (none of them contains a invalid value) otherwise false.</returns>
        private bool ValidateDynamicDataItems(IEnumerable<DynamicDataItem> items)
        {
            var result = true;
            if (items != null)
            {
                foreach (var item in items)
                {
                    // Stops at the first invalid item; a null collection counts as valid.
                    result = result && this.ValidateDynamicDataItem(item);
                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Methods to create failure and success reports

        /// <summary>
        /// Method to create success report for action reporting.
        /// </summary>
        /// <param name="action"> Name of the operation happened</param>
        /// <param name="text">Additional information about success</param>
        /// <returns>Success report</returns>
        private ActionReport CreateSuccessReport(string action, string text)
        {
            return new ActionReport(
                    Properties.Resources.TypeLabelPrinting_DisplayName,
                    action,
                    ActionStatus.Succeeded,
                    null,
                    null,
                    this.GetProductType(),
                    null,
                    text);
        }

        /// <summary>
        /// Method to create failure report for action reporting.
        /// </summary>
        /// <param name="action">Action being  performed, while the failure occurred</param>
        /// <param name="exception">Exception occurred</param>
        /// <param name="text">Additional information on failure</param>
        /// <returns>Failure report</returns>
        private ActionReport CreateFailureReport(string action, Exception exception, string text)
        {
            return new ActionReport(
                    Properties.Resources.TypeLabelPrinting_DisplayName,
                    action,
                    ActionStatus.Failed,
                    null,
                    null,
                    this.GetProductType(),
                    exception,
                    text);
        }

        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        /// <returns> the type of the product.</returns>
        private string GetProductType()
        {
            try
            {
                // A product type that cannot be read yields null so report creation still succeeds
                // when no product is available.
                return this.model.ProductType;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
        #endregion
    }
}
