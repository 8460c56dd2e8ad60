using System;

namespace Nokia.CareSuite.WinForms.Wizard
{
    /// <summary>
    /// Holds the exception that can be thrown while retrieving steps.
    /// </summary>
    [Serializable]
    public sealed class WizardStepRetrievalException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the WizardStepRetrievalException class.
        /// </summary>
        public WizardStepRetrievalException() { }
        /// <summary>
        /// Initializes a new instance of the WizardStepRetrievalException class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public WizardStepRetrievalException(string message) : base(message) { }
        /// <summary>
        /// Initializes a new instance of the WizardStepRetrievalException class
        /// with a specified error message and a reference to the inner
        /// exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">
        /// The exception that is the cause of the current exception. If the
        /// innerException parameter is not a null reference, the current
        /// exception is raised in a catch block that handles the inner
        /// exception.
        /// </param>
        public WizardStepRetrievalException(string message, Exception inner) : base(message, inner) { }
    }
}
