using System;
using System.Text;
using Nokia.Fuse.Messages;

namespace Nokia.Fuse.Handlers
{
    /// <summary>
    /// Parameters used for send operations.
    /// </summary>
    internal class SendParameters
    {
        private Message message;
        private byte objectIdFilter;
        private TimeSpan timeout; 

        /// <summary>
        /// Creates a new instance of the SendParameters class.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="objectIdFilter">The object ID filter to use.</param>
        /// <param name="sendTimeout">The send timeout to use.</param>
        internal SendParameters(
            Message message,
            byte objectIdFilter,
            TimeSpan sendTimeout)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            this.message = message;
            this.objectIdFilter = objectIdFilter;
            this.timeout = sendTimeout;
        }

        /// <summary>
        /// Gets the message to use in the send operation.
        /// </summary>
        internal Message Message
        {
            get
            {
                return this.message;
            }
        }

        /// <summary>
        /// Gets the timeout value to use in send operation.
        /// </summary>
        internal TimeSpan Timeout
        {
            get
            {
                return this.timeout;
            }
        }

        /// <summary>
        /// Gets the object ID filter value to use in the send operation.
        /// </summary>
        internal byte ObjectIdFilter
        {
            get
            {
                return this.objectIdFilter;
            }
        }


        /// <summary>
        /// Returns a String that represents the current SendParameters.
        /// </summary>
        /// <returns>A String that represents the current SendParameters.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(base.ToString())
                .Append(Environment.NewLine)
                .AppendFormat("Timeout = {0}, ObjectIdFilter = {1}, Message = {2}.",
                timeout.ToString(), objectIdFilter, message.ToString());
            return builder.ToString();
        }
    }
}
