using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Service.ServiceManagement;
using Nokia.CareSuite.Framework.Service.ServiceManagement.EventTags;
using Nokia.CareSuite.Framework.Service.ServiceManagement.Interfaces;

namespace Nokia.CareSuite.Framework.Service.ServiceManagement
{
    /// <summary>
    /// Represents a ServiceManager that manages all services. All service must
    /// have this manager as a reference to be able to perform operation within it.
    /// e.g. Turn off another service.
    /// This mechanism increases the horizontal scaling for services. Each service
    /// is perfectly able to plug out from modules and could act alone.
    /// </summary>
    public sealed class ServiceManager : IServiceManager, IServiceLocator
    {
        /// <summary>
        /// Represents a collection to the registered services
        /// in the modules.
        /// </summary>
        private readonly List<IService> services;

        /// <summary>
        /// Occurs when service has been registered.
        /// </summary>
        public event EventHandler<ServiceAddedEventArgs> ServiceAdded;

        /// <summary>
        /// Occurs when service has been removed from the Services collection.
        /// </summary>
        public event EventHandler<ServiceRemovedEventArgs> ServiceRemoved;

        /// <summary>
        /// Occurs when the state of service has been changed, such as, from
        /// Started to Stopped or Stopped to Started.
        /// </summary>
        public event EventHandler<ServiceStateChangedEventArgs> ServiceStateChanged;

        /// <summary>
        /// Initializes the new instance of the <see cref="ServiceManager"/>
        /// class with the default state.
        /// </summary>
        public ServiceManager()
        {
            services = new List<IService>();
        }

        /// <summary>
        /// Gets the registered services in the isolated module.
        /// </summary>
        public ReadOnlyCollection<IService> Services
        {
            get
            {
                return services.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the selected service based on the type.
        /// </summary>
        /// <typeparam name="T">The service type in interface</typeparam>
        /// <returns>The service in the isolated module.</returns>
        public T GetService<T>() where T : IService
        {
            IService service =
                services.Find(delegate(IService searchResult)
                              { return searchResult is T; });

            if (service != null)
            {
                return (T)service;
            }

            return default(T);
        }

        /// <summary>
        /// Registers a service in the isolated module.
        /// </summary>
        /// <typeparam name="T">The service type in interface.</typeparam>
        /// <param name="service">Service to be added.</param>
        public void AddService<T>(T service) where T : IService
        {
            if (service == null)
            {
                throw new ArgumentNullException(
                    "service", Properties.Resources.ArgumentNullException_AddService);
            }

            lock (services)
            {
                if (GetService<T>() != null)
                {
                    throw new System.ArgumentException(
                        Properties.Resources.ArgumentException_AddService, "service");
                }

                services.Add(service);
            }

            // Set the reference to ServiceManager.
            if (service is ServiceBase)
            {
                ((ServiceBase)(object)service).ServiceManager = this;
            }

            service.ServiceStateChanged += OnServiceStateChanged;
            FireServiceAddedEvent(service);
        }

        /// <summary>
        /// Removes registration of service in the isolated module.
        /// </summary>
        /// <typeparam name="T">The service type in interface.</typeparam>
        /// <returns>The removed service from the isolated module.</returns>
        public IService RemoveService<T>() where T : IService
        {
            lock (services)
            {
                IService service = GetService<T>();

                if (service != null)
                {
                    services.Remove(service);
                    service.ServiceStateChanged -= OnServiceStateChanged;
                    FireServiceRemovedEvent(service);
                    return service;
                }

                throw new InvalidOperationException(Properties.Resources.InvalidOperationException_RemoveService);
            }
        }

        /// <summary>
        /// Starts the specific service according to the supplied type.
        /// </summary>
        /// <typeparam name="T">The service type in interface.</typeparam>
        public void StartService<T>() where T : IService
        {
            try
            {
                IService service = GetService<T>();
                if (service.ServiceState != ServiceState.Started)
                {
                    service.StartService();
                }
                else
                {
                    OnServiceStateChanged(service, new ServiceStateChangedEventArgs(
                           service, service.ServiceState));
                }
            }
            catch (Exception exception)
            {
                throw new ServiceStartException(
                    Properties.Resources.ServiceStartException_StartService, exception);
            }
        }

        /// <summary>
        /// Stops all services in the Services collection.
        /// </summary>
        public void StopServices()
        {
            lock (services)
            {
                foreach (IService service in Services)
                {
                    if (service != null && service.ServiceState != ServiceState.Stopped)
                    {
                        service.StopService();
                    }
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Fires the ServiceAdded event.
        /// </summary>
        /// <param name="service">The service to be added</param>
        private void FireServiceAddedEvent(IService service)
        {
            if (ServiceAdded == null)
            {
                return;
            }

            /* Need to fire every event individually so that one event 
               handler subscriber doesn't prevent another receiving 
               the event and to capture exceptions accordingly. */
            foreach (Delegate handler in ServiceAdded.GetInvocationList())
            {
                EventHandler<ServiceAddedEventArgs> addedEvent = (EventHandler<ServiceAddedEventArgs>)handler;
                try
                {
                    if (addedEvent != null)
                    {
                        addedEvent(this, new ServiceAddedEventArgs(service));
                    }
                }
                catch (Exception ex)
                {
                    CareSuiteTracer<ServiceManager>.WriteError(ex, "An error occurred while attempting to raise ServiceAdded event.");
                }
            }
        }

        /// <summary>
        /// Fires the ServiceRemoved event
        /// </summary>
        /// <param name="service">The service to be removed.</param>
        private void FireServiceRemovedEvent(IService service)
        {
            if (ServiceRemoved == null)
            {
                return;
            }

            /* Need to fire every event individually so that one event 
               handler subscriber doesn't prevent another receiving 
               the event and to capture exceptions accordingly. */
            foreach (Delegate handler in ServiceRemoved.GetInvocationList())
            {
                EventHandler<ServiceRemovedEventArgs> removedEvent = (EventHandler<ServiceRemovedEventArgs>)handler;
                try
                {
                    if (removedEvent != null)
                    {
                        removedEvent(this, new ServiceRemovedEventArgs(service));
                    }
                }
                catch (Exception ex)
                {
                    CareSuiteTracer<ServiceManager>.WriteError(ex, "An error occurred while attempting to raise ServiceRemoved event.");
                }
            }
        }

        /// <summary>
        /// Fires the ServiceStateChanged event.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The args.</param>
        private void OnServiceStateChanged(object sender, ServiceStateChangedEventArgs e)
        {
            if (e == null || e.Service == null)
            {
                return;
            }

            if (ServiceStateChanged == null)
            {
                return;
            }

            /* Need to fire every event individually so that one event 
               handler subscriber doesn't prevent another receiving 
               the event and to capture exceptions accordingly. */
            foreach (Delegate handler in ServiceStateChanged.GetInvocationList())
            {
                EventHandler<ServiceStateChangedEventArgs> stateChangedEvent = (EventHandler<ServiceStateChangedEventArgs>)handler;
                try
                {
                    if (stateChangedEvent != null)
                    {
                        stateChangedEvent(this, e);
                    }
                }
                catch (Exception ex)
                {
                    CareSuiteTracer<ServiceManager>.WriteError(ex, "An error occurred while attempting to raise ServiceStateChanged event.");
                }
            }
        }
        #endregion
    }
}
