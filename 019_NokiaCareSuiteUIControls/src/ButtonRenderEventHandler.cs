/*
 * Signature for handlers that receive a ButtonRenderEventArgs.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public delegate void ButtonRenderEventHandler(object sender, ButtonRenderEventArgs args);
}
