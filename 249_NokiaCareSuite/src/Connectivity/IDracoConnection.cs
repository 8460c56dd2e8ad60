using System;
using Nokia.Draco.Connectivity.Connection;
using Nokia.Fuse;
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.Connectivity
{
    [CLSCompliant(false)]
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Cannot change breaker suffix in nexx4, used elswhere.")]
    public interface IDracoConnection
    {
        /// <summary>
        /// Event raised when the DracoConnection connection is changed or disconnected.
        /// </summary>
        event EventHandler<DracoConnectionStateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Gets the current connection id for currently connecdted unique cable connection.
        /// </summary>
        string ConnectionId { get; }
        bool ProductConnected { get; }


        FuseService FuseService { get; }

        /// <summary>
        /// Suppresses sending of update events. Events will be supressed until
        /// ResumeEvents(void) is called.
        /// </summary>
        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        void SuppressEvents(bool suppress);

        /// <summary>
        /// Suppresses sending of update events. Events will be supressed until
        /// ResumeEvents(void) is called.
        /// </summary>
        void SuppressEvents();

        /// <summary>
        /// Event sending will be resumed and update event and status request be sent to listeners. 
        /// </summary>
        void ResumeEvents();

        void Refresh();

        Connection GetConnection();

    }
}
