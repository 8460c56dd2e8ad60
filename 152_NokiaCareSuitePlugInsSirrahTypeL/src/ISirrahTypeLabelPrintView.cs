/*
 * Contract for the main view: it enables or disables printing and settings, and exposes the
 * factory selector, navigation strip and parameters grid. It shows label images and view states.
 * It opens the settings, spinner, warning, error and confirmation dialogs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint;
using Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Dialogs;
using Controls = Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    #region Internal Interfaces

    internal interface ISirrahTypeLabelPrintView
    {
        #region Properties

        bool PrintingEnabled { get; set; }
        bool SettingsEnabled { get; set; }

        Controls.IFactoryInfoSelector FactoryInfoSelector { get; }

        Controls.INavigationStrip NavigationStrip { get; }

        Controls.IParametersGrid ParametersGrid { get; }

        bool ParametersGridVisible { get; set; }

        bool Visible { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Its parameters match the preferences' SelectedPrinter, PrintingSettings,
        /// DefaultPrintingSettings and ShowPrintingConfirmation members, one for one.
        /// </summary>
        void ShowPrintingSettingsDialog(string selectedPrinter, IDictionary<string, TypeLabelPrintingSettings> printingSettings, TypeLabelPrintingSettings defaultPrintingSettings, bool printingConfirmationDialogEnabled);

        void SetAutoGenerateCheckBox(bool checkedState);

        void SetImage(Image image);

        void SetViewState(ViewState viewState);

        void SetViewState(ViewState viewState, string warningMessage);

        void ShowLoadFactoriesSpinner(Operation<IDictionary<FactoryInfo, ICollection<FactoryInfo>>> loadFactoriesOperation, string spinnerStatusMessage);

        DialogResult ShowWarningDialog(string message, string caption);

        void ShowErrorDialog(string message, string caption);

        void ShowConfirmationDialog(string message, string header, string caption);
        #endregion
    }
    #endregion
}
