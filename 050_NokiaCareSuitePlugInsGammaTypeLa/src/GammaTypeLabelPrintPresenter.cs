/*
 * Drives the type label printing screen: the constructor hooks model and view events, and the
 * handlers turn them into view updates, model calls and action reports. When the model reports
 * that printing is available, and auto-generation or a manual reading calls for it, the package
 * state is checked first. A queued work item then shows a spinner that loads factory information,
 * and HandleLoadFactoriesCompleted fills the factory selector with the result. Choosing a factory
 * shows a preview and a grid of missing parameters, and editing a parameter checks it again and
 * refreshes the preview. Printing checks the parameters, asks before printing incomplete or
 * invalid ones, and reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Reporting.ActionReporting;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// GammaTypeLabelPrint presenter class.
    /// </summary>
    internal sealed class GammaTypeLabelPrintPresenter : IActivatable, ITypeLabelPrintPresenter
    {
        private readonly IGammaTypeLabelPrintView view;
        private readonly IGammaTypeLabelPrintModel model;
        /// <summary>
        /// Supplies QueueUserWorkItem for loading factories. The public constructor passes a new
        /// SystemContext, while the internal one accepts any implementation.
        /// </summary>
        private readonly ISystemContext systemContext;
        /// <summary>
        /// Receives the success and failure reports built by CreateSuccessReport and
        /// CreateFailureReport.
        /// </summary>
        private readonly IActionReporting reportSender;		

        /// <summary>
        /// Initializes a new instance of the <see cref="GammaTypeLabelPrintPresenter"/> class.
        /// </summary>
        /// <param name="view">The label generator view.</param>
        /// <param name="model">The label generator model.</param>
        public GammaTypeLabelPrintPresenter( IGammaTypeLabelPrintView view, IGammaTypeLabelPrintModel model, IActionReporting reportSender )
            : this( view, model, reportSender, new SystemContext() )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GammaTypeLabelPrintPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="model">The model.</param>
        /// <param name="systemContext">The system context.</param>
        [SuppressMessage( "Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "BindingSouce.Dispose will throw exception if called for unknown objects" )]
        internal GammaTypeLabelPrintPresenter( IGammaTypeLabelPrintView view, IGammaTypeLabelPrintModel model, IActionReporting reportSender, ISystemContext systemContext )
        {
            // The arguments are stored without null checks. The subscriptions below are made once
            // here, and this class never removes them.
            this.view = view;
            this.model = model;
            this.reportSender = reportSender;
            this.systemContext = systemContext;

            this.model.PrintingAvailabilityChanged += HandlePrintingAvailabilityChanged;
            this.model.ProductChanged += HandleProductChanged;
            this.view.NavigationStrip.NavigationButtonClicked += HandleNavigationStripButtonClicked;
            this.view.FactoryInfoSelector.FactorySelectionChanged += HandleFactorySelectionChanged;
            this.view.ParametersGrid.ParameterChanged += HandleParameterChanged;
        }

        #region IActivatable Members

        public void Activate()
        {
            // The checkbox is set from the stored flag before the model is activated, so it
            // matches the flag that HandlePrintingAvailabilityChanged reads.
            bool printAtOnce = model.Preferences.AutoGenerateFlag;
            view.SetAutoGenerateCheckBox( printAtOnce );
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        #endregion

        public void HandleGenerateTypeLabelsButtonClick()
        {
            model.GenerateTypeLabels();
        }

        public void HandleAutoGenerationFlagChanged( bool newValue )
        {
            // The flag is written straight to preferences. HandlePrintingAvailabilityChanged reads
            // it on each event, so the new value takes effect from the next availability change.
            model.Preferences.AutoGenerateFlag = newValue;
        }
		
		public void HandleShowConfirmationFlagChanged( bool showConfirmation )
		{
			model.Preferences.ShowPrintingConfirmation = showConfirmation;
		}

        public void HandleLoadFactoriesCompleted(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            try
            {
                // A null or empty factory map counts as a failure: it shows a warning and disables
                // printing, and no report is sent. Only a non-empty map fills the selector and
                // sends a success report for the generate action.
                if (ValidateFactories(factories))
                {
                    view.SetViewState(ViewState.Normal);
                    view.FactoryInfoSelector.SetFactories(factories);
                    view.PrintingEnabled = true;

                    reportSender.Send(CreateSuccessReport(Properties.Resources.TypeLabelPrinting_Actions_Generate, Properties.Resources.TypeLabelPrinting_LabelGeneratedSuccessfully));
                }
                else
                {
                    view.SetViewState(ViewState.WarningWithoutProperties, Properties.Resources.TypeLabelPrinting_FailedToLoadFactoriesWarning);
                    view.PrintingEnabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while updating the view disables printing and hides the
                // grid and image. The message is then shown both in the view state and in an error
                // dialog, and no failure report is sent.
                view.PrintingEnabled = false;
                view.ParametersGridVisible = false;
                view.SetImage(null);
                view.SetViewState(ViewState.WarningWithoutProperties, ex.Message);
                view.ShowErrorDialog(Properties.Resources.TypeLabelPrinting_ErrorDuringLabelGenerating + "\n" + ex.Message, Properties.Resources.TypeLabelPrinting_Error);
            }
        }

        public void HandlePrintingSettingsButtonClick()
        {
            // The dialog is filled from the model's current printer, the stored per-printer map,
            // the default settings and the confirmation flag.
            view.ShowPrintingSettingsDialog(model.SelectedPrinter,
                                            model.Preferences.PrintingSettings,
                                            model.Preferences.DefaultPrintingSettings,
							    model.Preferences.ShowPrintingConfirmation );
        }

        public void HandlePrintingSettingsChanged( string printer, string offsetX, string offsetY, int multiplier, bool showPrintingConfirmation, bool printSelected ) 
        {
            // The offsets arrive as text and are parsed with the current culture, so non-numeric
            // or out-of-range text throws before anything is stored. For example, "-3", "5" and
            // 100 become settings (-3, 5, 100).
            model.SetPrinter( printer, new TypeLabelPrintingSettings( int.Parse( offsetX ), int.Parse( offsetY ), multiplier ) );
            model.Preferences.ShowPrintingConfirmation = showPrintingConfirmation;
            // Printing starts only after the new printer and confirmation flag are stored, so it
            // uses them.
            if ( printSelected )
            {
                HandlePrintButtonClicked();
            }
        }

        public void HandlePrintButtonClicked()
        {
            // The parameters are valid only when none is empty and each one matches its pattern. A
            // null or empty parameter collection passes both checks.
            bool areParametersValid = GetMissingParametersCount( view.ParametersGrid.Parameters ) == 0 &&
                                      ValidateDynamicDataItems( view.ParametersGrid.Parameters );

            // The warning dialog appears only when the parameters are invalid, and printing goes
            // ahead in that case only if the user answers Yes.
            if ( areParametersValid ||
                 view.ShowWarningDialog( Properties.Resources.TypeLabelPrinting_InvalidParametersMessage,
                                         Properties.Resources.TypeLabelPrinting_Warning ) == DialogResult.Yes )
            {
                try
                {
                    // Only PrinterException is caught here; any other exception propagates. The
                    // success report is sent only after PrintTypeLabel returns, and the
                    // confirmation dialog also depends on the stored flag.
                    model.PrintTypeLabel();
                    reportSender.Send(CreateSuccessReport(Properties.Resources.TypeLabelPrinting_Actions_Print, Properties.Resources.TypeLabelPrinting_SentToPrinterMessage));

                    if (model.Preferences.ShowPrintingConfirmation)
                    {
                         view.ShowConfirmationDialog(Properties.Resources.TypeLabelPrinting_SentToPrinterMessage,
                                                    string.Empty,
                                                    Properties.Resources.TypeLabelPrinting_ConfirmationCaption);
                    }
                }
                catch (PrinterException printerError)
                {
                    view.ShowWarningDialog(printerError.Message, Properties.Resources.TypeLabelPrinting_Warning);
                    reportSender.Send(CreateFailureReport(Properties.Resources.TypeLabelPrinting_Actions_Print, printerError, Properties.Resources.TypeLabelPrinting_PrintingFailedReport));
                }
            }
        }

        private void HandleProductChanged( object sender, ProductChangedEventArgs e )
        {
            // A missing product is checked first and returns early, so at most one warning and one
            // report are produced. A connected product with a data package available changes
            // nothing here.
            if ( !e.ProductConnected )
            {
                view.SetViewState( ViewState.WarningWithoutProperties, Properties.Resources.TypeLabelPrinting_NoDeviceConnectedWarning );
                reportSender.Send( CreateFailureReport( Properties.Resources.TypeLabelPrinting_Actions_Generate, null, Properties.Resources.TypeLabelPrinting_NoDeviceConnectedWarning ) );
                return;
            }

            if ( !e.DataPackageAvailable )
            {
                view.SetViewState( ViewState.WarningWithoutProperties, Properties.Resources.TypeLabelPrinting_NoDataPackageSelectedWarning );
                reportSender.Send( CreateFailureReport( Properties.Resources.TypeLabelPrinting_Actions_Generate, null, Properties.Resources.TypeLabelPrinting_NoDataPackageSelectedWarning ) );
            }
        }

        private void HandlePrintingAvailabilityChanged( object sender, PrintingAvailabilityChangedEventArgs e )
        {
            bool autoGenerationSelected = model.Preferences.AutoGenerateFlag;
            // A label is generated when the auto-generation preference is on or the event reports
            // a manual reading. Otherwise the view is set inactive and printing is disabled.
            bool generateLabel = autoGenerationSelected || e.ManualReading;
            if ( !generateLabel )
            {
                view.SetViewState( ViewState.Inactivated );
                view.PrintingEnabled = false;
                return;
            }

            string errorMessage;
            if ( ValidatePrintingAvailability( e, out errorMessage ) )
            {
                view.SetViewState( ViewState.Blank );
                // The view is set blank right away, and the factory loading is queued. The work
                // item waits 10 ms, then asks the view to show a spinner that runs
                // model.GetFactoriesInformation with the status message.
                systemContext.QueueUserWorkItem( delegate
                {
                    Thread.Sleep( 10 );
                    view.ShowLoadFactoriesSpinner(delegate { return model.GetFactoriesInformation(); }, Properties.Resources.TypeLabelPrinting_SpinnerStatusMessage);
                } );
            }
            else
            {
                view.PrintingEnabled = false;
                view.SetViewState( ViewState.WarningWithoutProperties, errorMessage );
            }
        }

        private void HandleFactorySelectionChanged( object sender, FactorySelectionChangedEventArgs e )
        {
            // The navigation position is updated before the preview is fetched for the selected
            // factory and its source factory.
            view.NavigationStrip.UpdatePosition( e.FactoryIndex, e.TotalFactories );
            TypeLabelPreviewInfo previewInfo = model.GetTypeLabelPreviewInfo( e.Factory, e.SourceFactory );
            view.SetImage( previewInfo.TypeLabelImage );
            // A null or empty list of missing parameters counts as complete. Otherwise, the
            // missing count is formatted into the warning as its only argument, and the grid is
            // filled and sized to its recommended height.
            if ( previewInfo.MissingTypeLabelParametres != null && previewInfo.MissingTypeLabelParametres.Count > 0 )
            {
                string warningLabel = Properties.Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning;
                view.SetViewState( ViewState.Warning, string.Format( CultureInfo.CurrentCulture, warningLabel, previewInfo.MissingTypeLabelParametres.Count ) );
                view.ParametersGrid.Parameters = previewInfo.MissingTypeLabelParametres;
                view.ParametersGrid.Height = view.ParametersGrid.RecommendedHeight;
                view.ParametersGridVisible = true;
            }
            else
            {
                view.SetViewState( ViewState.Normal );
                view.ParametersGridVisible = false;
            }
        }

        private void HandleNavigationStripButtonClicked( object sender, NavigationButtonClickedEventArgs e )
        {
            // Button values other than Next and Previous do nothing.
            switch ( e.Button )
            {
                case NavigationButtons.Next:
                    view.FactoryInfoSelector.SelectNextFactory();
                    break;
                case NavigationButtons.Previous:
                    view.FactoryInfoSelector.SelectPreviousFactory();
                    break;
            }
        }

        private void HandleParameterChanged( object sender, ParameterChangedEventArgs e )
        {
            // The changed parameter must be non-null and must be in AllParameters. Otherwise the
            // event handler throws ArgumentException.
            if ( e.ChangedParameter == null ||
                 e.AllParameters == null ||
                 !e.AllParameters.Contains( e.ChangedParameter ) )
            {
                throw new ArgumentException( "Unknown parameter changed.", "e" );
            }

            bool changedParameterIsValid = ValidateDynamicDataItem( e.ChangedParameter );
            // This holds the number of parameters whose Value is null or empty.
            int notEmptyParameterCount = GetMissingParametersCount( e.AllParameters );
            // The preview is rebuilt from all current values only when the changed parameter
            // matches its pattern. Otherwise the previous image stays, and the grid marks that
            // parameter with its error message.
            if ( changedParameterIsValid )
            {
                TypeLabelPreviewInfo previewInfo = model.GetTypeLabelPreviewInfo( view.FactoryInfoSelector.SelectedFactory, view.FactoryInfoSelector.SelectedSourceFactory, e.AllParameters );
                view.SetImage( previewInfo.TypeLabelImage );
                view.ParametersGrid.ClearParameterError( e.ChangedParameter.Key );
            }
            else
            {
                view.ParametersGrid.SetParameterError( e.ChangedParameter.Key, e.ChangedParameter.ErrorMessage );
            }

            // The view state follows a priority order: empty values first, then any invalid value,
            // then Normal. For example, two empty values and one invalid value give the incomplete
            // warning with the count 2.
            if ( notEmptyParameterCount > 0 )
            {
                string warning = string.Format( CultureInfo.CurrentCulture, Properties.Resources.TypeLabelPrinting_TypeLabelImageNotCompleteWarning, notEmptyParameterCount );
                view.SetViewState( ViewState.Warning, warning );
            }
            else if ( !ValidateDynamicDataItems( e.AllParameters ) )
            {
                view.SetViewState( ViewState.Warning, Properties.Resources.TypeLabelPrinting_ParametersHaveInvalidValuesWarning );
            }
            else
            {
                view.SetViewState( ViewState.Normal );
            }
        }

        /// <summary>
        /// The checks run in a fixed order, and only the first failing reason is kept: no data
        /// package, then missing files, then an invalid configuration file. The missing-files
        /// warning is a header line followed by one "- name" line for each file. Any failure also
        /// sends a failure report, and the result is true only when the warning stays empty.
        /// </summary>
        private bool ValidatePrintingAvailability( PrintingAvailabilityChangedEventArgs e, out string warning )
        {
            warning = string.Empty;
            if ( !e.DataPackageAvailable )
            {
                warning = Properties.Resources.TypeLabelPrinting_NoDataPackageSelectedWarning;
            }
            else if (e.MissingFiles != null && e.MissingFiles.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Properties.Resources.TypeLabelPrinting_MissingFilesWarning);
                foreach (var missingFile in e.MissingFiles)
                {
                    sb.AppendLine(string.Format(CultureInfo.CurrentCulture, "- {0}", missingFile));
                }
                warning = sb.ToString();
            }
            else if ( !e.ConfigurationFileValid )
            {
                warning = Properties.Resources.TypeLabelPrinting_InvalidConfigurationFileWarning;
            }

            var ok = string.IsNullOrEmpty( warning );
            if ( !ok )
            {
                reportSender.Send( CreateFailureReport( Properties.Resources.TypeLabelPrinting_Actions_Generate, null, warning ) );
            }
            return ok;
        }

        private bool ValidateFactories(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories)
        {
            return factories != null && factories.Count > 0;
        }

        private int GetMissingParametersCount( ICollection<DynamicDataItem> parameters )
        {
            int missingParameters = 0;
            if ( parameters != null && parameters.Count > 0 )
            {
                foreach ( DynamicDataItem dynamicDataItem in parameters )
                {
                    if ( string.IsNullOrEmpty( dynamicDataItem.Value ) )
                    {
                        missingParameters++;
                    }
                }
            }

            return missingParameters;
        }

        private bool ValidateDynamicDataItem( DynamicDataItem item )
        {
            // A null value or null pattern is replaced by an empty string. Regex.IsMatch finds a
            // match anywhere in the value, so only an anchored pattern checks the whole value.
            return Regex.IsMatch( item.Value ?? string.Empty, item.ValidationRegex ?? string.Empty );
        }

        private bool ValidateDynamicDataItems( IEnumerable<DynamicDataItem> items )
        {
            // The loop stops at the first invalid item. A null collection counts as valid.
            bool itemsValid = true;
            if (items != null)
            {
                foreach (DynamicDataItem item in items)
                {
                    itemsValid &= ValidateDynamicDataItem(item);
                    if (!itemsValid)
                    {
                        break;
                    }
                }
            }

            return itemsValid;
        }
		
        private ActionReport CreateSuccessReport(string action, string text)
        {
            // Success reports always leave the connection fields and the exception null, and take
            // the product type from GetProductType.
            return new ActionReport(
                Properties.Resources.TypeLabelPrinting_DisplayName,
                action,
                ActionStatus.Succeeded,
                connectionId: null,
                connectionName: null,
                productType: GetProductType(),
                exception: null,
                text: text);
        }

        private ActionReport CreateFailureReport(string action, Exception exception, string text)
        {
            // Failure reports carry the given exception, which may be null for state warnings,
            // together with the same display name and product type as success reports.
            return new ActionReport(
                Properties.Resources.TypeLabelPrinting_DisplayName,
                action,
                ActionStatus.Failed,
                connectionId: null,
                connectionName: null,
                productType: GetProductType(),
                exception: exception,
                text: text);
        }

        private string GetProductType()
        {
            // When the model throws InvalidOperationException, the product type is reported as
            // null, so building a report does not fail because of it.
            try
            {
                return model.ProductType;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
