using System;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Service.ServiceManagement;

namespace Nokia.CareSuite.Framework.Service
{
    /// <summary>
    /// <para>ServiceBase is the base class for all services. This class must bre 
    /// subclassed when writing new services.</para>
    /// 
    /// <para>ServiceBase works like an abstract service class. It will do the minimum work required but you
    /// have still to take care of things like:</para>
    /// 
    /// <list type="number">
    /// <item>
    /// <description>starting the service</description>
    /// </item>
    /// <item>
    /// <description>stopping the service</description>
    /// </item>
    /// </list>
    /// 
    /// <para>ServiceBase implements <see cref="IService"/> interface.</para>
    /// </summary>
    public abstract class ServiceBase : IService
    {
        #region Fields

        /// <summary>
        /// Current state of the service
        /// </summary>
        private ServiceState serviceState;

        #endregion Fields

        #region Events

        /// <summary>
        /// Occurs when the service's state has changed
        /// </summary>
        public event EventHandler<ServiceStateChangedEventArgs> ServiceStateChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// The service manager running this service
        /// </summary>
        /// <value>The current service manager instance</value>
        public ServiceManager ServiceManager
        {
            get;
            internal set;
        }

        /// <summary>
        /// The current service state.
        /// Setting a different state raises the <see cref="ServiceStateChanged"/> event.
        /// <code>
        /// class MyService: ServiceBase
        /// {
        ///		public void MyServiceMethod()
        ///		{
        ///			try
        ///			{
        ///				// do something important here...
        ///			}
        ///			catch
        ///			{
        ///				this.ServiceState = ServiceState.Malfunction;
        ///			}
        ///		}
        /// }
        /// </code>
        /// </summary>
        /// <value>The current service state.</value>
        public ServiceState ServiceState
        {
            get
            {
                return serviceState;
            }

            protected set
            {
                bool raiseServiceStateChanged = false;

                // raise event only when necessary
                if (serviceState != value)
                {
                    raiseServiceStateChanged = true;
                }

                serviceState = value;

                if (raiseServiceStateChanged)
                {
                    this.FireServiceStateChanged();
                }
            }
        }

        #endregion Properties

        #region Abstract members

        /// <summary>
        /// Start the service.
        /// This method should be overriden if service needs some
        /// initialization when it's started. 
        /// <code>
        /// class MyService: ServiceBase
        /// {
        ///		public override void StartService()
        ///		{
        ///			try
        ///			{
        ///				base.StartService();
        ///				// do initialization stuff
        ///			}
        ///			catch
        ///			{
        ///				this.ServiceState = ServiceState.Malfunction;
        ///			}
        ///		}
        ///	}
        /// </code>
        /// If you override this with own functionality, you have to decide
        /// whether some method should throw exception.
        /// </summary>
        /// <exception cref="ServiceAlreadyStartedException">
        /// Thrown if service is already started. Otherwise the default implementation changes the state to Started.
        /// </exception>
        public virtual void StartService()
        {
            if (this.ServiceState == ServiceState.Started)
            {
                throw new ServiceAlreadyStartedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, Properties.Resources.ServiceAlreadyStartedException, this.GetType().Name));
            }
            else
            {
                this.ServiceState = ServiceState.Started;
            }
        }

        /// <summary>
        /// Stop the service. This method should be overriden
        /// if service needs some clearance when it's stopped.
        /// <code>
        /// class MyService: ServiceBase
        /// {
        ///		public override void StopService()
        ///		{
        ///			try
        ///			{
        ///				// do cleantup stuff
        ///				base.StopService();
        ///			}
        ///			catch
        ///			{
        ///				this.ServiceState = ServiceState.Malfunction;
        ///			}
        ///		}
        ///	}
        /// </code>
        /// NOTE! Defaults implentation does not throw any exceptions,
        /// but instead, it just sets the ServiceState property.
        /// If you override this with own functionality, you have to decide
        /// whether some method should throw exception.
        /// </summary>
        /// <exception cref="ServiceNotStartedException">
        /// Thrown if service is not started. Default implementation does not throw exception.
        /// </exception>
        public virtual void StopService()
        {
            // if the service is stopped, we don't need more cleanup
            if (this.ServiceState == ServiceState.Stopped)
            {
                return;
            }
            else
            {
                this.ServiceState = ServiceState.Stopped;
            }
        }

        #endregion Abstract members

        #region Protected methods

        /// <summary>
        /// Utility method to check the service state.
        /// If service is malfunctioned or stopped,  
        /// correspondent exception is thrown.
        /// </summary>
        /// <exception cref="ServiceMalfunctionedException">
        /// Service is malfunctioned.
        /// </exception>
        /// <exception cref="ServiceNotStartedException">
        /// Service is not started.
        /// </exception>
        protected void ThrowExceptionIfServiceIsNotUsable()
        {
            switch (this.ServiceState)
            {
                case ServiceState.Stopped:
                    throw new ServiceNotStartedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, Properties.Resources.ServiceNotStartedException, this.GetType().Name));
                case ServiceState.Malfunction:
                    throw new ServiceMalfunctionedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, Properties.Resources.ServiceMalfunctionedException, this.GetType().Name));
            }
        }

        #endregion Protected methods

        #region Private methods

        /// <summary>
        /// Fires the <see cref="ServiceStateChanged"/> event.
        /// </summary>
        private void FireServiceStateChanged()
        {
            try
            {
                EventHandler<ServiceStateChangedEventArgs> handler = this.ServiceStateChanged;

                if (handler != null)
                {
                    handler(this, new ServiceStateChangedEventArgs(this, this.ServiceState));
                }
            }
            catch (Exception ex)
            {
                CareSuiteTracer<ServiceBase>.WriteError(ex, "An error occurred while attempting to raise ServiceStateChanged event.");
            }
        }

        #endregion Private methods
    }
}
