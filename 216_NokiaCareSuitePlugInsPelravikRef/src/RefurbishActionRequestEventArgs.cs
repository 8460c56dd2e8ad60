#region

using System;

#endregion

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    /// <summary>
    /// Provides event data when an in-progress flashing is requested.
    /// </summary>
    internal sealed class RefurbishActionRequestEventArgs : System.EventArgs
    {
        #region Constructors

        /// <summary>
        /// Creates a new <see cref="RefurbishActionRequestEventArgs"/> instance.
        /// </summary>
        /// <param name="actionRequest">Flashing request for which the event is raised.</param>
        public RefurbishActionRequestEventArgs(RefurbishActionRequest actionRequest)
        {
            ActionRequest = actionRequest;
            ContinueAction = true;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the instance of <see cref="RefurbishActionRequest"/> holding the parameters of this request.
        /// </summary>
        public RefurbishActionRequest ActionRequest
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a value indicating if the flashing should be continued.
        /// </summary>
        public bool ContinueAction
        {
            get;
            set;
        }

        #endregion Properties
    }
}
