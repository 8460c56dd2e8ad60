/*
 * Drives the type label view of the Papi products: when printing is available (a connected product
 * and a data package with the label picture and configuration), it loads the factories behind a
 * spinner; each factory pair's label is previewed with the product's values and the values the user
 * gives in the grid, and printed on the selected printer. Generation and printing are reported as
 * service actions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Properties;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    internal sealed class PapiTypeLabelPrintPresenter : ITypeLabelPrintPresenter
    {
        private readonly IPapiTypeLabelPrintView view;
        private readonly IPapiTypeLabelPrintModel model;
        private readonly IActionReporting reportSender;
        private readonly ISystemContext systemContext;

        public PapiTypeLabelPrintPresenter(IPapiTypeLabelPrintView view, IPapiTypeLabelPrintModel model, IActionReporting reportSender)
            : this(view, model, reportSender, new SystemContext())
        {
        }

        internal PapiTypeLabelPrintPresenter(IPapiTypeLabelPrintView view, IPapiTypeLabelPrintModel model, IActionReporting reportSender, ISystemContext systemContext)
        {
            this.view = view;
            this.model = model;
            this.reportSender = reportSender;
            this.systemContext = systemContext;
            this.model.PrintingAvailabilityChanged += this.HandlePrintingAvailabilityChanged;
            this.model.ProductChanged += this.HandleProductChanged;
            this.view.NavigationStrip.NavigationButtonClicked += this.HandleNavigationStripButtonClicked;
            this.view.FactoryInfoSelector.FactorySelectionChanged += this.HandleFactorySelectionChanged;
            this.view.ParametersGrid.ParameterChanged += this.HandleParameterChanged;
        }

        public void Activate()
        {
            // Before the model's activation, whose availability event reads the flag.
            this.view.SetAutoGenerateCheckBox(this.model.Preferences.AutoGenerateFlag);
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.Deactivate();
        }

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

        public void HandleLoadFactoriesCompleted(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            try
            {
                if (factories == null || factories.Count == 0)
                {
                    this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_FailedToLoadFactoriesWarning);
                    this.view.PrintingEnabled = false;
                    return;
                }

                this.view.SetViewState(ViewState.Normal);
                this.view.FactoryInfoSelector.SetFactories(factories);
                this.view.PrintingEnabled = true;
                this.Report(Resources.TypeLabelPrinting_Actions_Generate, ActionStatus.Succeeded, null, Resources.TypeLabelPrinting_LabelGeneratedSuccessfully);
            }
            catch (Exception ex)
            {
                this.view.PrintingEnabled = false;
                this.view.ParametersGridVisible = false;
                this.view.SetImage(null);
                this.view.SetViewState(ViewState.WarningWithoutProperties, ex.Message);
                this.view.ShowErrorDialog(Resources.TypeLabelPrinting_ErrorDuringLabelGenerating + "\n" + ex.Message, Resources.TypeLabelPrinting_Error);
            }
        }

        public void HandlePrintingSettingsButtonClick()
        {
            this.view.ShowPrintingSettingsDialog(
                this.model.SelectedPrinter,
                this.model.Preferences.PrintingSettings,
                this.model.Preferences.DefaultPrintingSettings,
                this.model.Preferences.ShowPrintingConfirmation);
        }

        public void HandlePrintingSettingsChanged(string printer, string offsetX, string offsetY, int multiplier, bool showPrintingConfirmation, bool printSelected)
        {
            this.model.SetPrinter(printer, new TypeLabelPrintingSettings(int.Parse(offsetX, CultureInfo.CurrentCulture), int.Parse(offsetY, CultureInfo.CurrentCulture), multiplier));
            this.model.Preferences.ShowPrintingConfirmation = showPrintingConfirmation;
            if (printSelected)
            {
                this.HandlePrintButtonClicked();
            }
        }

        public void HandlePrintButtonClicked()
        {
            // A label with missing or invalid values is printed only when the user confirms it.
            var parameters = this.view.ParametersGrid.Parameters;
            bool parametersValid = GetMissingParametersCount(parameters) == 0 && ValidateDynamicDataItems(parameters);
            if (!parametersValid && this.view.ShowWarningDialog(Resources.TypeLabelPrinting_InvalidParametersMessage, Resources.TypeLabelPrinting_Warning) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                this.model.PrintTypeLabel();
                this.Report(Resources.TypeLabelPrinting_Actions_Print, ActionStatus.Succeeded, null, Resources.TypeLabelPrinting_SentToPrinterMessage);
                if (this.model.Preferences.ShowPrintingConfirmation)
                {
                    this.view.ShowConfirmationDialog(Resources.TypeLabelPrinting_SentToPrinterMessage, string.Empty, Resources.TypeLabelPrinting_ConfirmationCaption);
                }
            }
            catch (PrinterException e)
            {
                this.view.ShowWarningDialog(e.Message, Resources.TypeLabelPrinting_Warning);
                this.Report(Resources.TypeLabelPrinting_Actions_Print, ActionStatus.Failed, e, Resources.TypeLabelPrinting_PrintingFailedReport);
            }
        }

        private static int GetMissingParametersCount(ICollection<DynamicDataItem> parameters)
        {
            return parameters == null ? 0 : parameters.Count(item => string.IsNullOrEmpty(item.Value));
        }

        private static bool ValidateDynamicDataItem(DynamicDataItem item)
        {
            return Regex.IsMatch(item.Value ?? string.Empty, item.ValidationRegex ?? string.Empty);
        }

        private static bool ValidateDynamicDataItems(IEnumerable<DynamicDataItem> items)
        {
            return items == null || items.All(ValidateDynamicDataItem);
        }

        private void HandleProductChanged(object sender, ProductChangedEventArgs e)
        {
            // With a product and a data package, generation follows the printing availability.
            string warning = !e.ProductConnected ? Resources.TypeLabelPrinting_NoDeviceConnectedWarning
                : !e.DataPackageAvailable ? Resources.TypeLabelPrinting_NoDataPackageSelectedWarning : null;
            if (warning != null)
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, warning);
                this.Report(Resources.TypeLabelPrinting_Actions_Generate, ActionStatus.Failed, null, warning);
            }
        }

        private void HandlePrintingAvailabilityChanged(object sender, PrintingAvailabilityChangedEventArgs e)
        {
            if (!this.model.Preferences.AutoGenerateFlag && !e.ManualReading)
            {
                this.view.SetViewState(ViewState.Inactivated);
                this.view.PrintingEnabled = false;
                return;
            }

            string warning = GetPrintingAvailabilityWarning(e);
            if (warning != null)
            {
                this.view.PrintingEnabled = false;
                this.view.SetViewState(ViewState.WarningWithoutProperties, warning);
                this.Report(Resources.TypeLabelPrinting_Actions_Generate, ActionStatus.Failed, null, warning);
                return;
            }

            this.view.SetViewState(ViewState.Blank);
            this.systemContext.QueueUserWorkItem((param0, param1) =>
            {
                // Lets the view show the blank state before the spinner.
                Thread.Sleep(10);
                this.view.ShowLoadFactoriesSpinner(
                    new Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>>(() => this.model.GetFactoriesInformation()),
                    Resources.TypeLabelPrinting_SpinnerStatusMessage);
            });
        }

        private static string GetPrintingAvailabilityWarning(PrintingAvailabilityChangedEventArgs e)
        {
            if (!e.DataPackageAvailable)
            {
                return Resources.TypeLabelPrinting_NoDataPackageSelectedWarning;
            }

            if (e.MissingFiles != null && e.MissingFiles.Count > 0)
            {
                var warning = new StringBuilder();
                warning.AppendLine(Resources.TypeLabelPrinting_MissingFilesWarning);
                foreach (string file in e.MissingFiles)
                {
                    warning.AppendLine("- " + file);
                }

                return warning.ToString();
            }

            return e.ConfigurationFileValid ? null : Resources.TypeLabelPrinting_InvalidConfigurationFileWarning;
        }

        private void HandleFactorySelectionChanged(object sender, FactorySelectionChangedEventArgs e)
        {
            this.view.NavigationStrip.UpdatePosition(e.FactoryIndex, e.TotalFactories);
            TypeLabelPreviewInfo preview = this.model.GetTypeLabelPreviewInfo(e.Factory, e.SourceFactory);
            this.view.SetImage(preview.TypeLabelImage);
            if (preview.MissingTypeLabelParametres != null && preview.MissingTypeLabelParametres.Count > 0)
            {
                this.view.SetViewState(ViewState.Warning, string.Format(CultureInfo.CurrentCulture, Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning, preview.MissingTypeLabelParametres.Count));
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

        private void HandleNavigationStripButtonClicked(object sender, NavigationButtonClickedEventArgs e)
        {
            if (e.Button == NavigationButtons.Next)
            {
                this.view.FactoryInfoSelector.SelectNextFactory();
            }
            else
            {
                this.view.FactoryInfoSelector.SelectPreviousFactory();
            }
        }

        private void HandleParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            if (e.ChangedParameter == null || e.AllParameters == null || !e.AllParameters.Contains(e.ChangedParameter))
            {
                throw new ArgumentException("Unknown parameter changed.", "e");
            }

            // The preview takes a changed value only when it is valid.
            if (ValidateDynamicDataItem(e.ChangedParameter))
            {
                TypeLabelPreviewInfo info = this.model.GetTypeLabelPreviewInfo(this.view.FactoryInfoSelector.SelectedFactory, this.view.FactoryInfoSelector.SelectedSourceFactory, e.AllParameters);
                this.view.SetImage(info.TypeLabelImage);
                this.view.ParametersGrid.ClearParameterError(e.ChangedParameter.Key);
            }
            else
            {
                this.view.ParametersGrid.SetParameterError(e.ChangedParameter.Key, e.ChangedParameter.ErrorMessage);
            }

            int missingParametersCount = GetMissingParametersCount(e.AllParameters);
            if (missingParametersCount > 0)
            {
                this.view.SetViewState(ViewState.Warning, string.Format(CultureInfo.CurrentCulture, Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning, missingParametersCount));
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

        private void Report(string action, ActionStatus status, Exception exception, string text)
        {
            string productType;
            try
            {
                productType = this.model.ProductType;
            }
            catch (InvalidOperationException)
            {
                // No product.
                productType = null;
            }

            this.reportSender.Send(new ActionReport(Resources.TypeLabelPrinting_DisplayName, action, status, null, null, productType, exception, text));
        }
    }
}
