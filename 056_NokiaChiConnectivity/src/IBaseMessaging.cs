using System;
using Nokia.Fuse.Messages;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Messaging interface for Fuse.
    /// </summary>
    public interface IBaseMessaging : IInitializable, IReleasable
    {
        /// <summary>
        /// Initializes the messaging with filtering.
        /// </summary>
        /// <param name="objectFilter">Filters the remote side messages by message id.</param>
        /// <param name="userDefinedFilter">Filters the remote side messages by user defined metadata field.</param>
        void Initialize(
            bool objectFilter,
            bool userDefinedFilter);

        /// <summary>
        /// Send and receive messages.
        /// </summary>
        /// <param name="req">Sending message.</param>
        /// <param name="timeSpan">When to cease attempts to sent and receive the message.</param>
        /// <returns>The received data.</returns>
        byte[] SendAndReceive(
            Message req,
            TimeSpan timeSpan);

        /// <summary>
        /// Send messages.
        /// </summary>
        /// <param name="req">Sending message.</param>
        /// <param name="timeSpan">When to cease attempts to sent and receive the message.</param>
        void Send(
            Message req,
            TimeSpan timeSpan);

        /// <summary>
        /// Wait for responses.
        /// </summary>
        /// <param name="timeSpan">How long to wait for response.</param>
        byte[] Wait(
            TimeSpan timeSpan);

        /// <summary>
        /// Waits messages that have been indicated with DtlIndicationInd.
        /// </summary>
        byte[] WaitInd(
            TimeSpan timeSpan);

        /// <summary>
        /// Send and receive messages asynchronously.
        /// </summary>
        /// <param name="req">Sending message.</param>
        /// <param name="timeSpan">When to cease attempts to sent and receive the message.</param>
        /// <returns>The received data.</returns>
        byte[] SendAndReceiveAsync(
            Message req,
            TimeSpan timeSpan);

        /// <summary>
        /// Waits messages that have been indicated with DtlIndicationInd asynchronously.
        /// </summary>
        byte[] WaitIndAsync(
            TimeSpan timeSpan);

        /// <summary>
        /// Wait for responses asynchronously.
        /// </summary>
        /// <param name="timeSpan">How long to wait for response.</param>
        byte[] WaitAsync(
            TimeSpan timeSpan);
    }
}
