/*
 * The Wezen type label print plug-in's presenter: it checks that the phone, the data package and
 * its type label files are there, loads the label's factories, shows the label of the chosen
 * factory with the values still missing, and prints it.
 */
namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
    using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
    using Nokia.CareSuite.PlugIns.WezenTypeLabelPrint.Properties;
    using Nokia.CareSuite.Reporting.ActionReporting;

    internal sealed class WezenTypeLabelPrintPresenter : ITypeLabelPrintPresenter
    {
        private readonly TypeLabelPrintArea view;
        private readonly WezenTypeLabelPrintModel model;
        private readonly IActionReporting reportSender;

        public WezenTypeLabelPrintPresenter(TypeLabelPrintArea view, WezenTypeLabelPrintModel model, IActionReporting reportSender)
        {
            this.view = view;
            this.model = model;
            this.reportSender = reportSender;
            this.model.PrintingAvailabilityChanged += this.HandlePrintingAvailabilityChanged;
            this.model.ProductChanged += this.HandleProductChanged;
            this.view.NavigationStrip.NavigationButtonClicked += this.HandleNavigationStripButtonClicked;
            this.view.FactoryInfoSelector.FactorySelectionChanged += this.HandleFactorySelectionChanged;
            this.view.ParametersGrid.ParameterChanged += this.HandleParameterChanged;
        }

        public void Activate()
        {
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
            if (factories == null || factories.Count == 0)
            {
                this.view.PrintingEnabled = false;
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.TypeLabelPrinting_FailedToLoadFactoriesWarning);
                return;
            }

            this.view.SetViewState(ViewState.Normal);
            this.view.FactoryInfoSelector.SetFactories(factories);
            this.view.PrintingEnabled = true;
            this.Report(Resources.TypeLabelPrinting_Actions_Generate, ActionStatus.Succeeded, null, Resources.TypeLabelPrinting_LabelGeneratedSuccessfully);
        }

        public void HandlePrintingSettingsButtonClick()
        {
            this.view.ShowPrintingSettingsDialog(this.model.SelectedPrinter, this.model.Preferences.PrintingSettings, this.model.Preferences.DefaultPrintingSettings, this.model.Preferences.ShowPrintingConfirmation);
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

        /// <summary>
        /// Prints the label; with values still missing only when the user confirms it.
        /// </summary>
        public void HandlePrintButtonClicked()
        {
            if (CountMissing(this.view.ParametersGrid.Parameters) > 0
                && this.view.ShowWarningDialog(Resources.TypeLabelPrinting_InvalidParametersMessage, Resources.TypeLabelPrinting_Warning) != DialogResult.Yes)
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
            catch (PrinterException ex)
            {
                this.view.ShowWarningDialog(ex.Message, Resources.TypeLabelPrinting_Warning);
                this.Report(Resources.TypeLabelPrinting_Actions_Print, ActionStatus.Failed, ex, Resources.TypeLabelPrinting_PrintingFailedReport);
            }
        }

        private static int CountMissing(ICollection<DynamicDataItem> parameters)
        {
            int missing = 0;
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    if (string.IsNullOrEmpty(parameter.Value))
                    {
                        missing++;
                    }
                }
            }

            return missing;
        }

        private static string ListFiles(string warning, IEnumerable<string> files)
        {
            var text = new StringBuilder();
            text.AppendLine(warning);
            foreach (var file in files)
            {
                text.AppendLine("- " + file);
            }

            return text.ToString();
        }

        private void HandleProductChanged(object sender, ProductChangedEventArgs e)
        {
            string warning = !e.ProductConnected ? Resources.TypeLabelPrinting_NoDeviceConnectedWarning : Resources.TypeLabelPrinting_NoDataPackageSelectedWarning;
            this.view.PrintingEnabled = false;
            this.view.SetViewState(ViewState.WarningWithoutProperties, warning);
        }

        private void HandlePrintingAvailabilityChanged(object sender, PrintingAvailabilityChangedEventArgs e)
        {
            this.view.SettingsEnabled = true;
            if (!this.model.Preferences.AutoGenerateFlag && !e.ManualReading)
            {
                this.view.PrintingEnabled = false;
                this.view.SetViewState(ViewState.Inactivated);
                return;
            }

            string warning = null;
            if (!e.ConfigurationFileValid)
            {
                warning = Resources.TypeLabelPrinting_InvalidConfigurationFileWarning;
            }
            else if (e.MissingFiles.Count > 0)
            {
                warning = ListFiles(Resources.TypeLabelPrinting_MissingFilesWarning, e.MissingFiles);
            }
            else if (!e.CrcFilesValid)
            {
                warning = ListFiles(Resources.TypeLabelPrinting_InvalidCrcFilesWarning, e.CrcInvalidFiles);
            }

            if (warning != null)
            {
                this.view.PrintingEnabled = false;
                this.view.SetViewState(ViewState.WarningWithoutProperties, warning);
                this.Report(Resources.TypeLabelPrinting_Actions_Generate, ActionStatus.Failed, null, warning);
                return;
            }

            this.view.SetViewState(ViewState.Blank);
            // The spinner dialog is shown on the view's thread once this handler has returned.
            ThreadPool.QueueUserWorkItem(state => this.view.ShowLoadFactoriesSpinner(this.model.GetFactoriesInformation, Resources.TypeLabelPrinting_SpinnerStatusMessage));
        }

        private void HandleFactorySelectionChanged(object sender, FactorySelectionChangedEventArgs e)
        {
            this.view.NavigationStrip.UpdatePosition(e.FactoryIndex, e.TotalFactories);
            this.ShowPreview(this.model.GetTypeLabelPreviewInfo(e.Factory, e.SourceFactory, null));
        }

        private void HandleNavigationStripButtonClicked(object sender, NavigationButtonClickedEventArgs e)
        {
            if (e.Button == NavigationButtons.Next)
            {
                this.view.FactoryInfoSelector.SelectNextFactory();
            }
            else if (e.Button == NavigationButtons.Previous)
            {
                this.view.FactoryInfoSelector.SelectPreviousFactory();
            }
        }

        private void HandleParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            var preview = this.model.GetTypeLabelPreviewInfo(this.view.FactoryInfoSelector.SelectedFactory, this.view.FactoryInfoSelector.SelectedSourceFactory, e.AllParameters);
            this.view.SetImage(preview.TypeLabelImage);
            int missing = CountMissing(e.AllParameters);
            if (missing > 0)
            {
                this.view.SetViewState(ViewState.Warning, string.Format(CultureInfo.CurrentCulture, Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning, missing));
            }
            else
            {
                this.view.SetViewState(ViewState.Normal);
            }
        }

        private void ShowPreview(TypeLabelPreviewInfo preview)
        {
            this.view.SetImage(preview.TypeLabelImage);
            if (preview.MissingTypeLabelParametres.Count > 0)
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

        private void Report(string action, ActionStatus status, Exception exception, string text)
        {
            this.reportSender.Send(new ActionReport(Resources.TypeLabelPrinting_DisplayName, action, status, null, null, this.model.ProductType, exception, text));
        }
    }
}
