/*
 * Chi copy of the Braretix user interface library's ColorCalibrationMode.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// The values 0 to 2 follow the calibration order: set hardware, set linearised output, then
    /// verify.
    /// </summary>
    public enum TestPhase
    {
        SetHwForLinearisation=0,
        SetLinearisetOutput=1,
        VerificationMode=2
   
    }


    /// <summary>
    /// Passed to SetDisplayCalibrationMode to switch phase and backlight for a calibration step.
    /// </summary>
    public struct ColorCalibrationMode
    {
        public TestPhase TestPhase;
        public bool TestOngoing;
        public int BacklightIntensity;
    }
}
