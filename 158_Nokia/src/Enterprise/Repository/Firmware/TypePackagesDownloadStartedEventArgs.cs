/*
 * Passes the caller's state object to handlers of the event that marks the start of a type
 * packages download. It carries nothing else, and the state is fixed at construction.
 */
namespace Nokia.Enterprise.Repository.Firmware {
    using System;
    
    /// <summary>
    /// Event arguments for the start of type packages download.
    /// </summary>
    public class TypePackagesDownloadStartedEventArgs : EventArgs {
        private object userState;
        
        internal TypePackagesDownloadStartedEventArgs(object userState) {
            this.userState = userState;
        }

        /// <summary>
        /// Gets a value that represents the state of the operation.
        /// </summary>
        public object UserState {
            get { return this.userState; }
        }
    }
}
