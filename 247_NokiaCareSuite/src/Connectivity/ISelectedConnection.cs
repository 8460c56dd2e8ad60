/*
 * Declares a settable current connection with change and update events, plus calls to suppress and
 * resume those events and to refresh.
 */
using System;

namespace Nokia.CareSuite.Connectivity
{
    public interface ISelectedConnection
    {
        event EventHandler<SelectedConnectionEventArgs> ConnectionChanged;
        event EventHandler<SelectedConnectionEventArgs> ConnectionUpdated;

        IConnection Connection { get; set; }
        bool CanRaiseEvents { get; }

        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        void SuppressEvents(bool suppress);
        void SuppressEvents();
        void ResumeEvents();

        /// <summary>
        /// Call this after ResumeEvents() when replacing the obsolete SuppressEvents(false).
        /// </summary>
        void Refresh();
    }
}
