/*
 * Contract for ISI message exchange: it sends requests and subscriptions with a time span, returns
 * replies as ISI, PhoNet or plain messages, and waits for incoming messages. It also sets filters
 * and raises ReceivedIndication for indications. Implementers must also support Initialize.
 */
using System;
using Nokia.Fuse.Messages;

namespace Nokia.Sirrah.Connectivity.Isi
{
    public interface ISirrahIsiConnectivity : IInitializable
    {
        event EventHandler<ReceivedEventArgs> ReceivedIndication;

        IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// The overloads that take MessageCheckParameters pass a set of checks along with the
        /// request and time span.
        /// </summary>
        IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan, MessageCheckParameters messageCheckParameters);

        PhoNetMessage SendAndReceive(PhoNetMessage request, TimeSpan timeSpan, MessageCheckParameters messageCheckParameters);
        
        Message SendAndReceive(Message request, TimeSpan timeSpan, MessageCheckParameters messageCheckParameters);
        
        void Send(IsiMessage request, TimeSpan timeSpan);
        
        void Send(Message request, TimeSpan timeSpan);

        Message Wait();

        IsiMessage WaitIsi();

        void EndSendAndWaitSequence();

        void SetFilter(Int32[] filter);

        void SetIndicationFilter(Int32[] filter);

        void SendSubscription(IsiMessage request, TimeSpan timeSpan);

        void SendSubscription(Message request, TimeSpan timeSpan);
    }
}
