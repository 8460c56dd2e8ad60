/*
 * Everything a caller can change on the calibration screen, from texts and warning visibility to
 * control state and results, with no events or getters back.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration
{
    public interface IChiGyroscopeCalibrationView
    {
         void SetPlugInName(string name);
         void SetOverviewText(string text);
         void SetHeaderText(string text);
         void SetWarningVisible(Boolean visible);
         void SetWarningText(string text);
         void SetInstructionText(string text);
         void SetErrorMessage(string errorMessage);
         void EnableControls();
         void DisableControls();
         /// <summary>
         /// Lets a caller blank the results without building an empty GyroscopeCalibrationData.
         /// </summary>
         void ClearResults();
         void SetResults(GyroscopeCalibrationData calibrationData);
    }
}
