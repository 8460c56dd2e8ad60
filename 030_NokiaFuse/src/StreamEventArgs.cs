using System;

namespace Nokia.Fuse
{
    /// <summary>
    ///     Extends the EventArgs to add messaging-specific data which is held in the
    ///     events that come from messaging subsystem.
    /// </summary>
    [CLSCompliant(true)]
    public class StreamEventArgs : EventArgs
    {
        #region fields
        /// <summary>
        /// Event type of those stream-related events.
        /// </summary>
        private readonly EventType eventType;

        /// <summary>
        /// SentEventData object.
        /// </summary>
        private readonly SentEventData sentData;

        /// <summary>
        /// ReceivedEventData object.
        /// </summary>
        private readonly ReceivedEventData receiveData;
        #endregion fields

        #region constructors
        /// <summary>
        /// Constructs a new StreamEventArgs instance to hold information of a received request.
        /// </summary>
        /// <param name="receiveData">ReceivedEventData instance.</param>
        internal StreamEventArgs(ReceivedEventData receiveData)
        {
            eventType = EventType.OnReceive;
            this.receiveData = receiveData;
        }

        /// <summary>
        /// Constructs a new StreamEventArgs instance to hold information of a sent request.
        /// </summary>
        /// <param name="sentData">SentEventData instance.</param>
        internal StreamEventArgs(SentEventData sentData)
        {
            eventType = EventType.OnSent;
            this.sentData = sentData;
        }
        #endregion constructors

        #region properties

        /// <summary>Gets stream event type.</summary>
        public EventType EventType
        {
            get { return eventType; }
        }

        /// <summary>Gets stream event send-specific data. </summary>
        public SentEventData SentData
        {
            get { return sentData; }
        }

        /// <summary>Gets stream event receive-specific data. </summary>
        public ReceivedEventData ReceiveData
        {
            get { return receiveData; }
        }
        #endregion properties

    }
}
