/*
 * Event data carrying whether reservations now exist; the value is set once, by the constructor.
 */
using System;

namespace Nokia.CareSuite.MultiTools.ConnectionReservation
{
    public sealed class ReservationStateChangedEventArgs : EventArgs
    {
        public ReservationStateChangedEventArgs(Boolean reserved)
        {
            IsReserved = reserved;
        }

        public Boolean IsReserved { get; private set; }
    }
}
