namespace Nokia.Braretix.Connectivity.Messaging
{
    #region [ Using Directives ]

    using System;

    using Nokia.Connectivity.Messaging.Common;

    using Nokia.Fuse.Messages;

    using Nokia.Braretix.Messaging.Interfaces;

    #endregion [ Using Directives ]

    /// <summary>
    /// Interface for Connectivity layer implementations.
    /// </summary>
    public interface IBraretixIsiMessaging : IInitializable, IReleasable
    {
        /// <summary>
        /// Sends an ISI message to a specific DUT and then waits for the DUT synchronous response.
        /// </summary>
        /// <remarks>
        /// It must be noted that connectivity layer will not automatically close the ISI message when
        /// sent. This means that when the connectivity router gets the response from DUT to the sent message,
        /// it may not automatically close the message. 
        /// This is due to different technologies and use demands.
        /// Also when the ISI message response is received, the response is still in the router and ready 
        /// to be fetched, using wait message method.
        /// </remarks>
        /// <param name="request">An ISI Message to be sent.</param>
        /// <param name="timeSpan">The maximum time for waiting the response.</param>
        /// <returns>Successively received ISI message from DUT.</returns>
        IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Sends an asynchronous ISI message.
        /// </summary>
        /// <remarks>
        /// The connectivity layer will not automatically close the ISI message.
        /// </remarks>
        /// <param name="request">An ISI Message to be sent.</param>
        /// <param name="timeSpan">The maximum time for waiting the response.</param>
        void Send(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Waits for a specified time period and gathers all messages for a specific ISI resource.
        /// </summary>
        /// <remarks>
        /// If the messages have been closed, they are automatically destroyed by cMessage routing class.
        /// After executing this function, all the messages in the reception queue are closed,
        /// they are returned, and then removed from the queue and destroyed automatically.
        /// </remarks>
        /// <param name="timeSpan">The maximum time for waiting for the messages to arrive.</param>
        /// <returns>
        /// An ISI message or messages that the DUT sent.
        /// </returns>
        IsiMessage Wait(TimeSpan timeSpan);

        /// <summary>
        /// Waits for an ISI indication message sent by the DUT.
        /// </summary>
        /// <param name="timeSpan">The maximum time for waiting for the indication to arrive.</param>
        /// <returns>The received ISI message.</returns>
        IsiMessage WaitInd(TimeSpan timeSpan);

        /// <summary>
        /// Sends an ISI message and waits for the response, with filter handling control.
        /// </summary>
        /// <param name="request">An ISI Message to be sent.</param>
        /// <param name="timeSpan">The maximum time for waiting the response.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>The received ISI message.</returns>
        IsiMessage SendAndReceiveAsync(IsiMessage request, TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Waits for an ISI indication message, with filter handling control.
        /// </summary>
        /// <param name="timeSpan">The maximum time for waiting for the indication to arrive.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>The received ISI message.</returns>
        IsiMessage WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Waits for an ISI message, with filter handling control.
        /// </summary>
        /// <param name="timeSpan">The maximum time for waiting for the message to arrive.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>The received ISI message.</returns>
        IsiMessage WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse);
    }
}
