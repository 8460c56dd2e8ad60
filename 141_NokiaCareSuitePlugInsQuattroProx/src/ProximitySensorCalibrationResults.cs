namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// This class holds the proximity sensor calibration results as string values for display in the UI.
    /// </summary>
    public class ProximitySensorCalibrationResults
    {
        /// <summary>
        /// Every property starts as an empty string rather than null, so a view can display results
        /// before any calibration has run without null checks.
        /// </summary>
        public ProximitySensorCalibrationResults()
        {
            NearToFar = string.Empty;
            FarToNear = string.Empty;
            Crosstalk = string.Empty;
        }

        public string NearToFar
        {
            get;
            set;
        }

        public string FarToNear
        {
            get;
            set;
        }

        public string Crosstalk
        {
            get;
            set;
        }
    }


}
