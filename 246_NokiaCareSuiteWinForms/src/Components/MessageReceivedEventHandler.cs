/*
 * Delegate signature for handlers that receive MessageReceivedEventArgs from a sender.
 */
namespace Nokia.CareSuite.WinForms.Components
{
    public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs args);
}
