/*
 * The CareSuite radio button of the dialogs in this library; it is the radio button of the
 * UI control library (Nokia.CareSuite.UI.Controls), under the name the designers here use.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    public class CareSuiteRadioButton : Nokia.CareSuite.UI.Controls.CareSuiteRadioButton
    {
    }
}
