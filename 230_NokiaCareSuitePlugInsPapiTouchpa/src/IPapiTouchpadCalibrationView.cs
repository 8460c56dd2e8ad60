namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    using System.Drawing;

    /// <summary>
    /// Represents a common interface for Touchpad Calibration view.
    /// </summary>
    internal interface IPapiTouchpadCalibrationView
    {
        /// <summary>
        /// Gets or sets a value indicating whether the calibration status is shown or not.
        /// </summary>
        bool CalibrationStatusVisible { get; set; }

        /// <summary>
        /// Gets or sets text of the overview warning message.
        /// </summary>
        string OverviewWarningText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the overview warning message is shown or not.
        /// </summary>
        bool OverviewWarningVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the calibration can be started or not.
        /// </summary>
        bool StartEnabled { get; set; }

        /// <summary>
        /// Gets or sets a size of the touch screen.
        /// </summary>
        Size TouchScreenSize { get; set; }

        /// <summary>
        /// Select the calibration point.
        /// </summary>
        /// <param name="pointId">Calibration ID</param>
        void SelectCalibrationPoint(int pointId);

        /// <summary>
        /// Set the calibration result.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="succeed">Calibration status</param>
        void SetCalibrationStatus(string message, bool succeed);
    }
}
