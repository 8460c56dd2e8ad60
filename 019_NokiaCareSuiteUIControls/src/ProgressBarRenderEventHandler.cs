/*
 * Signature for handlers that receive a ProgressBarRenderEventArgs.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public delegate void ProgressBarRenderEventHandler(object sender, ProgressBarRenderEventArgs args);
}
