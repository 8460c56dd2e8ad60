/*
 * The AT command transport to a Sirrah phone over an attached Fuse connection: Initialize binds a
 * Fuse messaging to the connection and opens a message stream on it; commands and their answers
 * go as raw messages.
 */
using System;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Sirrah.Diagnostics;

namespace Nokia.Sirrah.Connectivity.At
{
    /// <summary>
    /// AT command messaging with a Sirrah phone through a Fuse connection.
    /// </summary>
    public class SirrahAtConnectivity : ISirrahAtConnectivity
    {
        private readonly Nokia.Fuse.Connection connection;
        private MessageStream messageStream;

        /// <summary>
        /// Initializes a new instance of the SirrahAtConnectivity class.
        /// </summary>
        /// <param name="connection">The attached Fuse connection of the phone.</param>
        public SirrahAtConnectivity(Nokia.Fuse.Connection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            this.connection = connection;
        }

        /// <summary>
        /// Binds the messaging to the connection and opens the message stream.
        /// </summary>
        public void Initialize()
        {
            if (this.messageStream != null)
            {
                return;
            }

            var messaging = new Nokia.Fuse.Messaging(new FuseService());
            messaging.SetConnection(this.connection);
            this.messageStream = new MessageStream(messaging, "SirrahAt");
        }

        public void Send(Message request, TimeSpan timeSpan)
        {
            this.messageStream.ClearReceiveBuffer();
            this.messageStream.SendTimeout = timeSpan;
            this.messageStream.ReceiveTimeout = timeSpan;
            this.messageStream.Send(request);
            Tracer<SirrahAtConnectivity>.WriteInformation("Sirrah AT: Message to send: " + request);
        }

        public Message SendAndReceive(Message request, TimeSpan timeSpan)
        {
            this.Send(request, timeSpan);
            return this.Wait();
        }

        public Message Wait()
        {
            Message response = this.messageStream.Receive();
            Tracer<SirrahAtConnectivity>.WriteInformation("Sirrah AT: Message received: " + response);
            return response;
        }
    }
}
