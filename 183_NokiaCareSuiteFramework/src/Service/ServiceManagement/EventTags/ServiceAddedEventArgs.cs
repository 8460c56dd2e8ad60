/*
 * Event data announcing a newly registered service; construction rejects a null service, so
 * Service is always set.
 */
namespace Nokia.CareSuite.Framework.Service.ServiceManagement.EventTags
{
    using System;

    /// <summary>
    /// This class is returned by the ServiceAdded event handlers.
    /// </summary>
    public sealed class ServiceAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceAddedEventArgs"/> class.
        /// </summary>
        /// <param name="service">The service.</param>
        public ServiceAddedEventArgs(IService service)
        {
            if (service == null)
            {
                // The check guarantees Service is non-null for every handler; the private setter
                // keeps it fixed after this point.
                throw new ArgumentNullException("service", "The Service cannot be null.");
            }

            this.Service = service;
        }

        /// <summary>
        /// Gets the Service that was registered in the Framework.
        /// </summary>
        public IService Service { get; private set; }
    }
}
