/*
 * Numbers three calibration points 1 to 3, with None as 0.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    public enum TouchpadCalibrationPoints
    {
        None = 0,
        FirstPoint = 1,
        SecondPoint = 2,
        ThirdPoint = 3
    }
}
