using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// View of the type label print screen, driven by the model through these members. The factory
    /// map shown by FactoryInfoSelector and loaded through ShowLoadFactoriesSpinner has one key per
    /// factory, each holding the collection of its source factories; a selection therefore always
    /// pairs a factory with one of its own sources, matching GetTypeLabelPreviewInfo.
    /// ShowLoadFactoriesSpinner runs the given operation and hides the spinner once it completes,
    /// so callers must not close it themselves. The warning message of SetViewState is only shown
    /// for warning states and ignored for Normal, so passing a message with a correct state has no
    /// visible effect. ShowWarningDialog returns only DialogResult.Yes or DialogResult.No, so
    /// callers can branch on Yes and treat any other result as refusal. ShowPrintingSettingsDialog
    /// receives the full per-printer settings map plus the defaults, so the dialog can show
    /// settings for printers that have no stored entry yet.
    /// </summary>
    internal interface IGammaTypeLabelPrintView
    {
        /// <summary>
        /// Gets or sets PrintingEnabled flag.
        /// </summary>
        bool PrintingEnabled { get; set; }

        /// <summary>
        /// Gets the FactoryInfoSelector view component.
        /// </summary>
        IFactoryInfoSelector FactoryInfoSelector { get; }

        /// <summary>
        /// Gets the NavigationStrip component.
        /// </summary>
        INavigationStrip NavigationStrip { get; }

        /// <summary>
        /// Gets the ParametersGrid component.
        /// </summary>
        IParametersGrid ParametersGrid { get; }

        /// <summary>
        /// Gets or sets parameters grid visibility flag.
        /// </summary>
        bool ParametersGridVisible { get; set; }

        /// <summary>
        /// Gets a value indicating whether the view is visible.
        /// </summary>
        bool Visible { get; }
        
        /// <summary>
        /// Sets the state of the auto generate checkbox.
        /// </summary>
        /// <param name="checkedState">State of the checkbox</param>
        void SetAutoGenerateCheckBox(
            bool checkedState);

        /// <summary>
        /// Sets image to be visualized.
        /// </summary>
        /// <param name="image">Image.</param>
        void SetImage(Image image);

        /// <summary>
        /// Sets view state.
        /// </summary>
        /// <param name="viewState">View state.</param>
        void SetViewState(ViewState viewState);

        /// <summary>
        /// Sets view state.
        /// </summary>
        /// <param name="viewState">View state.</param>
        /// <param name="warningMessage">
        /// Warning message. 
        /// In case of incorrect view state the message should be
        /// visualized together with the view.
        /// In case of correct view state the parameter will be ignored.
        /// </param>
        void SetViewState(ViewState viewState, string warningMessage);

        /// <summary>
        /// Shows printing settings dialog.
        /// </summary>
        /// <param name="selectedPrinter">Selected printer.</param>
        /// <param name="printingSettings">Printing settings.</param>
        /// <param name="defaultPrintingSettings">
        /// Printing settings to be used by default.
        /// </param>
        /// <param name="printingConfirmationDialogEnabled">
        /// Printing confirmation dialog enabled flag.
        /// </param>
        void ShowPrintingSettingsDialog(
            string selectedPrinter,
            IDictionary<string, TypeLabelPrintingSettings> printingSettings,
            TypeLabelPrintingSettings defaultPrintingSettings,
            bool printingConfirmationDialogEnabled);

        /// <summary>
        /// Launches a spinner and executes the operation set by loadFactoriesOperation.
        /// The spinner is hidden when the operation completes.
        /// </summary>
        /// <param name="loadFactoriesOperation">
        /// Operation executed by the spinner.
        /// </param>
        /// <param name="spinnerStatusMessage">Spinner status message.</param>
        void ShowLoadFactoriesSpinner(
            Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>>
            loadFactoriesOperation,
            string spinnerStatusMessage);

        /// <summary>
        /// Shows warning dialog.
        /// </summary>
        /// <param name="message">
        /// Message.
        /// </param>
        /// <param name="caption">
        /// Caption.
        /// </param>
        /// <returns>DialogResult.Yes or DialogResult.No.</returns>
        DialogResult ShowWarningDialog(string message, string caption);

        /// <summary>
        /// Shows error dialog.
        /// </summary>
        /// <param name="message">
        /// Message.
        /// </param>
        /// <param name="caption">
        /// Caption.
        /// </param>
        void ShowErrorDialog(string message, string caption);

        /// <summary>
        /// Shows confirmation dialog.
        /// </summary>
        /// <param name="message">
        /// Message.
        /// </param>
        /// <param name="header">
        /// Header.
        /// </param>
        /// <param name="caption">
        /// Caption.
        /// </param>
        void ShowConfirmationDialog(
            string message,
            string header,
            string caption);
    }
}
