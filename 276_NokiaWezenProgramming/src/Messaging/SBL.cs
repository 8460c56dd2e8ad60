/*
 * Declares the ResponseReceivedEvent delegate, whose handlers receive a single
 * ResponseReceivedEventArgs.
 */
using Nokia.Wezen.Programming.Messaging.DataStructures;

namespace Nokia.Wezen.Programming.Messaging
{
    internal delegate void ResponseReceivedEvent(ResponseReceivedEventArgs args);
}
