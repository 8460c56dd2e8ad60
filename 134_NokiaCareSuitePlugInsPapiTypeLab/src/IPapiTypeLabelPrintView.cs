using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    /// <summary>
    /// The type label view as the presenter drives it.
    /// </summary>
    internal interface IPapiTypeLabelPrintView
    {
        bool PrintingEnabled { get; set; }

        IFactoryInfoSelector FactoryInfoSelector { get; }

        INavigationStrip NavigationStrip { get; }

        IParametersGrid ParametersGrid { get; }

        bool ParametersGridVisible { get; set; }

        void SetAutoGenerateCheckBox(bool checkedState);

        void SetImage(Image image);

        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);

        void ShowPrintingSettingsDialog(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings, TypeLabelPrintingSettings defaultPrintingSettings, bool printingConfirmationDialogEnabled);

        void ShowLoadFactoriesSpinner(Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>> loadFactoriesOperation, string spinnerStatusMessage);

        DialogResult ShowWarningDialog(string message, string caption);

        void ShowErrorDialog(string message, string caption);

        void ShowConfirmationDialog(string message, string header, string caption);
    }
}
