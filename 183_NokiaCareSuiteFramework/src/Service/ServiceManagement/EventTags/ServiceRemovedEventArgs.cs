/*
 * Carries the removed service to event handlers; the Service property is set only in the
 * constructor.
 */
using System;

namespace Nokia.CareSuite.Framework.Service.ServiceManagement.EventTags
{
    public sealed class ServiceRemovedEventArgs : EventArgs
    {
        public ServiceRemovedEventArgs(IService service)
        {
            Service = service;
        }

        public IService Service { get; private set; }
    }
}
