/*
 * Contract for the main type-label print view. It exposes its factory selector, navigation strip
 * and parameter grid as sub-controls. It also has methods to change the view state, show the label
 * image, and open the settings, spinner, warning, error and confirmation dialogs. The caller
 * passes the data these need, so the view does not fetch it itself.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    internal interface IDeltaTypeLabelPrintView
    {
        bool PrintingEnabled { get; set; }

        IFactoryInfoSelector FactoryInfoSelector { get; }

        INavigationStrip NavigationStrip { get; }

        IParametersGrid ParametersGrid { get; }     

        bool ParametersGridVisible { get; set; }

        bool Visible { get; }

        void SetAutoGenerateCheckBox(bool checkedState);

        void SetImage(System.Drawing.Image image);

        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);

        /// <summary>
        /// Takes the current printer, the settings map keyed by printer name, a default for
        /// printers missing from that map, and the confirmation flag.
        /// </summary>
        void ShowPrintingSettingsDialog(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings,
            TypeLabelPrintingSettings defaultPrintingSettings, bool printingConfirmationDialogEnabled);

        /// <summary>
        /// The operation's result maps each factory to its source factories, the same shape that
        /// GetFactoriesInformation returns.
        /// </summary>
        void ShowLoadFactoriesSpinner(Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>> loadFactoriesOperation,
            string spinnerStatusMessage);

        DialogResult ShowWarningDialog(string message, string caption);

        void ShowErrorDialog(string message, string caption);

        void ShowConfirmationDialog(string message, string header, string caption);
    }
}
