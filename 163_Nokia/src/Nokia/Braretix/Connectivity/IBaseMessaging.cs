using System;
using Nokia.Fuse.Messages;

namespace Nokia.Braretix.Connectivity
{
    /// <summary>
    /// Message exchange with a Braretix device over its connection.
    /// </summary>
    public interface IBaseMessaging : IInitializable, IReleasable
    {
        /// <summary>
        /// Initializes the messaging with the given filters.
        /// </summary>
        void Initialize(bool objectFilter, bool userDefinedFilter);

        /// <summary>
        /// Sends a message and waits for the response.
        /// </summary>
        byte[] SendAndReceive(Message req, TimeSpan timeSpan);

        /// <summary>
        /// Sends a message and waits for the response in one call.
        /// </summary>
        byte[] MsgIO(Message req, TimeSpan timeSpan);

        /// <summary>
        /// Sends a message.
        /// </summary>
        void Send(Message req, TimeSpan timeSpan);

        /// <summary>
        /// Waits for a response message.
        /// </summary>
        byte[] Wait(TimeSpan timeSpan);

        /// <summary>
        /// Waits for an indication message.
        /// </summary>
        byte[] WaitInd(TimeSpan timeSpan);

        /// <summary>
        /// Sends a message and waits for the response asynchronously.
        /// </summary>
        byte[] SendAndReceiveAsync(Message req, TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Waits for an indication message asynchronously.
        /// </summary>
        byte[] WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Waits for a response message asynchronously.
        /// </summary>
        byte[] WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse);
    }
}
