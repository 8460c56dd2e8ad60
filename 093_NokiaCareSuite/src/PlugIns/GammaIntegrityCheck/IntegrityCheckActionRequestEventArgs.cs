using System;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck
{
    /// <summary>
    /// Provides required information regarding an IntegrityCheck action request
    /// </summary>
    internal sealed class IntegrityCheckActionRequestEventArgs : System.EventArgs
    {
        /// <summary>
        /// The constructor of IntegrityCheckActionRequestEventArgs class
        /// </summary>
        /// <param name="actionRequest">The current IntegrityCheck action</param>
        public IntegrityCheckActionRequestEventArgs(IntegrityCheckActionRequest actionRequest)
        {
            // ContinueAction starts as true, so the action goes ahead unless a handler sets it to
            // false.
            ActionRequest = actionRequest;
            ContinueAction = true;
        }

        /// <summary>
        /// The current IntegrityCheck action
        /// </summary>
        public IntegrityCheckActionRequest ActionRequest
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Indicates whether the IntegrityCheck process should continue or abort
        /// </summary>
        public bool ContinueAction
        {
            // Handlers may set this to false to ask the process to abort.
            get;
            set;
        }
    }
}
