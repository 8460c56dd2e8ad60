#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Properties;
using Nokia.CareSuite.Reporting.ActionReporting;

#endregion Using directives

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    /// <summary>
    /// This class defines the presenter of the
    /// Type Label printing plug-in.
    /// </summary>
    internal sealed class DeltaTypeLabelPrintPresenter : IActivatable, ITypeLabelPrintPresenter
    {

        #region Private Fields

        private readonly IDeltaTypeLabelPrintView view;
        private readonly IDeltaTypeLabelPrintModel model;
        private readonly ISystemContext systemContext;
        private readonly IActionReporting reportSender;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DeltaTypeLabelPrintPresenter"/> class.
        /// </summary>
        /// <param name="view">Reference to the view object.</param>
        /// <param name="model">Reference to the model object.</param>
        /// <param name="reportSender">
        /// Reference to the report sender object.
        /// </param>
        public DeltaTypeLabelPrintPresenter(
            IDeltaTypeLabelPrintView view, IDeltaTypeLabelPrintModel model, IActionReporting reportSender)
            : this(view, model, reportSender, new SystemContext())
        {
        }

        #endregion Constructors

        #region Internal constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DeltaTypeLabelPrintPresenter"/> class.
        /// </summary>
        /// <param name="view">Reference to the view object.</param>
        /// <param name="model">Reference to the model object.</param>
        /// <param name="reportSender">
        /// Reference to the report sender object.
        /// </param>
        /// <param name="systemContext">
        /// Reference to the system context object.
        /// </param>
        internal DeltaTypeLabelPrintPresenter(
            IDeltaTypeLabelPrintView view,
            IDeltaTypeLabelPrintModel model,
            IActionReporting reportSender,
            ISystemContext systemContext)
        {
            this.view = view;
            this.model = model;
            this.reportSender = reportSender;
            this.systemContext = systemContext;

            // Handlers are attached once in the constructor and never detached, so the presenter
            // lives as long as the model and view.
            this.model.PrintingAvailabilityChanged +=
                new EventHandler<PrintingAvailabilityChangedEventArgs>(HandlePrintingAvailabilityChanged);
            this.model.ProductChanged += new EventHandler<ProductChangedEventArgs>(HandleProductChanged);

            this.view.NavigationStrip.NavigationButtonClicked +=
                new EventHandler<NavigationButtonClickedEventArgs>(HandleNavigationStripButtonClicked);
            this.view.FactoryInfoSelector.FactorySelectionChanged +=
                new EventHandler<FactorySelectionChangedEventArgs>(HandleFactorySelectionChanged);
            this.view.ParametersGrid.ParameterChanged +=
                new EventHandler<ParameterChangedEventArgs>(HandleParameterChanged);
        }

        #endregion Internal constructors

        #region Public methods

        /// <summary>
        /// Activates the Type Label printing plug-in.
        /// </summary>
        public void Activate()
        {
            // The check box is synced before the model activates, since activation can raise
            // availability events that read AutoGenerateFlag.
            bool autoGenerateFlag = this.model.Preferences.AutoGenerateFlag;
            this.view.SetAutoGenerateCheckBox(autoGenerateFlag);

            this.model.Activate();
        }

        /// <summary>
        /// Deactivates the Type Label printing plug-in.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Handles the event when the Generate Type Labels button
        /// is clicked from the view.
        /// </summary>
        public void HandleGenerateTypeLabelsButtonClick()
        {
            this.model.GenerateTypeLabels();
        }

        /// <summary>
        /// This method handles the event when Auto Generation flag value is changed.
        /// </summary>
        /// <param name="newValue">
        /// The new boolean value.
        /// </param>
        public void HandleAutoGenerationFlagChanged(bool newValue)
        {
            this.model.Preferences.AutoGenerateFlag = newValue;
        }

        /// <summary>
        /// Handles the event when the "don't show this message again" flag on a confirmation message
        /// is changed.
        /// </summary>
        /// <param name="showConfirmation">If true, the confirmation messages are shown.</param>
        public void HandleShowConfirmationFlagChanged(bool showConfirmation)
        {
            this.model.Preferences.ShowPrintingConfirmation = showConfirmation;
        }

        /// <summary>
        /// Handles the event when the Factory list loading is completed.
        /// </summary>
        public void HandleLoadFactoriesCompleted(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            try
            {
                // A null or empty factory dictionary is treated as a load failure. No report is
                // sent in that case.
                if (ValidateFactories(factories))
                {
                    this.view.SetViewState(ViewState.Normal);
                    this.view.FactoryInfoSelector.SetFactories(factories);
                    this.view.PrintingEnabled = true;

                    // Success of generation is reported only here, after factories load, not when
                    // generation starts.
                    ActionReport report = CreateSuccessReport(
                        Resources.TypeLabelPrinting_Actions_Generate,
                        Resources.TypeLabelPrinting_LabelGeneratedSuccessfully);

                    this.reportSender.Send(report);
                }
                else
                {
                    this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_FailedToLoadFactoriesWarning);
                    this.view.PrintingEnabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure while showing the factories clears the preview and hides the grid,
                // so a partial label cannot be printed.
                this.view.PrintingEnabled = false;
                this.view.ParametersGridVisible = false;
                this.view.SetImage(null);
                this.view.SetViewState(ViewState.WarningWithoutProperties, ex.Message);
                this.view.ShowErrorDialog(Resources.TypeLabelPrinting_ErrorDuringLabelGenerating + "\n" + ex.Message, Resources.TypeLabelPrinting_Error);
            }
        }

        /// <summary>
        /// Handles the event when the Print settings button is clicked.
        /// </summary>
        public void HandlePrintingSettingsButtonClick()
        {
            this.view.ShowPrintingSettingsDialog(
                this.model.SelectedPrinter,
                this.model.Preferences.PrintingSettings,
                this.model.Preferences.DefaultPrintingSettings,
                this.model.Preferences.ShowPrintingConfirmation);
        }

        /// <summary>
        /// Handles the event when the Printing settings have been changed.
        /// </summary>
        /// <param name="printer">The new printer info.</param>
        /// <param name="offsetX">The new X offset.</param>
        /// <param name="offsetY">The new Y offset.</param>
        /// <param name="multiplier">The multiplication factor.</param>
        /// <param name="showPrintingConfirmation">Show printing confirmation dialog next time the user prints.</param>
        /// <param name="printSelected">True if the Print button was pressed in the settings dialog, false if not.</param>
        public void HandlePrintingSettingsChanged(
            string printer, string offsetX, string offsetY, int multiplier, bool showPrintingConfirmation, bool printSelected)
        {
            // Int32.Parse throws on a non-numeric or out-of-range offset. Nothing is caught here,
            // so the printer and the confirmation preference stay unchanged when that happens.
            this.model.SetPrinter(printer, new TypeLabelPrintingSettings(Int32.Parse(offsetX), Int32.Parse(offsetY), multiplier));
            this.model.Preferences.ShowPrintingConfirmation = showPrintingConfirmation;

            // Printing from the settings dialog happens only after the new printer and settings
            // are stored, so the print uses them.
            if (printSelected)
            {
                this.HandlePrintButtonClicked();
            }
        }

        /// <summary>
        /// Handles the event when the Print button is clicked.
        /// </summary>
        public void HandlePrintButtonClicked()
        {
            // Print is allowed without a warning only when every parameter has a value and every
            // value passes its regex. Otherwise the user must answer Yes to the warning dialog to
            // print anyway.
            bool printParametersValid =
                this.GetMissingParametersCount(this.view.ParametersGrid.Parameters) == 0 &&
                this.ValidateDynamicDataItems(this.view.ParametersGrid.Parameters);

            bool result =
                printParametersValid ||
                this.view.ShowWarningDialog(Resources.TypeLabelPrinting_InvalidParametersMessage, Resources.TypeLabelPrinting_Warning) == DialogResult.Yes;

            if (result)
            {
                try
                {
                    // Only PrinterException is caught. Any other exception from printing leaves
                    // this method without a report being sent.
                    this.model.PrintTypeLabel();

                    ActionReport report = CreateSuccessReport(
                        Resources.TypeLabelPrinting_Actions_Print,
                        Resources.TypeLabelPrinting_SentToPrinterMessage);

                    this.reportSender.Send(report);

                    // The confirmation is shown only after a successful send, and only while the
                    // preference allows it. The settings dialog can change that preference.
                    if (this.model.Preferences.ShowPrintingConfirmation)
                    {
                        this.view.ShowConfirmationDialog(Resources.TypeLabelPrinting_SentToPrinterMessage, string.Empty, Resources.TypeLabelPrinting_ConfirmationCaption);
                    }
                }
                catch (PrinterException e)
                {
                    this.view.ShowWarningDialog(e.Message, Resources.TypeLabelPrinting_Warning);

                    ActionReport report = CreateFailureReport(
                        Resources.TypeLabelPrinting_Actions_Print,
                        e,
                        Resources.TypeLabelPrinting_PrintingFailedReport);

                    this.reportSender.Send(report);
                }
            }
        }
        #endregion Public methods

        #region Private methods (event handlers)

        /// <summary>
        /// This method handles the event when the device status is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleProductChanged(object sender, ProductChangedEventArgs e)
        {
            // A connected product with an available data package needs no action here. Generation
            // is driven by PrintingAvailabilityChanged.
            if (!e.ProductConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_NoDeviceConnectedWarning);

                ActionReport report = CreateFailureReport(
                    Resources.TypeLabelPrinting_Actions_Generate,
                    null,
                    Resources.TypeLabelPrinting_NoDeviceConnectedWarning);

                this.reportSender.Send(report);
            }
            else
            {
                if (!e.DataPackageAvailable)
                {
                    this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_NoDataPackageSelectedWarning);

                    ActionReport report = CreateFailureReport(
                        Resources.TypeLabelPrinting_Actions_Generate,
                        null,
                        Resources.TypeLabelPrinting_NoDataPackageSelectedWarning);

                    this.reportSender.Send(report);
                }
            }
        }

        /// <summary>
        /// This method handles the event when the printing availability is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandlePrintingAvailabilityChanged(object sender, PrintingAvailabilityChangedEventArgs e)
        {
            // Labels are generated only when auto-generation is on or the user asked for a manual
            // reading. Otherwise the view goes inactive and printing is turned off.
            bool generationNeeded = this.model.Preferences.AutoGenerateFlag || e.ManualReading;
            if (!generationNeeded)
            {
                this.view.SetViewState(ViewState.Inactivated);
                this.view.PrintingEnabled = false;

                return;
            }

            string warning;
            // A false result has already sent a failure report from ValidatePrintingAvailability,
            // so no report is sent here.
            if (this.ValidatePrintingAvailability(e, out warning))
            {
                this.view.SetViewState(ViewState.Blank);

                this.systemContext.QueueUserWorkItem(
                    new EventHandler(delegate(object state, EventArgs args)
                    {
                        // Short pause on the worker thread before the spinner is shown, so the
                        // view can apply the Blank state set just before this work item was
                        // queued.
                        Thread.Sleep(10);
                        // Factories are fetched through the spinner operation, and the result
                        // comes back in HandleLoadFactoriesCompleted. Printing stays as it was
                        // until that call enables or disables it.
                        view.ShowLoadFactoriesSpinner(
                            new Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>>(() => model.GetFactoriesInformation()),
                            Resources.TypeLabelPrinting_SpinnerStatusMessage);
                    }));
            }
            else
            {
                this.view.PrintingEnabled = false;
                this.view.SetViewState(ViewState.WarningWithoutProperties, warning);
            }
        }

        /// <summary>
        /// Handles the event when the selected factory is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleFactorySelectionChanged(object sender, FactorySelectionChangedEventArgs e)
        {
            this.view.NavigationStrip.UpdatePosition(e.FactoryIndex, e.TotalFactories);

            TypeLabelPreviewInfo preview = this.model.GetTypeLabelPreviewInfo(e.Factory, e.SourceFactory);
            this.view.SetImage(preview.TypeLabelImage);

            // A null list and an empty list both mean the label is complete, and the parameters
            // grid is hidden.
            if (preview.MissingTypeLabelParametres != null && preview.MissingTypeLabelParametres.Count > 0)
            {
                string warning = Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning;
                this.view.SetViewState(
                    ViewState.Warning,
                    string.Format(System.Globalization.CultureInfo.CurrentCulture, warning, preview.MissingTypeLabelParametres.Count));

                // The grid height is set after the parameters are assigned, since the recommended
                // height presumably depends on the rows.
                this.view.ParametersGrid.Parameters = preview.MissingTypeLabelParametres;
                this.view.ParametersGrid.Height = this.view.ParametersGrid.RecommendedHeight;
                this.view.ParametersGridVisible = true;
            }
            else
            {
                this.view.SetViewState(ViewState.Normal);
                this.view.ParametersGridVisible = false;
            }
        }

        /// <summary>
        /// Handles the event when the navigation button is clicked on the
        /// navigation strip.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleNavigationStripButtonClicked(object sender, NavigationButtonClickedEventArgs e)
        {
            switch (e.Button)
            {
                case NavigationButtons.Next:
                    this.view.FactoryInfoSelector.SelectNextFactory();
                    break;
                case NavigationButtons.Previous:
                    this.view.FactoryInfoSelector.SelectPreviousFactory();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the event when the value for a dynamic parameter is changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // Rejects events for a parameter that is not in the current set, so the preview is
            // never rebuilt from a stale list.
            if (e.ChangedParameter == null || e.AllParameters == null || !e.AllParameters.Contains(e.ChangedParameter))
            {
                throw new ArgumentException("Unknown parameter changed.", "e");
            }

            // The missing count covers all parameters, but the regex check here covers only the
            // changed one. The preview is refreshed only when the changed value is valid.
            bool isChangedParameterValid = ValidateDynamicDataItem(e.ChangedParameter);
            int missingParametersCount = GetMissingParametersCount(e.AllParameters);

            if (isChangedParameterValid)
            {
                TypeLabelPreviewInfo info = this.model.GetTypeLabelPreviewInfo(
                    this.view.FactoryInfoSelector.SelectedFactory, this.view.FactoryInfoSelector.SelectedSourceFactory, e.AllParameters);

                this.view.SetImage(info.TypeLabelImage);
                this.view.ParametersGrid.ClearParameterError(e.ChangedParameter.Key);
            }
            else
            {
                this.view.ParametersGrid.SetParameterError(e.ChangedParameter.Key, e.ChangedParameter.ErrorMessage);
            }

            // A missing value outranks an invalid one. The invalid-values warning appears only
            // once every parameter has a value.
            if (missingParametersCount > 0)
            {
                string warning = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning,
                    missingParametersCount);
                
                this.view.SetViewState(ViewState.Warning, warning);
            }
            else
            {
                if (!ValidateDynamicDataItems(e.AllParameters))
                {
                    this.view.SetViewState(ViewState.Warning, Resources.TypeLabelPrinting_ParametersHaveInvalidValuesWarning);
                }
                else
                {
                    this.view.SetViewState(ViewState.Normal);
                }
            }
        }

        #endregion Private methods (event handlers)

        #region Private methods (validation)

        /// <summary>
        /// Validates if printing is available, meaning that there is a package selected and that 
        /// all relevant files exist on the disk.
        /// </summary>
        /// <param name="e">
        /// Event arguments for the event when the available product changed.
        /// </param>
        /// <param name="warning">Some message describing why printing is not available.</param>
        /// <returns>Returns true if printing is available successfully, otherwise false.</returns>
        private bool ValidatePrintingAvailability(PrintingAvailabilityChangedEventArgs e, out string warning)
        {
            warning = string.Empty;

            if (!e.DataPackageAvailable)
            {
                warning = Resources.TypeLabelPrinting_NoDataPackageSelectedWarning;
            }
            else
            {
                // Missing files are checked before the configuration file, so the warning names
                // each missing file on its own line, for example "- file.xml".
                if (e.MissingFiles != null && e.MissingFiles.Count > 0)
                {
                    StringBuilder warningBuilder = new StringBuilder();
                    warningBuilder.AppendLine(Resources.TypeLabelPrinting_MissingFilesWarning);

                    foreach (string file in e.MissingFiles)
                    {
                        warningBuilder.AppendLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "- {0}", file));
                    }

                    warning = warningBuilder.ToString();
                }
                else
                {
                    if (!e.ConfigurationFileValid)
                    {
                        warning = Resources.TypeLabelPrinting_InvalidConfigurationFileWarning;
                    }
                }
            }

            // An empty warning means printing is available. Each branch that fails sets a
            // non-empty resource text.
            var result = string.IsNullOrEmpty(warning);

            if (!result)
            {
                ActionReport report = CreateFailureReport(
                    Resources.TypeLabelPrinting_Actions_Generate,
                    null,
                    warning);

                this.reportSender.Send(report);
            }

            return result;
        }

        private bool ValidateFactories(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            return factories != null && factories.Count > 0;
        }

        private int GetMissingParametersCount(ICollection<DynamicDataItem> parameters)
        {
            int missingCount = 0;

            if (parameters != null && parameters.Count > 0)
            {
                foreach (DynamicDataItem item in parameters)
                {
                    // Null and empty values both count as missing. A value of spaces is not
                    // missing, but it can still fail its regex.
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        missingCount++;
                    }
                }
            }

            return missingCount;
        }

        private bool ValidateDynamicDataItem(DynamicDataItem item)
        {
            // A null value or null pattern is treated as an empty string. An empty pattern matches
            // any input, so an item without a ValidationRegex always counts as valid.
            // Regex.IsMatch finds a match anywhere in the value unless the pattern is anchored.
            return Regex.IsMatch(item.Value ?? string.Empty, item.ValidationRegex ?? string.Empty);
        }

        private bool ValidateDynamicDataItems(IEnumerable<DynamicDataItem> items)
        {
            bool result = true;

            if (items != null)
            {
                foreach (DynamicDataItem item in items)
                {
                    // Stops at the first invalid item. An empty or null collection counts as
                    // valid.
                    result &= ValidateDynamicDataItem(item);

                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        #endregion Private methods (validation)

        #region Private methods (reporting)

        private ActionReport CreateSuccessReport(string action, string text)
        {
            var report = new ActionReport(
                Resources.TypeLabelPrinting_DisplayName,
                action,
                ActionStatus.Succeeded,
                null,
                null,
                GetProductType(),
                null,
                text);

            return report;
        }

        private ActionReport CreateFailureReport(string action, Exception exception, string text)
        {
            var report = new ActionReport(
                Resources.TypeLabelPrinting_DisplayName,
                action,
                ActionStatus.Failed,
                null,
                null,
                GetProductType(),
                exception,
                text);

            return report;
        }

        /// <summary>
        /// Reports can be built when no product is present. The InvalidOperationException from the
        /// model is turned into a null product type.
        /// </summary>
        private string GetProductType()
        {
            string productType;

            try
            {
                productType = this.model.ProductType;
            }
            catch (InvalidOperationException)
            {
                // No product
                productType = null;
            }

            return productType;
        }
        #endregion Private methods (reporting)

    }
}
