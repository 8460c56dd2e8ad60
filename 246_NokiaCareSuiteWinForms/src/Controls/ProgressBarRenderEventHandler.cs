/*
 * Delegate signature for handlers that receive ProgressBarRenderEventArgs from a sender.
 */
namespace Nokia.CareSuite.WinForms.Controls
{
    public delegate void ProgressBarRenderEventHandler(object sender, ProgressBarRenderEventArgs args);
}
