/*
 * Carries a proximity sensor status as event data, passing one measured result from the raiser to
 * its handlers.
 */
using System;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    public class QuattroProximitySensorTestEventArgs : EventArgs
    {
        public QuattroProximitySensorTestEventArgs(ProximitySensorStatus status)
        {
            Status = status;
        }

        public ProximitySensorStatus Status
        {
            get;
            set;
        }
    }
}
