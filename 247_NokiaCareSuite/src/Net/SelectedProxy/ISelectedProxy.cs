/*
 * Declares a settable current proxy with an event for changes.
 */
using System;

namespace Nokia.CareSuite.Net.SelectedProxy
{
    public interface ISelectedProxy
    {
        event EventHandler<EventArgs> SelectedProxyChanged;

        IProxy Proxy { get; set; }
    }
}
