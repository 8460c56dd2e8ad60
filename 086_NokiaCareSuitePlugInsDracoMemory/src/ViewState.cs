/*
 * Display states for the plug-in, interpreted by the view's SetViewState.
 */
namespace Nokia.CareSuite.PlugIns.DracoMemoryCardTest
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
