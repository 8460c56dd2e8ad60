namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    /// <summary>
    /// The view of the loudspeaker (IHF) calibration.
    /// </summary>
    public interface IChiIhfCalibrationView
    {
        void SetWarningVisible(bool visible);
        void SetPlugInName(string name);
        void SetOverviewText(string text);
        void SetHeaderText(string text);
        void SetWarningText(string text);
        void SetErrorMessage(string errorMessage);
        void SetStatusMessage(string message);
        void RunProgressBar(bool run);
        void EnableControls(bool enable);
    }
}
