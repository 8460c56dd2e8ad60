/*
 * Runs a type-label printing screen by connecting a model and a view. The constructor subscribes
 * to model and view events. Activate and Deactivate add and remove the product-type and connection
 * handlers. Package lookup runs asynchronously, and its continuation updates the view on a
 * scheduler the view supplies. When the model reports that printing is possible, factories are
 * loaded behind a spinner, and each factory selection then shows a preview and any missing label
 * parameters. Parameters are validated as the user edits them and again before printing, and
 * generation and printing outcomes are sent as action reports.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Utility;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    internal sealed class ManualTypeLabelPrintPresenter : IActivatable
    {
        #region Fields

        private readonly IManualTypeLabelPrintView view;
        private readonly IManualTypeLabelPrintModel model;
        private readonly ISystemContext systemContext;
        private readonly IActionReporting reportSender;
        /// <summary>
        /// Result of the last offline package query. It stays null until the first load
        /// continuation succeeds, and GetMatchingDataPackages returns an empty list while it is
        /// null.
        /// </summary>
        private ReadOnlyCollection<DataPackage> dataPackages;

        #endregion
        #region Constructors

        /// <summary>
        /// Supplies a new SystemContext, which HandlePrintingAvailabilityChanged uses to queue
        /// background work; the internal constructor accepts any ISystemContext instead.
        /// </summary>
        public ManualTypeLabelPrintPresenter(IManualTypeLabelPrintView view, IManualTypeLabelPrintModel model, IActionReporting reportSender)
            : this(view, model, reportSender, new SystemContext())
        {
        }

        internal ManualTypeLabelPrintPresenter(IManualTypeLabelPrintView view, IManualTypeLabelPrintModel model, IActionReporting reportSender, ISystemContext systemContext)
        {
            this.view = view;
            this.model = model;
            this.reportSender = reportSender;
            this.systemContext = systemContext;

            // These subscriptions are made once per instance and are not removed by Deactivate,
            // unlike the two that Activate adds.
            this.model.PrintingAvailabilityChanged += this.HandlePrintingAvailabilityChanged;
            this.model.ProductChanged += this.HandleProductChanged;
            this.view.NavigationStrip.NavigationButtonClicked += this.HandleNavigationStripButtonClicked;
            this.view.FactoryInfoSelector.FactorySelectionChanged += this.HandleFactorySelectionChanged;
            this.view.ParametersGrid.ParameterChanged += this.HandleParameterChanged;
        }

        #endregion
        #region Properties

        internal Task GetLatestAvailableDataPackagesAsyncContinuationTask { get; private set; }
        /// <summary>
        /// Holds the continuation started by the latest LoadOfflineDataPackages call and is
        /// replaced on every reload, so waiting on it covers only the most recent refresh.
        /// </summary>
        internal Task GetOfflineDataPackagesAsyncContinuationTask { get; private set; }
        internal Task GetAllAvailableDataPackagesAsyncContinuationTask { get; private set; }
        internal Task GetUpdateMandatoryFilesAsyncContinuationTask { get; private set; }
        #endregion
        #region IActivatable Members

        public void Activate()
        {
            bool autoGenerateFlag = this.model.Preferences.AutoGenerateFlag;

            // Shows the stored auto-generate preference before the model is activated.
            this.view.SetAutoGenerateCheckBox(autoGenerateFlag);
            this.model.SelectedProductSelectedProductTypeChanged += this.HandleSelectedProductSelectedProductTypeChanged;
            this.model.ConnectionChanged += this.HandleSelectedConnectionChanged;

            // With no connection selected, the package list is loaded right away. Otherwise it is
            // refreshed through SetDefaultView when the model raises a connection or product-type
            // change.
            if (this.view.SelectedConnection.Connection == null)
            {
                this.UpdateInstalledDataPackagesView();
            }

            // Called after both subscriptions so that any change events raised during model
            // activation reach the handlers above.
            this.model.Activate();
        }

        public void Deactivate()
        {
            // Removes exactly the two handlers added by Activate. Because C# events accept
            // duplicates, calling Activate twice without Deactivate in between would run each
            // handler twice.
            this.model.SelectedProductSelectedProductTypeChanged -= this.HandleSelectedProductSelectedProductTypeChanged;
            this.model.ConnectionChanged -= this.HandleSelectedConnectionChanged;
            this.model.Deactivate();
        }

        #endregion

        #region Event Handlers

        public void HandleGenerateTypeLabelsButtonClick()
        {
            this.model.GenerateTypeLabels();
        }

        public void HandleAutoGenerationFlagChanged(bool newValue)
        {
            this.model.Preferences.AutoGenerateFlag = newValue;
        }

        public void HandleShowConfirmationFlagChanged(bool showConfirmation)
        {
            this.model.Preferences.ShowPrintingConfirmation = showConfirmation;
        }

        /// <summary>
        /// Receives the factory map built by the model's GetFactoriesInformation. A null or empty
        /// map counts as a failed load: printing stays disabled and a warning replaces the
        /// properties area.
        /// </summary>
        public void HandleLoadFactoriesCompleted(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            try
            {
                if (ValidateFactories(factories))
                {
                    this.view.SetViewState(ViewState.Normal);
                    this.view.FactoryInfoSelector.SetFactories(factories);
                    this.view.PrintingEnabled = true;
                    // A generate success is reported only when factories are present.
                    this.reportSender.Send(this.CreateSuccessReport(Resources.TypeLabelPrinting_Actions_Generate, Resources.TypeLabelPrinting_LabelGeneratedSuccessfully));
                }
                else
                {
                    this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_FailedToLoadFactoriesWarning);
                    this.view.PrintingEnabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while applying the factories clears the preview and
                // parameter grid and shows the message both in the status area and in an error
                // dialog. No failure report is sent from here.
                this.view.PrintingEnabled = false;
                this.view.ParametersGridVisible = false;
                this.view.SetImage(null);
                this.view.SetViewState(ViewState.WarningWithoutProperties, ex.Message);
                this.view.ShowErrorDialog(Resources.TypeLabelPrinting_ErrorDuringLabelGenerating + "\n" + ex.Message, Resources.TypeLabelPrinting_Error);
            }
        }

        public void HandlePrintingSettingsButtonClick()
        {
            this.view.ShowPrintingSettingsDialog(this.model.SelectedPrinter, this.model.Preferences.PrintingSettings, this.model.Preferences.DefaultPrintingSettings, this.model.Preferences.ShowPrintingConfirmation);
        }

        /// <summary>
        /// Offsets come in as text and go through int.Parse with the current culture, so "12"
        /// becomes 12. Non-numeric text throws FormatException before SetPrinter runs, which leaves
        /// the previous printer and settings unchanged.
        /// </summary>
        public void HandlePrintingSettingsChanged(string printer, string offsetX, string offsetY, int multiplier, bool showPrintingConfirmation, bool printSelected)
        {
            this.model.SetPrinter(printer, new TypeLabelPrintingSettings(int.Parse(offsetX), int.Parse(offsetY), multiplier));
            this.model.Preferences.ShowPrintingConfirmation = showPrintingConfirmation;

            // Printing starts only after the new printer and confirmation preference are stored,
            // so this print uses the settings just chosen.
            if (printSelected)
            {
                this.HandlePrintButtonClicked();
            }
        }

        public void HandlePrintButtonClicked()
        {
            // Valid only when no parameter value is null or empty and every value matches its
            // regex. The && skips the regex pass when something is missing.
            bool valid = GetMissingParametersCount(this.view.ParametersGrid.Parameters) == 0 &&
                         ValidateDynamicDataItems(this.view.ParametersGrid.Parameters);
            // Invalid parameters do not block printing: answering Yes to the warning prints
            // anyway.
            if (valid || this.view.ShowWarningDialog(Resources.TypeLabelPrinting_InvalidParametersMessage,
                                                     Resources.TypeLabelPrinting_Warning) == DialogResult.Yes)
            {
                try
                {
                    this.model.PrintTypeLabel();
                    this.reportSender.Send(this.CreateSuccessReport(Resources.TypeLabelPrinting_Actions_Print, Resources.TypeLabelPrinting_SentToPrinterMessage));
                    if (this.model.Preferences.ShowPrintingConfirmation)
                    {
                        this.view.ShowConfirmationDialog(Resources.TypeLabelPrinting_SentToPrinterMessage, string.Empty, Resources.TypeLabelPrinting_ConfirmationCaption);
                    }
                }
                catch (PrinterException e)
                {
                    this.view.ShowWarningDialog(e.Message, Resources.TypeLabelPrinting_Warning);
                    this.reportSender.Send(this.CreateFailureReport(Resources.TypeLabelPrinting_Actions_Print, e, Resources.TypeLabelPrinting_PrintingFailedReport));
                }
            }
        }

        /// <summary>
        /// Clears the filters and list, then starts an asynchronous load.
        /// AdjustInstalledDataPackagesView runs immediately afterward, before the continuation has
        /// filled the list.
        /// </summary>
        public void UpdateInstalledDataPackagesView()
        {
            this.view.ClearInstalledDataPackagesFilters();
            this.view.ClearInstalledDataPackages();

            this.GetDataPackages();

            this.view.AdjustInstalledDataPackagesView();
        }

       
        private void GetDataPackages()
        {
            this.LoadOfflineDataPackages();
        }

        public void HandlePackageSelectionChanged()
        {
            // With no view or no selection, null is passed to the model, which clears its current
            // package.
            if (this.view != null && this.view.SelectedDataPackage != null)
            {
                this.model.SetDataPackage(this.view.SelectedDataPackage.GetDataPackageInfo());
            }
            else
            {
                this.model.SetDataPackage(null);
            }
        }

        public void HandleLabelSelectionChanged(int selectedIndex, string selectedText)
        {
            // The list index is cast directly to LabelType, so index 0 maps to enum value 0. The
            // list order must therefore match the enum's value order.
            this.model.SetLabelType((LabelType)selectedIndex);
        }

        private void LoadOfflineDataPackages()
        {
            // Obtained on the calling thread before the task starts, so the continuation below can
            // update the view on the scheduler the view provides.
            TaskScheduler uiScheduler = this.view.CreateTaskScheduler();

            // Shows the searching indicator first; the continuation either hides it or swaps in
            // the failure image.
            this.view.SetInformationPictureBoxBitmap(Resources.DataPackageSearching);
            this.view.SetInformationPictureBoxVisible(true);
            this.view.SetInformationLabelText(Resources.Browser_SearchingLocalContent);
            this.view.SetInformationLabelVisible(true);
            this.view.SetInformationLabelToolTipText(string.Empty);

            // ContinueWith without options runs on fault, on cancellation and on success, which is
            // why the outcome is checked explicitly.
            this.GetOfflineDataPackagesAsyncContinuationTask = this.model.GetOfflineAvailableDataPackagesAsync().ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    // On failure the label and picture stay visible, with the error text in the
                    // tooltip, and dataPackages keeps its previous value.
                    var ex = t.Exception.ExtractOriginalException();
                    Tracer<ManualTypeLabelPrintPresenter>.WriteError(ex);
                    this.view.SetInformationLabelText(Resources.Browser_SearchingLocalContentError);
                    this.view.SetInformationLabelToolTipText(ex.Message);
                    this.view.SetInformationPictureBoxBitmap(Resources.SearchingDataPackagesFailed);
                    return;
                }

                // On cancellation nothing is updated, so the searching image and text remain on
                // screen.
                if (t.IsCanceled)
                {
                    return;
                }

                this.view.SetInformationPictureBoxVisible(false);

                // A null result is treated as an empty collection, so later counts and filters do
                // not have to handle null.
                this.dataPackages = t.Result ?? new List<DataPackage>().AsReadOnly();

                IEnumerable<DataPackage> matchingDataPackages = this.GetMatchingDataPackages();

                // Materialized into an array because UpdateInformationLabelText needs an
                // ICollection.
                UpdateInformationLabelText(matchingDataPackages.ToArray());
                this.view.SetDataPackages(matchingDataPackages);
            }, uiScheduler);
        }

        private void UpdateInformationLabelText(ICollection<DataPackage> dps)
        {
            // Online mode shows the total count and the count of local packages. For example, five
            // packages with two marked Local are formatted with 5 and 2. Offline mode shows only
            // the total.
            if (this.model.IsOnlineModeAndNetworkAvailable)
            {
                var allOffline = dps.Count(dp => dp.OnlineStatus == OnlineStatus.Local);
                var all = dps.Count();

                string labelText = string.Format(Resources.Browser_InformationLabelFormatOnlineMode, all, allOffline);
                this.view.SetInformationLabelText(labelText);
            }
            else
            {
                string labelText =
                    string.Format(Resources.Browser_InformationLabelFormatOfflineMode, dps.Count());
                this.view.SetInformationLabelText(labelText);
            }
        }

        /// <summary>
        /// Keeps only packages whose software version is supported, orders them with
        /// DefaultDataPackageComparer in descending order, and groups them by product code. GroupBy
        /// preserves source order within each group, so First picks the package the comparer ranks
        /// highest for that product code. The result has one package per product code.
        /// </summary>
        private IEnumerable<DataPackage> GetMatchingDataPackages()
        {
            if (this.dataPackages == null)
            {
                return new List<DataPackage>();
            }

            bool showHighestDataPackages = true;

            IList<DataPackage> highestDataPackages =
                this.dataPackages.Where(d => DataPackageUtility.IsSupportedSoftwareVersion(d.GetDataPackageInfo().SoftwareVersion))
                    .OrderByDescending(d => d.GetDataPackageInfo(), new DefaultDataPackageComparer())
                    .GroupBy(e => e.GetDataPackageInfo().ProductCode)
                    .Select(e => e.First())
                    .ToList();

            return showHighestDataPackages ? highestDataPackages : this.dataPackages;
        }

        #endregion
        #region Private Methods

        private void HandleSelectedConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            this.SetDefaultView();
        }

        private void HandleSelectedProductSelectedProductTypeChanged(object sender, Nokia.CareSuite.PlugIns.ProductSelection.SelectedProductEventArgs e)
        {
            this.SetDefaultView();
        }

        /// <summary>
        /// Resets the screen to its initial state after a connection or product-type change.
        /// Printing stays disabled until factories load again, and the package list is rebuilt by
        /// the reload at the end.
        /// </summary>
        private void SetDefaultView()
        {
            this.view.ClearInstalledDataPackagesFilters();
            this.view.PrintingEnabled = false;
            this.view.UpdateEnabled = true;
            this.view.ClearInstalledDataPackages();
            this.view.SetInformationPictureBoxVisible(false);
            this.view.SetInformationLabelVisible(false);
            this.view.SetMoreLinkVisible(false);
            this.UpdateInstalledDataPackagesView();
        }

        private void HandleProductChanged(object sender, ProductChangedEventArgs e)
        {
            // An improper connection returns early, so the model's package selection is not synced
            // in this case.
            if ( ! e.IsSelectedConnectionProperly)
            {
                this.view.SetViewState(ViewState.WarningWithoutDataPackageSection, Resources.TypeLabelPrinting_NoConnectionRequired);
                this.reportSender.Send(this.CreateFailureReport(Resources.TypeLabelPrinting_Actions_Generate, null, Resources.TypeLabelPrinting_NoConnectionRequired));
                return;
            }

            // A missing device takes precedence over a missing data package; only one of the two
            // warnings is shown and reported.
            if ( ! e.ProductConnected)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_NoDeviceConnectedWarning);
                this.reportSender.Send(this.CreateFailureReport(Resources.TypeLabelPrinting_Actions_Generate, null, Resources.TypeLabelPrinting_NoDeviceConnectedWarning));
            }
            else if ( ! e.DataPackageAvailable)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_NoDataPackageSelectedWarning);
                this.reportSender.Send(this.CreateFailureReport(Resources.TypeLabelPrinting_Actions_Generate, null, Resources.TypeLabelPrinting_NoDataPackageSelectedWarning));
            }

            // Runs in both warning cases and on success, pushing the view's current package
            // selection to the model.
            this.HandlePackageSelectionChanged();
        }

        private void HandlePrintingAvailabilityChanged(object sender, PrintingAvailabilityChangedEventArgs e)
        {
            string warning;
            // On success the view is blanked and factory loading is handed to a work item queued
            // through systemContext, instead of running in this handler.
            if (this.ValidatePrintingAvailability(e, out warning))
            {
                this.view.SetViewState(ViewState.Blank);
                this.systemContext.QueueUserWorkItem(delegate
                    {
                        // The work item waits 10 ms on its worker thread before asking the view to
                        // show the spinner, which runs the model's GetFactoriesInformation.
                        Thread.Sleep(10);
                        this.view.ShowLoadFactoriesSpinner(() => this.model.GetFactoriesInformation(), Resources.TypeLabelPrinting_SpinnerStatusMessage);
                });
            }
            else
            {
                this.view.PrintingEnabled = false;
                this.view.SetViewState(ViewState.WarningWithoutProperties, warning);
            }
        }

        private void HandleFactorySelectionChanged(object sender, FactorySelectionChangedEventArgs e)
        {
            // The strip position is updated before the preview is built, so it reflects the new
            // selection even if building the preview throws.
            this.view.NavigationStrip.UpdatePosition(e.FactoryIndex, e.TotalFactories);

            TypeLabelPreviewInfo typeLabelPreviewInfo = this.model.GetTypeLabelPreviewInfo(e.Factory, e.SourceFactory);
            this.view.SetImage(typeLabelPreviewInfo.TypeLabelImage);

            // When parameters are missing, the warning includes their count and the grid is shown
            // with those parameters at its recommended height. Otherwise the grid is hidden.
            if (typeLabelPreviewInfo.MissingTypeLabelParametres != null && typeLabelPreviewInfo.MissingTypeLabelParametres.Count > 0)
            {
                string message = Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning;
                this.view.SetViewState(ViewState.Warning, string.Format(CultureInfo.CurrentCulture, message, typeLabelPreviewInfo.MissingTypeLabelParametres.Count));

                this.view.ParametersGrid.Parameters = typeLabelPreviewInfo.MissingTypeLabelParametres;
                this.view.ParametersGrid.Height = this.view.ParametersGrid.RecommendedHeight;
                this.view.ParametersGridVisible = true;
            }
            else
            {
                this.view.SetViewState(ViewState.Normal);
                this.view.ParametersGridVisible = false;
            }
        }

        private void HandleNavigationStripButtonClicked(object sender, NavigationButtonClickedEventArgs e)
        {
            // Only Next and Previous move the selection; any other button is ignored.
            switch (e.Button)
            {
                case NavigationButtons.Next:
                    this.view.FactoryInfoSelector.SelectNextFactory();
                    break;
                case NavigationButtons.Previous:
                    this.view.FactoryInfoSelector.SelectPreviousFactory();
                    break;
                default:
                    return;
            }
        }

        private void HandleParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // The changed parameter must be non-null and contained in AllParameters; otherwise an
            // ArgumentException is thrown.
            if (e.ChangedParameter == null || e.AllParameters == null || !e.AllParameters.Contains(e.ChangedParameter))
            {
                throw new ArgumentException("Unknown parameter changed.", "e");
            }

            bool isValidValue = ValidateDynamicDataItem(e.ChangedParameter);
            int missingParameters = GetMissingParametersCount(e.AllParameters);
            // A valid value re-renders the preview with all current parameters and clears the
            // field's error. An invalid value marks the field and keeps the previous image. An
            // empty value counts as valid when its regex matches the empty string.
            if (isValidValue)
            {
                var previewInfo = this.model.GetTypeLabelPreviewInfo(this.view.FactoryInfoSelector.SelectedFactory,
                                                                     this.view.FactoryInfoSelector.SelectedSourceFactory,
                                                                     e.AllParameters);
                this.view.SetImage(previewInfo.TypeLabelImage);
                this.view.ParametersGrid.ClearParameterError(e.ChangedParameter.Key);
            }
            else
            {
                this.view.ParametersGrid.SetParameterError(e.ChangedParameter.Key, e.ChangedParameter.ErrorMessage);
            }

            // Missing values take priority over invalid ones in the status line. For example, two
            // empty parameters produce the incomplete warning formatted with 2, even if other
            // values fail their regex.
            if (missingParameters > 0)
            {
                string message = string.Format(CultureInfo.CurrentCulture, Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning, missingParameters);
                this.view.SetViewState(ViewState.Warning, message);
            }
            else if (!ValidateDynamicDataItems(e.AllParameters))
            {
                this.view.SetViewState(ViewState.Warning, Resources.TypeLabelPrinting_ParametersHaveInvalidValuesWarning);
            }
            else
            {
                this.view.SetViewState(ViewState.Normal);
            }
        }

        /// <summary>
        /// Checks are ordered, and only the first failing one sets the warning: no data package,
        /// missing files, an invalid configuration file, then invalid CRC files. File names are
        /// listed one per line with a "- " prefix.
        /// </summary>
        private bool ValidatePrintingAvailability(PrintingAvailabilityChangedEventArgs e, out string warning)
        {
            warning = string.Empty;
            if ( ! e.DataPackageAvailable)
            {
                warning = Resources.TypeLabelPrinting_NoDataPackageSelectedWarning;
            }
            else if (e.MissingFiles != null && e.MissingFiles.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Resources.TypeLabelPrinting_MissingFilesWarning);
                foreach (string f in e.MissingFiles)
                {
                    sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "- {0}", f));
                }
                warning = sb.ToString();
            }
            else if ( ! e.ConfigurationFileValid)
            {
                warning = Resources.TypeLabelPrinting_InvalidConfigurationFileWarning;
            }
            else if ( ! e.CrcFilesValid)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Resources.TypeLabelPrinting_InvalidCrcFilesWarning);
                foreach (string f in e.CrcInvalidFiles)
                {
                    sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "- {0}", f));
                }
                warning = sb.ToString();
            }

            // An empty warning means every check passed; otherwise a single generate failure
            // report carries the full warning text.
            bool validated = string.IsNullOrEmpty(warning);

            if (!validated)
            {
                this.reportSender.Send(this.CreateFailureReport(Resources.TypeLabelPrinting_Actions_Generate, null, warning));
            }

            return validated;
        }

        private bool ValidateFactories(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            return factories != null && factories.Count > 0;
        }

        /// <summary>
        /// Counts parameters whose value is null or empty. A null or empty collection yields 0.
        /// </summary>
        private int GetMissingParametersCount(ICollection<DynamicDataItem> parameters)
        {
            int count = 0;
            if (parameters != null && parameters.Count > 0)
            {
                foreach (DynamicDataItem item in parameters)
                {
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        private bool ValidateDynamicDataItem(DynamicDataItem item)
        {
            // A null value or regex is treated as an empty string. An empty pattern matches any
            // input, so an item without a regex is always valid.
            string value = item.Value ?? string.Empty;
            string validationRegex = item.ValidationRegex ?? string.Empty;
            // Regex.IsMatch succeeds on a match anywhere in the value unless the pattern is
            // anchored. For example, "12a" matches \d+.
            return Regex.IsMatch(value, validationRegex);
        }

        /// <summary>
        /// Stops at the first invalid item. A null or empty sequence counts as valid.
        /// </summary>
        private bool ValidateDynamicDataItems(IEnumerable<DynamicDataItem> items)
        {
            bool validated = true;
            if (items != null)
            {
                foreach (DynamicDataItem item in items)
                {
                    validated &= ValidateDynamicDataItem(item);
                    if (!validated)
                    {
                        break;
                    }
                }
            }
            return validated;
        }

        private ActionReport CreateSuccessReport(string action, string text)
        {
            // Success and failure reports share the same shape and differ only in status and the
            // attached exception.
            return new ActionReport(
                Resources.TypeLabelPrinting_DisplayName, action, ActionStatus.Succeeded, null, null, this.GetProductType(), null, text);
        }

        private ActionReport CreateFailureReport(string action, Exception exception, string text)
        {
            return new ActionReport(
                Resources.TypeLabelPrinting_DisplayName, action, ActionStatus.Failed, null, null, this.GetProductType(), exception, text);
        }

        /// <summary>
        /// The model's ProductType may throw InvalidOperationException; in that case reports carry
        /// a null product type instead of failing.
        /// </summary>
        private string GetProductType()
        {
            try
            {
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
