/*
 * Lets listeners subscribe to changes between no connection reserved and some.
 */
using System;

namespace Nokia.CareSuite.MultiTools.ConnectionReservation
{
    public interface IReservationNotification
    {
        event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged ;
    }
}
