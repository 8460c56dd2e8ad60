/*
 * The ISI transport to a Sirrah phone over an attached Fuse connection: Initialize binds a Fuse
 * messaging to the connection and opens two message streams on it, one for request/response
 * transactions (object id filter on) and one for indications, which raises ReceivedIndication. A
 * send-and-receive holds the transaction lock until the response arrives; Send holds it until
 * EndSendAndWaitSequence, so that Wait/WaitIsi read the response of that send.
 */
using System;
using System.Reflection;
using System.Threading;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Sirrah.Diagnostics;

namespace Nokia.Sirrah.Connectivity.Isi
{
    /// <summary>
    /// ISI messaging with a Sirrah phone through a Fuse connection.
    /// </summary>
    public class SirrahIsiConnectivity : ISirrahIsiConnectivity
    {
        private const int MaximumWaitTimeInMilliseconds = 5000;
        private readonly Nokia.Fuse.Connection connection;
        private readonly object transactionLock = new object();
        private IMessaging messaging;
        private MessageStream messageStreamSendWait;
        private MessageStream messageStreamIndications;

        /// <summary>
        /// Initializes a new instance of the SirrahIsiConnectivity class.
        /// </summary>
        /// <param name="connection">The attached Fuse connection of the phone.</param>
        public SirrahIsiConnectivity(Nokia.Fuse.Connection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            this.connection = connection;
        }

        /// <summary>
        /// Event for receiving indications.
        /// </summary>
        public event EventHandler<ReceivedEventArgs> ReceivedIndication;

        /// <summary>
        /// Binds the messaging to the connection and opens the message streams.
        /// </summary>
        public void Initialize()
        {
            if (this.messaging != null)
            {
                return;
            }

            this.messaging = new Nokia.Fuse.Messaging(new FuseService());
            this.messaging.SetConnection(this.connection);

            this.messageStreamSendWait = new MessageStream(this.messaging, "Sirrah");
            this.messageStreamSendWait.SetObjectIdFilterState(true);

            this.messageStreamIndications = new MessageStream(this.messaging, "Sirrah_Indications");
            this.messageStreamIndications.SetObjectIdFilterState(false);
            this.messageStreamIndications.Received += this.MessageDataReceived;
        }

        public IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan)
        {
            return this.SendAndReceive(request, timeSpan, new MessageCheckParameters(MessageChecks.CheckRecipientObject | MessageChecks.CheckObjectId, 0));
        }

        public IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan, MessageCheckParameters messageCheckParameters)
        {
            Message response = this.SendAndReceive((Message)request, timeSpan, messageCheckParameters);
            return new IsiMessage(response.Contents, true, false);
        }

        public PhoNetMessage SendAndReceive(PhoNetMessage request, TimeSpan timeSpan, MessageCheckParameters messageCheckParameters)
        {
            Message response = this.SendAndReceive((Message)request, timeSpan, messageCheckParameters);
            return new PhoNetMessage(response.Contents, true, false);
        }

        public Message SendAndReceive(Message request, TimeSpan timeSpan, MessageCheckParameters messageCheckParameters)
        {
            this.EnterTransaction();
            try
            {
                this.messageStreamSendWait.ClearReceiveBuffer();
                this.messageStreamSendWait.SendTimeout = timeSpan;
                this.messageStreamSendWait.ReceiveTimeout = timeSpan;

                Tracer<SirrahIsiConnectivity>.WriteInformation("Sirrah: Message to send: " + request);
                Message response = this.messageStreamSendWait.MsgIO(request, messageCheckParameters);
                Tracer<SirrahIsiConnectivity>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": " + response);

                if (response == null || response.ContentsLength == 0)
                {
                    throw new InvalidResponseException("Invalid response from device, response contains no data.");
                }

                return response;
            }
            finally
            {
                Monitor.Exit(this.transactionLock);
            }
        }

        public void Send(IsiMessage request, TimeSpan timeSpan)
        {
            this.Send((Message)request, timeSpan);
        }

        /// <summary>
        /// Sends a message and keeps the transaction until EndSendAndWaitSequence.
        /// </summary>
        public void Send(Message request, TimeSpan timeSpan)
        {
            this.EnterTransaction();
            try
            {
                this.messageStreamSendWait.ClearReceiveBuffer();
                this.messageStreamSendWait.SendTimeout = timeSpan;
                this.messageStreamSendWait.ReceiveTimeout = timeSpan;
                this.messageStreamSendWait.Send(request);
            }
            catch
            {
                Monitor.Exit(this.transactionLock);
                throw;
            }

            Tracer<SirrahIsiConnectivity>.WriteInformation("Sirrah: Message to send: " + request);
        }

        public Message Wait()
        {
            Message response = this.messageStreamSendWait.Receive();
            Tracer<SirrahIsiConnectivity>.WriteInformation("Sirrah: Message received: " + response);
            return response;
        }

        public IsiMessage WaitIsi()
        {
            return new IsiMessage(this.Wait().Contents, true, false);
        }

        public void EndSendAndWaitSequence()
        {
            Monitor.Exit(this.transactionLock);
        }

        public void SetFilter(int[] filter)
        {
            this.messageStreamSendWait.SetUserDefinedFilter(filter);
            if (filter != null)
            {
                this.messageStreamSendWait.SetUserDefinedFilterState(true);
            }
        }

        public void SetIndicationFilter(int[] filter)
        {
            this.messageStreamIndications.SetUserDefinedFilter(filter);
            if (filter != null)
            {
                this.messageStreamIndications.SetUserDefinedFilterState(true);
            }
        }

        public void SendSubscription(IsiMessage request, TimeSpan timeSpan)
        {
            this.SendSubscription((Message)request, timeSpan);
        }

        public void SendSubscription(Message request, TimeSpan timeSpan)
        {
            this.EnterTransaction();
            try
            {
                this.messageStreamIndications.ClearReceiveBuffer();
                this.messageStreamIndications.SendTimeout = timeSpan;
                this.messageStreamIndications.ReceiveTimeout = timeSpan;
                this.messageStreamIndications.Send(request);
            }
            finally
            {
                Monitor.Exit(this.transactionLock);
            }
        }

        private void EnterTransaction()
        {
            if (!Monitor.TryEnter(this.transactionLock, MaximumWaitTimeInMilliseconds))
            {
                throw new InvalidOperationException("Transaction already ongoing.");
            }
        }

        private void MessageDataReceived(object sender, StreamEventArgs e)
        {
            var handler = this.ReceivedIndication;
            if (handler != null)
            {
                handler(this, new ReceivedEventArgs(e.ReceiveData.Message, e.ReceiveData.Created));
            }
        }
    }
}
