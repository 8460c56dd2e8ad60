/*
 * Callers reserve and release connections identified by string ids.
 */
using System;

namespace Nokia.CareSuite.MultiTools.ConnectionReservation
{
    public interface IReservationManager
    {
        void Reserve(String connectionId);

        void Release(String connectionId);
    }
}
