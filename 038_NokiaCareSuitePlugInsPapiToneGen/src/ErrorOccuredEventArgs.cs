/*
 * Carries an audio-test failure to listeners as an optional custom text plus the exception that
 * caused it. Message prefers the custom text and falls back to the exception's own message.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System;

    /// <summary>
    /// Represents an error that has occured, with either an error message or an error reference.
    /// </summary>
    public class ErrorOccuredEventArgs : EventArgs
    {
        /// <summary>
        /// Holds string.Empty when built through the exception-only constructor, which makes
        /// Message fall back to Error.
        /// </summary>
        private string message;

         /// <summary>
         /// Initializes a new instance of the <see cref="ErrorOccuredEventArgs"/> class.
         /// </summary>
         /// <param name="error">Represents the exception or an error on the server.</param>
         public ErrorOccuredEventArgs(Exception error)
             : this(string.Empty, error)
         {
         }

         /// <summary>
         /// Initializes a new instance of the <see cref="ErrorOccuredEventArgs"/> class.
         /// </summary>
         /// <param name="message">The error message.</param>
         /// <param name="error">Represents the exception or an error on the server.</param>
         public ErrorOccuredEventArgs(string message, Exception error)
         {
             this.message = message;
             this.Error = error;
         }

         /// <summary>
         /// Gets Error.
         /// </summary>
         /// <value>
         /// The value is COM exception occurred.
         /// </value>
         public Exception Error { get; private set; }

         /// <summary>
         /// Gets Message.
         /// </summary>
         /// <value>
         /// The value is message for the error occurred.
         /// </value>
         public string Message
         {
             get
             {
                 // Checks in order: custom message, then Error.Message, then an empty string. For
                 // example, built with only an exception whose message is "x", it returns "x". A
                 // null Error gives an empty string rather than throwing.
                 if (!string.IsNullOrEmpty(this.message))
                 {
                     return this.message;
                 }

                 if (this.Error != null && !string.IsNullOrEmpty(this.Error.Message))
                 {
                     return this.Error.Message;
                 }

                 return string.Empty;
             }
         }
    }
}
