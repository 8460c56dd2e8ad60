/*
 * Contract for sending messages within a time span, optionally returning a reply, and waiting for
 * incoming messages.
 */
using System;
using Nokia.Fuse.Messages;

namespace Nokia.Sirrah.Connectivity.At
{
    public interface ISirrahAtConnectivity : IInitializable
    {
        void Send(Message request, TimeSpan timeSpan);

        Message SendAndReceive(Message request, TimeSpan timeSpan);

        Message Wait();
    }
}
