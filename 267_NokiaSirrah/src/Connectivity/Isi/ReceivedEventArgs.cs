/*
 * Event data of an indication that the Sirrah ISI connectivity receives from the phone.
 */
using System;
using Nokia.Fuse.Messages;

namespace Nokia.Sirrah.Connectivity.Isi
{
    /// <summary>
    /// Provides data for the ReceivedIndication event.
    /// </summary>
    public class ReceivedEventArgs : EventArgs
    {
        private readonly Message message;
        private readonly DateTime created;

        internal ReceivedEventArgs(Message msg, DateTime time)
        {
            this.message = msg;
            this.created = time;
        }

        /// <summary>
        /// Gets the Message object.
        /// </summary>
        public Message Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// Gets the received message timestamp.
        /// </summary>
        public DateTime Created
        {
            get { return this.created; }
        }
    }
}
