/*
 * The states the view switches between to show or hide its controls.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    public enum ViewState
    {
        Inactivated,
        Blank,
        Normal,
        Warning,
        WarningWithoutProperties
    }
}
