/*
 * Acts as a plugin core that owns one service registry for its whole lifetime. The host sets
 * DefaultPreferences and then calls Initialize, which creates a preferences manager from those
 * documents, registers it with the registry, starts it and loads the user's preferences. Any
 * failure in that sequence comes back to the caller as a single initialization exception. Dispose
 * asks the registry to stop every registered service and only logs any error.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Model;
using Nokia.CareSuite.Framework.Preferences;
using Nokia.CareSuite.Framework.Properties;
using Nokia.CareSuite.Framework.Service.ServiceManagement;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.Framework
{
    /// <summary>
    /// Class presenting the care suite core for plugins
    /// </summary>
    [PlugIn(Name = "Nokia Care Suite Application Core",
        Description = "Provides core functionality for Nokia Care Suite PlugIns",
        CanAutoStart = true,
        CreationMode = PlugInCreationMode.OnApplicationLoad,
        VisualStyle = PlugInVisualStyle.NonVisual)]
    public class ApplicationCore : IDisposable
    {
        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        [PlugInConstructor]
        public ApplicationCore()
        {
            // Created here and only set here in the shown code, so Initialize and Dispose always
            // find the same registry.
            ServiceManager = new ServiceManager();
        }

        #endregion

        /// <summary>
        /// Gets or sets the default preferences.
        /// </summary>
        /// <value>The default preferences.</value>
        public ReadOnlyCollection<XmlDocument> DefaultPreferences { get; set; }

        /// <summary>
        /// Gets the service manager.
        /// </summary>
        /// <value>The service manager.</value>
        public ServiceManager ServiceManager { get; private set; }

        #region Initialize and Dispose

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
            try
            {
                // If DefaultPreferences was not set before Initialize, no preferences manager is
                // created and Initialize does nothing.
                if (DefaultPreferences != null)
                {
                    ApplicationPreferencesManager preferencesManager =
                        new ApplicationPreferencesManager(new PreferencesLocationPolicy(), this.DefaultPreferences);
                    // The manager is registered before it is started, so the registry already
                    // holds it if starting or loading throws.
                    ServiceManager.AddService(preferencesManager);
                    preferencesManager.StartService();
                    // Preferences are loaded only after the service has been started.
                    preferencesManager.LoadPreferences();
                }
            }
            catch (Exception e)
            {
                // Every failure is wrapped with the original exception kept as the inner
                // exception.
                throw new InitializationException(Resources.InitializationException_ApplicationCore, e);
            }
        }

        /// <summary>
        /// Disposes
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes !
        /// </summary>
        /// <param name="disposing">Disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // With disposing false the method returns at once, so services are stopped only
            // through the public Dispose.
            if (!disposing)
            {
                return;
            }

            try
            {
                if (ServiceManager != null)
                {
                    this.ServiceManager.StopServices();
                }
            }
            catch (Exception ex)
            {
                // The error is only logged and not rethrown, so a failure while stopping services
                // never escapes Dispose.
                CareSuiteTracer<ApplicationCore>.WriteError(ex, "An error occurred while disposing. ");
            }
        }

        #endregion
    }
}
