/*
 * Modes None, Calibration and PointerPosition, where None is the zero default.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    public enum TouchScreenControlModes
    {
        None,
        Calibration,
        PointerPosition
    }
}
