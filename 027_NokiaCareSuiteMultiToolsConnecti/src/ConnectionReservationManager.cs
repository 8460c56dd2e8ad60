/*
 * Tracks reserved connection ids and reports only the switch between none and some reserved.
 * Reserve and Release change the list under a lock, decide there whether the count crossed zero,
 * and raise the event after leaving the lock, with a null sender.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.MultiTools.ConnectionReservation
{
    public sealed class ConnectionReservationManager : IReservationManager, IReservationNotification
    {
        /// <summary>
        /// Static, so one lock guards every instance, though each instance keeps its own list.
        /// </summary>
        private static readonly object Locker = new object();

        private readonly List<String> reservedConnections;
        private EventHandler<ReservationStateChangedEventArgs> reservationStateChanged;

        public ConnectionReservationManager()
        {
            this.reservedConnections = new List<String>(8);
        }

        #region IReservationNotification members

        event EventHandler<ReservationStateChangedEventArgs> IReservationNotification.ReservationStateChanged
        {
            add { this.reservationStateChanged += value; }
            remove { this.reservationStateChanged -= value; }
        }

        #endregion

        #region IReservationManager members

        void IReservationManager.Reserve(string connectionId)
        {
            Boolean invokeEvent = false;

            lock (Locker)
            {
                if (!this.reservedConnections.Contains(connectionId))
                {
                    // Read before Add: an empty list gaining "a" fires true, and a later "b" fires
                    // nothing; repeated ids are skipped.
                    invokeEvent = (this.reservedConnections.Count == 0);
                    this.reservedConnections.Add(connectionId);
                }
            }

            if (invokeEvent)
            {
                TryInvokeEvent(true);
            }
        }

        void IReservationManager.Release(string connectionId)
        {
            Boolean invokEvent = false;

            lock (Locker)
            {
                if (this.reservedConnections.Contains(connectionId))
                {
                    this.reservedConnections.Remove(connectionId);
                    // Read after Remove, so only the release that empties the list fires false.
                    invokEvent = (this.reservedConnections.Count == 0);
                }
            }

            if (invokEvent)
            {
                TryInvokeEvent(false);
            }
        }

        #endregion

        private void TryInvokeEvent(Boolean reserved)
        {
            // The local copy keeps a handler removed after the null check from making the call
            // fail.
            EventHandler<ReservationStateChangedEventArgs> handler = this.reservationStateChanged;
            if (handler != null)
            {
                handler(null, new ReservationStateChangedEventArgs(reserved));
            }
        }
    }
}
