/*
 * Page layouts, from hidden to normal to two warning forms.
 */
namespace Nokia.CareSuite.PlugIns.BraretixSimTest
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
