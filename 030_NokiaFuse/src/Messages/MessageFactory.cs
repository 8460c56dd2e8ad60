using System;

using Nokia.Fuse.Handlers;

namespace Nokia.Fuse.Messages
{
    /// <summary>
    /// A factory for the messages.
    /// </summary>
    internal static class MessageFactory 
    {
        /// <summary>
        /// Get a message of a certain type.
        /// </summary>
        /// <param name="dataType">the type of the data contained in the message</param>
        /// <param name="msg">the message contents</param>
        /// <param name="rcvParams">the receive parameters</param>
        /// <returns>the message</returns>
        /// <exception cref="ArgumentNullException">if contents is null</exception>
        /// <exception cref="ArgumentException">in case the given message is invalid</exception>
        internal static Message GetMessage(uint dataType, byte[] msg, ReceiveParameters rcvParams)
        {
            if (msg == null)
            {
                throw new ArgumentNullException("msg");
            }

            switch ((MessageType)dataType)
            {
                // We use PhoNet messages for raw messages that are expected to be Phonet messages.
                case MessageType.Phonet:
                    if ( rcvParams.MessageChecks.ExpectedMessageType == MessageType.PhonetIsi )
                    {
                        return new IsiMessage(msg, false, rcvParams.TimestampEnabled ); 
                    }
                    else
                    {
                        return new PhoNetMessage(msg, false, rcvParams.TimestampEnabled);
                    }

                case MessageType.PhonetIsi:
                    return new IsiMessage(msg, false, rcvParams.TimestampEnabled);

                case MessageType.Raw:
                    return new RawMessage(msg, rcvParams.TimestampEnabled);

                default:
                    throw new ArgumentException(String.Format("No supported builder can be used to build messages of type {0}", dataType), "dataType");
            }
        }
    }
}
