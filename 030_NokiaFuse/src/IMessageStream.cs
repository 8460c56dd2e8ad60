using Nokia.Fuse.Messages;

namespace Nokia.Fuse
{
    /// <summary>
    /// A stream of messages to and from a phone.
    /// </summary>
    public interface IMessageStream
    {
        /// <summary>
        /// Sends a message and waits for the reply.
        /// </summary>
        Message MsgIO(Message message);

        /// <summary>
        /// Sends a message.
        /// </summary>
        long Send(Message message);

        /// <summary>
        /// Receives a message.
        /// </summary>
        Message Receive();
    }
}
