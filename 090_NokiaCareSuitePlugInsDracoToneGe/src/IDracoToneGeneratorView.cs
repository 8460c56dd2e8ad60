/*
 * Contract for the tone generator view: it exposes the chosen output mode, volume and frequency,
 * and lets a caller fill in and select output modes, set values, enable buttons and controls, and
 * show dialogs.
 */
namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    internal interface IDracoToneGeneratorView
    {
        string OutputModeSelectedItem { get; }
        int VolumeValue { get; }
        int FrequencyValue { get; }

        void ShowErrorDialog(string message);
        void ShowWarningDialog(string message);
        void SetStartButtonEnabled(bool enabled);
        void SetStopButtonEnabled(bool enabled);
        void SetVolumeValue(int value);
        void SetFrequencyValue(int value);
        void EnableControls(bool enabled);
        void SetViewState(ViewState viewState);
        /// <summary>
        /// This overload also supplies warning text for the chosen state.
        /// </summary>
        void SetViewState(ViewState viewState, string warningMessage);
        void AddOutputMode(string mode);
        void SetOutputModeSelectedItem(string selectedItem);
    }
}
