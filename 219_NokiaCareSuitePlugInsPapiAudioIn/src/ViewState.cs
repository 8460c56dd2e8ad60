/*
 * States the presenter sets on the view; both warning states come with a message text.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    public enum ViewState
    {
        Inactivated,
        Normal,
        Warning,
        WarningWithoutProperties
    }
}
