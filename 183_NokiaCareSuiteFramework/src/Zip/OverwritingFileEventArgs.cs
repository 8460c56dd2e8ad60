/*
 * Event data raised before an existing file is overwritten. As a CancelEventArgs, it carries the
 * inherited Cancel flag, which starts false. DestinationFileName has a public setter, so a handler
 * can change it, while SourceFileName and UserState are fixed at construction.
 */
namespace Nokia.CareSuite.Framework.Zip
{
    using System.ComponentModel;

    /// <summary>
    /// Arguments for file overwrite confirmation event.
    /// </summary>
    public class OverwritingFileEventArgs : CancelEventArgs
    {
        #region Constructors and Destructors
        /// <summary>
        /// Construction is internal, so only this assembly creates these objects. This overload
        /// passes a null user state.
        /// </summary>
        internal OverwritingFileEventArgs(string sourceFileName, string destinationFileName)
            : this(sourceFileName, destinationFileName, null)
        {
        }

        internal OverwritingFileEventArgs(string sourceFileName, string destinationFileName, object userState)
        {
            // Both file names are stored without validation; null is accepted.
            this.SourceFileName = sourceFileName;
            this.DestinationFileName = destinationFileName;
            this.UserState = userState;
        }

        #endregion

        #region Public Properties

        /// <summary> Gets or sets name of the destination file to be overwritten.</summary>
        public string DestinationFileName { get; set; }

        /// <summary>Gets user state object. 
        /// User state object is always passed between methods and events of asynchronous operations.
        /// This property is never touched by Zip engine.</summary>
        public object UserState { get; private set; }

        /// <summary>
        /// Gets name of the currently processing file (existing in archive) which will overwrite destination file.
        /// </summary>
        public string SourceFileName { get; private set; }

        #endregion
    }
}
