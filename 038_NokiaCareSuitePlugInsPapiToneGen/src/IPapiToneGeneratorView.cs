/*
 * Contract between the tone generator and its view, used to read the chosen output mode, volume,
 * frequency and tone length and to set the values, enabled states and labels of those controls,
 * show dialogs and switch between the ViewState states.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    internal interface IPapiToneGeneratorView
    {
        /// <summary>
        /// The output mode is read and set as item text, while the other settings are integers.
        /// </summary>
        string OutputModeSelectedItem { get; }

        int VolumeValue { get; }

        int FrequencyValue { get; }

        int ToneLength { get; }

        void ShowErrorDialog(string message);

        void ShowWarningDialog(string message);

        void SetStartStopButtonText(string labelText);

        void SetStartStopButtonEnabled(bool enabled);

        void SetOutputModeSelectedItem(string selectedItem);

        void SetVolumeValue(int value);

        void SetFrequencyValue(int value);

        void SetToneLength(int value);

        void SetOutputModeComboBoxEnabled(bool enabled);

        void SetVolumeTrackBarEnabled(bool enabled);

        void SetFrequencyTrackBarEnabled(bool enabled);

        void SetToneLengthTrackBarEnabled(bool enabled);

        void SetViewState(ViewState viewState);

        /// <summary>
        /// This overload also passes the warning text shown with the state.
        /// </summary>
        void SetViewState(ViewState viewState, string warningMessage);
    }

    public enum ViewState
    {
        Inactivated, Normal, Warning, WarningWithoutProperties
    }
}
