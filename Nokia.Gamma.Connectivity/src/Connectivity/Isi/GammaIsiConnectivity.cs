/*
 * The ISI transport to a Gamma phone over an attached Fuse connection: Initialize binds a Fuse
 * messaging to the connection and opens one message stream on it (object id filter on). A
 * send-and-receive waits for the response with the given timeout; WaitIsi reads the next message
 * of the same stream (the later chunks of a response that comes in parts).
 */
namespace Nokia.Gamma.Connectivity.Isi
{
    using System;
    using Nokia.Fuse;
    using Nokia.Fuse.Messages;
    using Nokia.Gamma.Diagnostics;

    /// <summary>
    /// ISI messaging with a Gamma phone through a Fuse connection.
    /// </summary>
    public class GammaIsiConnectivity : IGammaIsiConnectivity
    {
        private readonly Connection connection;
        private readonly object syncRoot = new object();
        private MessageStream messageStream;

        /// <summary>
        /// Initializes a new instance of the <see cref="GammaIsiConnectivity"/> class.
        /// </summary>
        /// <param name="connection">The attached Fuse connection of the phone.</param>
        public GammaIsiConnectivity(Connection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            this.connection = connection;
        }

        /// <inheritdoc />
        public void Initialize()
        {
            lock (this.syncRoot)
            {
                if (this.messageStream != null)
                {
                    return;
                }

                IMessaging messaging = new Messaging(new FuseService());
                messaging.SetConnection(this.connection);
                this.messageStream = new MessageStream(messaging, "Gamma");
                this.messageStream.SetObjectIdFilterState(true);
            }
        }

        /// <inheritdoc />
        public IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan)
        {
            lock (this.syncRoot)
            {
                this.messageStream.ClearReceiveBuffer();
                this.messageStream.SendTimeout = timeSpan;
                this.messageStream.ReceiveTimeout = timeSpan;
                Tracer<GammaIsiConnectivity>.WriteInformation("Gamma: Message to send: {0}", request);
                Message response = this.messageStream.MsgIO(request, new MessageCheckParameters(MessageChecks.CheckRecipientObject | MessageChecks.CheckObjectId, 0));
                Tracer<GammaIsiConnectivity>.WriteInformation("Gamma: Message received: {0}", response);
                if (response == null || response.ContentsLength == 0)
                {
                    throw new InvalidResponseException("Invalid response from device, response contains no data.");
                }

                return new IsiMessage(response.Contents, true, false);
            }
        }

        /// <inheritdoc />
        public IsiMessage WaitIsi()
        {
            lock (this.syncRoot)
            {
                Message response = this.messageStream.Receive();
                Tracer<GammaIsiConnectivity>.WriteInformation("Gamma: Message received: {0}", response);
                return new IsiMessage(response.Contents, true, false);
            }
        }
    }
}
