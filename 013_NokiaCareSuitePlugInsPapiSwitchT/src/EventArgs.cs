/*
 * Event data for the two notifications the presenter handles. A product-state change carries
 * connection and test-mode flags, and a switch-reading error carries a message, an exception, or
 * both. Neither type can be changed after construction.
 */
namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;

    /// <summary>
    /// An instance of this event argument instance is passed when product state changes.
    /// </summary>
    internal class ProductStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="state">Value indicating if product is connected to the network.</param>
        /// <param name="testMode">Value indicating if product is in the test mode.</param>
        public ProductStateChangedEventArgs(bool state, bool testMode)
        {
            // Both values are fixed here; the private setters keep them read-only for subscribers.
            this.IsConnected = state;
            this.TestMode = testMode;
        }

        /// <summary>
        /// Gets a value indicating whether [is connected].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is connected]; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the product is in test mode.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [test mode]; otherwise, <c>false</c>.
        /// </value>
        public bool TestMode
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// An instance of this event argument instance is passed when an error of reading switch states has occurred.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly fields, set only by the two-argument constructor, to which the other two
        /// constructors chain.
        /// </summary>
        private readonly string message;
        private readonly Exception error;

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message of the error.</param>
        public ErrorEventArgs(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The exception instance.</param>
        public ErrorEventArgs(Exception error)
            : this(string.Empty, error)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message of the error.</param>
        /// <param name="error">The exception instance.</param>
        public ErrorEventArgs(string message, Exception error)
        {
            // The message-only constructor leaves Error null, and the exception-only constructor
            // sets Message to string.Empty. A null message passed here is stored as null.
            this.error = error;
            this.message = message;
        }

        /// <summary>
        /// Gets the message of the error.
        /// </summary>
        /// <value>A string value of the error or an empty string.</value>
        public string Message
        {
            get
            {
                // Returns the stored text unchanged; it is empty when only an exception was given.
                return this.message;
            }
        }

        /// <summary>
        /// Gets the exception instance.
        /// </summary>
        /// <value>An Exception instance or null.</value>
        public Exception Error
        {
            get
            {
                // Null when the error was created from a message alone.
                return this.error;
            }
        }
    }   
}
