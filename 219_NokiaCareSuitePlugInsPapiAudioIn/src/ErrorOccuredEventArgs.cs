/*
 * Wraps the exception from a failed audio test run so the model can pass it to ErrorOccured
 * listeners.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    using System;

    /// <summary>
    /// An <see cref="EventArgs"/> implementation for the
    /// <see cref="IPapiAudioInputTestModel.ErrorOccured"/> event. Produced by the
    /// <see cref="PapiAudioInputTestModel"/> class.
    /// </summary>
    public class ErrorOccuredEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of <see cref="ErrorOccuredEventArgs"/>.
        /// </summary>
        /// <param name="error">Error message.</param>
        public ErrorOccuredEventArgs(Exception error)
        {
            // Stored as given, with no null check; the model builds this only when a completed run
            // reports an error.
            this.Error = error;
        }

        /// <summary>
        /// Error occured message.
        /// </summary>
        public Exception Error { get; private set; }
    }
}
