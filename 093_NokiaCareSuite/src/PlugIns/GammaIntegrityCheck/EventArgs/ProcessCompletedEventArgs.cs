using System;
using Nokia.CareSuite.DataPackages;

namespace Nokia.CareSuite.PlugIns.GammaIntegrityCheck.EventArgs
{
    /// <summary>
    /// Contains eventual result information regarding the execution of a process
    /// </summary>
    internal sealed class ProcessCompletedEventArgs : System.EventArgs
    {
        #region Constructors
        /// <summary>
        /// Creates an instance of ProcessCompletedEventArgs class
        /// </summary>
        /// <param name="status">Status of the process. True if successful or False if failed</param>
        /// <param name="canceled">Indicates whether the process was canceled</param>
        /// <param name="exception">The exception in case of failure</param>
        /// <param name="userObject">The additional parameters in case of <paramref name="status"/> successful</param>
        public ProcessCompletedEventArgs(Boolean? status, Boolean canceled, Exception exception, object userObject)
        {
            // Status may be null even when the process did not fail; read it together with
            // Exception.
            Status = status;
            Exception = exception;
            UserObject = userObject;
            // Canceled is independent of Status, so a caller should check it first.
            Canceled = canceled;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Indicates whether the process was canceled by user.
        /// </summary>
        public Boolean Canceled
        {
            get;
            private set;
        }

        /// <summary>
        /// Additional information in case of the status being successful
        /// </summary>
        public Object UserObject
        {
            // Set only by the producer of the event; the model passes the XmlNodeList read from
            // the report here, or null if reading failed early.
            get;
            private set;
        }

        /// <summary>
        /// The exception in case of failure
        /// </summary>
        public Exception Exception
        {
            get;
            private set;
        }

        /// <summary>
        /// A nullable Boolean indicating: True if successful or False if failed.
        /// If not null it contains the final process status.
        /// <para>
        /// If NULL it means that status is unknown at that point, it should
        /// not necessarily be interpreted as a failed process.
        /// See <see cref="Exception"/> to determine whether the current process
        /// was successful or not.
        /// </para>
        /// </summary>
        public Boolean? Status
        {
            get;
            private set;
        }

        #endregion
    }
}
