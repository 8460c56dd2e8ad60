using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// This interface specifies the functionalities of the QuattroProximitySensorCalibration PlugIn view.
    /// </summary>
    public interface IQuattroProximitySensorCalibrationView
    {
        /// <summary>
        /// This function enables the calibration button of the view.
        /// </summary>
        void EnableCalibrationButton();
        
        /// <summary>
        /// This function disable the calibration button of the view.
        /// </summary>
        void DisableCalibrationButton();
       
        /// <summary>
        /// This function enables the measurement button of the view.
        /// </summary>
        void EnableMeasurementButton();

        /// <summary>
        /// This function disables the measurement button of the view.
        /// </summary>
        void DisableMeasurementButton();

        /// <summary>
        /// This function shows or hides the warning message to remove the protective film.
        /// </summary>
        /// <param name="warningVisible">True for visible message and false for hidden message.</param>
        void SetWarningVisible(bool warningVisible);
       
        /// <summary>
        /// This function sets the calibration results visibility.
        /// </summary>
        /// <param name="dataVisible">True for visible results and false for hidden results.</param>
        void SetCalibrationDataVisible(bool dataVisible);
       
        /// <summary>
        /// This function sets the error message to be displayed on the view screen.
        /// </summary>
        /// <param name="errorMessage">Error message to be set.</param>
        void SetErrorMessage(string errorMessage);
       
        /// <summary>
        /// This function sets the near to far result.
        /// </summary>
        /// <param name="nearToFar">Near to far result.</param>
        void SetNearToFar(string nearToFar);

        /// <summary>
        /// This function sets the far to near result.
        /// </summary>
        /// <param name="farToNear">Far to near result.</param>
        void SetFarToNear(string farToNear);
        
        /// <summary>
        /// This function sets the crosstalk result.
        /// </summary>
        /// <param name="crosstalk">Crosstalk result.</param>
        void SetCrosstalk(string crosstalk);

        /// <summary>
        /// This function sets the view cursor to waiting (hourglass) state.
        /// </summary>
        void SetWaitingCursor();

        /// <summary>
        /// This functions sets the view cursor to normal arrow state.
        /// </summary>
        void SetNormalCursor();

        /// <summary>
        /// This function sets the test instructions text box.
        /// </summary>
        /// <param name="overviewText">Text of test instructions.</param>
        void SetOverviewText(string overviewText);

        /// <summary>
        /// This function sets the plugin name on title.
        /// </summary>
        void SetPlugInName(string plugInName);

        /// <summary>
        /// This function sets the measurement result in the result text box.
        /// </summary>
        /// <param name="crosstalk">Measured result string.</param>
        void SetMeasurementCrosstalk(string crosstalk);
    }
}
