/*
 * Signature for handlers that receive a MessageReceivedEventArgs.
 */
namespace Nokia.CareSuite.UI.Controls
{
    public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs args);
}
