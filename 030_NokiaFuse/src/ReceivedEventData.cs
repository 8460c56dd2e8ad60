using System;

using Nokia.Fuse.Messages;

namespace Nokia.Fuse
{
    /// <summary>
    /// Holds messaging stream related information when a requested Message has been received successfully.
    /// </summary>
    [CLSCompliant(true)]
    public class ReceivedEventData
    {
        /// <summary>
        /// Creation time.
        /// </summary>
        private readonly DateTime created;

        /// <summary>
        /// Received message.
        /// </summary>
        private readonly Message message;

        #region constructors
        /// <summary>
        /// Constructs a new instance of <c>ReceivedEventData</c> object holding the messaging stream related information
        /// of the received message.
        /// </summary>
        /// <param name="msg">The received message.</param>
        internal ReceivedEventData(Message msg)
        {
            message = msg;
            created = DateTime.Now;
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Retrieves the received message.
        /// </summary>
        /// <returns>the received message</returns>
        public Message Message
        {
            get { return message; }
        }

        /// <summary>
        /// Retrieves the time when the message was received. 
        /// </summary>
        /// <returns>DateTime for the reception</returns>
        public DateTime Created
        {
            get { return created; }
        }
        #endregion
    }
}
