/*
 * Carries an error message, an exception, or both, for a model error event; either may be left
 * null when not given.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
    using System;

    public class ModelErrorEventArgs : EventArgs
    {
        public ModelErrorEventArgs(string errorMessage = null, Exception error = null)
        {
            this.errorMessage = errorMessage;
            this.error = error;
        }
        
        public string ErrorMessage { get { return errorMessage; } }
        
        public Exception Error { get { return this.error; } }

        private readonly string errorMessage;
        private readonly Exception error;
    }
}
