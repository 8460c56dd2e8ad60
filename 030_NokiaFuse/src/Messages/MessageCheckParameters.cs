#pragma warning disable 1591

using System;

namespace Nokia.Fuse.Messages
{
    /// <summary>
    /// The Message response check parameters.
    /// This class is used to set the next response check parameters for waiting next each message from the DTL layer.
    /// </summary>
    [CLSCompliant(true)]
    public class MessageCheckParameters
    {
        /// <summary>Message checks.</summary>
        private MessageChecks messageChecks;

        /// <summary>Expected Message id. </summary>
        private long expectedMessageId;

        /// <summary>Expected message type.</summary>
        private MessageType expectedMessageType;

        /// <summary>
        /// Retrieve the expected message id used for Message response checking. 
        /// </summary>
        public long ExpectedMessageId
        {
            get { return this.expectedMessageId; }
        }

        /// <summary>
        /// Retrieves/Sets the message type used for Message response checking. 
        /// </summary>
        internal MessageType ExpectedMessageType
        {
            get { return expectedMessageType; }
            set { expectedMessageType = value; }
        }

        /// <summary>
        /// Retrieve the message checks used for Message response checking.
        /// </summary>
        public MessageChecks MessageChecks
        {
            get { return this.messageChecks; }
        }

        /// <summary>
        /// Creates new instance of the message check parameters.
        /// </summary>
        public MessageCheckParameters() : this(MessageChecks.None, 0)
        {
        }
        
        /// <summary>
        /// Creates new instance of the message check parameters.
        /// </summary>
        /// <param name="messageChecks">the set of <see cref="Nokia.Fuse.MessageChecks"/> checks to perform for messages.</param>
        /// <param name="expectedMessageId">the expected message ID. Note that it is not automatically changed when specifying the message type.</param>
        /// <exception cref="ArgumentOutOfRangeException">If expectedMessageId is negative and message id check is defined in messageChecks.</exception>
        public MessageCheckParameters(MessageChecks messageChecks, long expectedMessageId)
        {
            if (expectedMessageId < 0)
            {
                if ((messageChecks & MessageChecks.MessageIdCheck) == MessageChecks.MessageIdCheck)
                {
                    throw new ArgumentOutOfRangeException("expectedMessageId", "Expected MessageID cannot be negative.");
                }
                expectedMessageId = 0;
            }
            this.messageChecks = messageChecks;
			this.expectedMessageId = expectedMessageId;
        }
        
        /// <summary>
        /// Creates new instance of the message check parameters.
        /// </summary>
        /// <param name="expectedMessageId">the expected message ID, must not be negative.</param>
        public MessageCheckParameters(long expectedMessageId) : this(MessageChecks.MessageIdCheck, expectedMessageId)
        {
        }

    }
}
