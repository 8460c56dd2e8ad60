using System;
using Nokia.Fuse.Messages;

namespace Nokia.Draco.Connectivity.Messaging
{
    /// <summary>
    /// This interface must be implemented by the IsiMessaging classes.
    /// </summary>
    public interface IDracoIsiMessaging : IInitializable, IReleasable, IDracoMessaging
    {
        #region Sender
        /// <summary>
        /// Sends an ISI message to device and receives a response. This method will block until
        /// the response message is received or the timeout expires.
        /// </summary>
        /// <param name="request">Request ISI message.</param>
        /// <param name="timeSpan">Time, how long to wait for a response.</param>
        /// <returns>IsiMessage object.</returns>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if one or more transactions are already ongoing.
        /// </exception>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the message response is not received before timeout.
        /// </exception>
        IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Sends an ISI message to device and receives a response. This method will block until
        /// the response message is received or the timeout expires.
        /// </summary>
        /// <param name="request">Request ISI message.</param>
        /// <param name="timeSpan">Time, how long to wait for a response.</param>
        /// <param name="messageCheckParameters">Message validity check parameters.</param>
        /// <returns>IsiMessage object.</returns>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if one or more transactions are already ongoing.
        /// </exception>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the message response is not received before timeout.
        /// </exception>
        IsiMessage SendAndReceive(
            IsiMessage request,
            TimeSpan timeSpan,
            MessageCheckParameters messageCheckParameters);

        /// <summary>
        /// Sends a PhoNet message to device and receives a response. This method will block until
        /// the response message is received or the timeout expires.
        /// </summary>
        /// <param name="request">Request PhoNet message.</param>
        /// <param name="timeSpan">Time, how long to wait for a response.</param>
        /// <param name="messageCheckParameters">Message validity check parameters.</param>
        /// <returns>PhoNetMessage object.</returns>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if one or more transactions are already ongoing.
        /// </exception>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the message response is not received before timeout.
        /// </exception>
        PhoNetMessage SendAndReceive(
            PhoNetMessage request,
            TimeSpan timeSpan,
            MessageCheckParameters messageCheckParameters);

        /// <summary>
        /// Sends a message to the device and receives a response. This method will block until
        /// the response message is received or the timeout expires.
        /// </summary>
        /// <param name="request">Request message.</param>
        /// <param name="timeSpan">Time, how long to wait for a response.</param>
        /// <param name="messageCheckParameters">Message validity check parameters.</param>
        /// <returns>Message object.</returns>
        /// <exception cref="TransactionOngoingException">
        /// Thrown if one or more transactions are already ongoing.
        /// </exception>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the message response is not received before timeout.
        /// </exception>
        Message SendAndReceive(
            Message request,
            TimeSpan timeSpan,
            MessageCheckParameters messageCheckParameters);

        /// <summary>
        /// Sends an ISI message to device without waiting for a response.
        /// </summary>
        /// <remarks>
        /// Used in test scripts that make use of the wait feature for receiving
        /// messages. The wait feature requires that no sends result in an exception being thrown.
        /// </remarks>
        /// <param name="request">Request ISI message.</param>
        /// <param name="timeSpan">Time, how long to wait for a response.</param>
        void Send(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Sends a message to device without waiting for a response.
        /// </summary>
        /// <remarks>
        /// Used in test scripts that make use of the wait feature for receiving
        /// messages. The wait feature requires that no sends result in an exception being thrown.
        /// </remarks>
        /// <param name="request">Request message.</param>
        /// <param name="timeSpan">Time, how long to wait for a response.</param>
        void Send(Message request, TimeSpan timeSpan);

        /// <summary>
        /// Waits for any sent messages with a result other
        /// than "next filter".
        /// </summary>
        /// <remarks>
        /// Used in test scripts that make use of the wait feature for receiving
        /// messages. The wait feature requires that no sends result in an exception being thrown.
        /// </remarks>
        /// <returns>Message object.</returns>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the receive messages timeout expires.
        /// </exception>
        Message Wait();

        /// <summary>
        /// Waits for any sent messages with a result other
        /// than "next filter".
        /// </summary>
        /// <remarks>
        /// Used in test scripts that make use of the wait feature for receiving
        /// messages. The wait feature requires that no sends result in an exception being thrown.
        /// </remarks>
        /// <returns>Message object.</returns>
        /// <exception cref="MessageReceiveTimeoutException">
        /// Thrown when the receive messages timeout expires.
        /// </exception>
        IsiMessage WaitIsi();

        /// <summary>
        /// Allows the (blocking) Wait()-method to be used in
        /// new Send() requests.
        /// </summary>
        /// <remarks>
        /// Used in test scripts that make use of the wait feature for receiving
        /// messages. The wait feature requires that no sends result in an exception being thrown.
        /// </remarks>
        void EndSendAndWaitSequence();
        #endregion

        #region Message Filter
        /// <summary>
        /// Sets the message filter.
        /// </summary>
        /// <param name="filter">The list of messages to filter as response.</param>
        void SetFilter(int[] filter);
        #endregion

        #region Received Indication
        /// <summary>
        /// Event for received indications.
        /// </summary>
        event EventHandler<ReceivedEventArgs> ReceivedIndication;

        /// <summary>
        /// Sets the indication filter.
        /// </summary>
        /// <param name="filter">The list of messages to filter as indications.</param>
        void SetIndicationFilter(int[] filter);
        #endregion

        void SendSubscription(IsiMessage request, TimeSpan timeSpan);
        void SendSubscription(Message request, TimeSpan timeSpan);
    }
}
