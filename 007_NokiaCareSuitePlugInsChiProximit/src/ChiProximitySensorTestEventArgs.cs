/*
 * Wraps one proximity sensor reading as event data and stores the given status object by
 * reference.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorTest
{
    public class ChiProximitySensorTestEventArgs : EventArgs
    {
        public ChiProximitySensorTestEventArgs(ProximitySensorStatus status)
        {
            Status = status;
        }

        public ProximitySensorStatus Status { get; set; }
    }
}
