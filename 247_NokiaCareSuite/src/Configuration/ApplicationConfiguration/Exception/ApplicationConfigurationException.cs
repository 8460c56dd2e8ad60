/*
 * Raised when the application configuration, or a package or file in it, cannot be found, read or
 * validated. The reason tells which; it is Unspecified when none is given.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The exception that is thrown when the application configuration cannot be accessed or is not valid.
    /// </summary>
    [Serializable]
    public class ApplicationConfigurationException : System.Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfigurationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="reason">The reason.</param>
        public ApplicationConfigurationException(string message, ApplicationConfigurationExceptionReason reason)
            : this(message, reason, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfigurationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="reason">The reason.</param>
        /// <param name="innerException">The inner exception.</param>
        public ApplicationConfigurationException(string message, ApplicationConfigurationExceptionReason reason, System.Exception innerException)
            : base(message, innerException)
        {
            this.Reason = reason;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationConfigurationException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected ApplicationConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.Reason = (ApplicationConfigurationExceptionReason)info.GetInt32("Reason");
        }

        /// <summary>
        /// Gets the reason the exception was raised.
        /// </summary>
        public ApplicationConfigurationExceptionReason Reason { get; private set; }

        /// <summary>
        /// Sets the serialization info with the reason.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Reason", (int)this.Reason);
        }
    }
}
