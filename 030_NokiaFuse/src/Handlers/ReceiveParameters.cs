using System.Text;
using System;
using Nokia.Fuse.Messages;

namespace Nokia.Fuse.Handlers
{
    /// <summary>
    /// Parameters used for receive operations.
    /// </summary>
    internal class ReceiveParameters
    {
        private TimeSpan timeout;
        private bool timestampEnabled;
        private MessageCheckParameters messageChecks;
        private int receiveBufferSize;
        
        /// <summary>
        /// Creates a new instance of the ReceiveParameters class.
        /// </summary>
        /// <param name="timestampEnabled">Set to true to enable timestamp in receives, false to disable.</param>
        /// <param name="timeout">The data transfer timeout to use.</param>
        /// <param name="messageChecks">The message checks to use.</param>
        /// <param name="receiveBufferSize">The receive buffer size to use.</param>
        internal ReceiveParameters(bool timestampEnabled, TimeSpan timeout, MessageCheckParameters messageChecks, int receiveBufferSize)
        {
            this.timeout = timeout;
            this.timestampEnabled = timestampEnabled;
            this.messageChecks = messageChecks != null
                ? messageChecks
                : new MessageCheckParameters();
            this.receiveBufferSize = receiveBufferSize;
        }

        /// <summary>
        /// Creates a new instance of the ReceiveParameters class.
        /// </summary>
        /// <param name="timestampEnabled">Set to true to enable timestamp in receives, false to disable.</param>
        /// <param name="timeout">The data transfer timeout to use.</param>
        /// <param name="messageChecks">The message checks to use.</param>
        internal ReceiveParameters(bool timestampEnabled, TimeSpan timeout, MessageCheckParameters messageChecks)
            : this(timestampEnabled, timeout, messageChecks, 0)
        {
        }

        /// <summary>
        /// Creates a new instance of the ReceiveParameters class.
        /// </summary>
        /// <param name="timestampEnabled">Set to true to enable timestamp in receives, false to disable.</param>
        /// <param name="timeout">The data transfer timeout to use.</param>
        internal ReceiveParameters(bool timestampEnabled, TimeSpan timeout)
            : this(timestampEnabled, timeout, new MessageCheckParameters())
        {
        }

        /// <summary>
        /// Creates a new instance of the ReceiveParameters class.
        /// </summary>
        /// <param name="timestampEnabled">Set to true to enable timestamp in receives, false to disable.</param>
        internal ReceiveParameters(bool timestampEnabled)
            : this(timestampEnabled, TimeSpan.Zero)
        {
        }

        /// <summary>
        /// The timeout used for receive operations.
        /// </summary>
        internal TimeSpan Timeout
        {
            get
            {
                return this.timeout;
            }
        }

        /// <summary>
        /// Returns true if receive timestamps are enabled, false if disabled.
        /// </summary>
        internal bool TimestampEnabled
        {
            get
            {
                return this.timestampEnabled;
            }
        }

        /// <summary>
        /// Receive buffer size
        /// </summary>
        internal int ReceiveBufferSize
        {
            get
            {
                return this.receiveBufferSize;
            }
        }

        /// <summary>
        /// The message checks to perform in receives.
        /// </summary>
        internal MessageCheckParameters MessageChecks
        {
            get
            {
                return this.messageChecks;
            }
        }


        /// <summary>
        /// Returns a String that represents the current ReceiveParameters.
        /// </summary>
        /// <returns>A String that represents the current ReceiveParameters.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(base.ToString())
                .Append(Environment.NewLine)
                .AppendFormat("Timeout = {0}, Timestamp = {1}, MessageChecks = {2}.",
                timeout.ToString(), 
                timestampEnabled ? "Enabled" : "Disabled",
                messageChecks.ToString());
            return builder.ToString();
        }
    }
}
