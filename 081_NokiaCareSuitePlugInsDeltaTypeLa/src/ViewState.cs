/*
 * States the main view can be set to through SetViewState.
 */
namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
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
