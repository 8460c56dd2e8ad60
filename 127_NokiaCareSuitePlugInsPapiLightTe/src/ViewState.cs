/*
 * States a view can be set to, including two forms of warning.
 */
namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    public enum ViewState
    {
        Inactivated,
        Normal,
        Warning,
        WarningWithoutProperties
    }
}
