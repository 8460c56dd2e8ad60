using System;
using Nokia.Draco.Connectivity;

namespace Nokia.CareSuite.ProductAdaptation
{
    [System.CLSCompliant(false)]
    public interface IDraco
    {
        /// <summary>
        /// Event raised when the Draco connection custom state is changed.
        /// </summary>        
        event EventHandler<DracoStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Gets the current connection id for currently connecdted unique cable connection.
        /// </summary>
        string ConnectionId { get; }

        /// <summary>
        /// Gets a value indicating whether flashing product is connected to cable.
        /// </summary>
        bool IsProductConnected { get; }

        /// <summary>
        /// Gets a value indicating whether Draco is ready for usage.
        /// </summary>
        bool IsReady { get; }

        IDracoConnection GetConnection();

        DracoState GetState();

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
    }
}
