/*
 * Two choices for a close button: close, or work offline instead.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    public enum CloseButtonStyle
    {
        Close,
        WorkOffline,
    }
}
