/*
 * Signature for handlers that receive a PanelRenderEventArgs.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public delegate void PanelRenderEventHandler(object sender, PanelRenderEventArgs args);
}
