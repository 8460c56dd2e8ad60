using System;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Service
{
    /// <summary>
    /// This class defines the parameters that are passed with
    /// service state change events.
    /// </summary>
    public sealed class ServiceStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates new instance of ServiceStateChangedEventArgs.
        /// Service can not be null!
        /// </summary>
        /// <param name="service">Service that fired the event.</param>
        /// <param name="serviceState">New state of service.</param>
        public ServiceStateChangedEventArgs(IService service, ServiceState serviceState)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service", Resources.ArgumentNullException_ServiceStateChangedEventArgs);
            }

            Service = service;
            ServiceState = serviceState;
        }

        /// <summary>
        /// Gets the service that fired the event.
        /// </summary>
        public IService Service { get; private set; }

        /// <summary>
        /// Gets the new state of the service.
        /// </summary>
        public ServiceState ServiceState { get; private set; }
    }
}
