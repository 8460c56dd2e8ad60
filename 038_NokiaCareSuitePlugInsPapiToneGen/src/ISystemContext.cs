/*
 * Groups three system services behind one interface: queuing callbacks as work items, reading
 * resource strings and starting timers.
 */
using System;
using System.Resources;

namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    internal interface ISystemContext
    {
        bool QueueUserWorkItem(System.EventHandler callback);
        string GetString(ResourceManager resourceManager, string name);
        IDisposable StartNewTimer(EventHandler callback, TimeSpan interval, TimeSpan period);
    }
}
