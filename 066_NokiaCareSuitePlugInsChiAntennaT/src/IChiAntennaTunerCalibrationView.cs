using System.Drawing;

namespace Nokia.CareSuite.PlugIns.ChiAntennaTunerCalibration
{
    /// <summary>
    /// View of the antenna tuner calibration, as the model drives it.
    /// </summary>
    public interface IChiAntennaTunerCalibrationView
    {
        void SetWarningVisible(bool visible);

        void SetWarningText(string text);

        string GetWarningText();

        void SetStatusText(string text, Color color);

        void SetModeChangeTextVisible(bool visible);

        void EnableControls(bool enabled);
    }
}
