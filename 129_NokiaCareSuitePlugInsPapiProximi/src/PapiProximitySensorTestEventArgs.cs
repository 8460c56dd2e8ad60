/*
 * Wraps a ProximitySensorStatus so the model can pass a finished measurement on to the presenter
 * and view.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    public class PapiProximitySensorTestEventArgs : EventArgs
    {
        public PapiProximitySensorTestEventArgs(ProximitySensorStatus status)
        {
            Status = status;
        }

        public ProximitySensorStatus Status { get; set; }
    }
}
