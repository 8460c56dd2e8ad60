/*
 * An ISI message of a Delta connection: the Fuse PhoNet/ISI message, built from the raw bytes that
 * the link returns and giving its bytes back as Message.
 */
using System.Collections.Generic;

namespace Nokia.Delta.Connectivity
{
    /// <summary>
    /// An ISI message sent or received over a Delta connection.
    /// </summary>
    public class IsiMessage : Nokia.Fuse.Messages.IsiMessage
    {
        /// <summary>
        /// Initializes a new, empty ISI message.
        /// </summary>
        public IsiMessage()
        {
        }

        /// <summary>
        /// Initializes an ISI message from received bytes, whose length field is already set.
        /// </summary>
        /// <param name="message">The message bytes.</param>
        public IsiMessage(byte[] message)
            : base(message, false, false)
        {
        }

        /// <summary>
        /// Gets the message bytes.
        /// </summary>
        public IEnumerable<byte> Message
        {
            get { return this.Contents; }
        }
    }
}
