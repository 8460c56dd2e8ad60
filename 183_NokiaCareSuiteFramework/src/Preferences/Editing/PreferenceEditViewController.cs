using System;
using Nokia.CareSuite.Framework.Properties;
using Nokia.CareSuite.Framework.Service.ServiceManagement;

namespace Nokia.CareSuite.Framework.Preferences.Editing
{
    /// <summary>
    /// Controller class for the Preference edit views.
    /// </summary>
    public class PreferenceEditViewController
    {
        /// <summary>
        /// Constructor for the Preference editor controller.
        /// </summary>
        /// <param name="componentPreferencesManager">ComponentPreferences manager for the editor.</param>
        public PreferenceEditViewController(ComponentPreferencesManager componentPreferencesManager)
        {
            if (componentPreferencesManager == null)
            {
                throw new ArgumentNullException(Resources.ArgumentNullException_PreferenceEditViewController_ComponentPreferencesManager);
            }

            Model = new PreferenceEditViewModel(componentPreferencesManager);
        }

        /// <summary>
        /// Constructor for the Preference editor controller that provides access to ServiceManager.
        /// </summary>
        /// <param name="componentPreferencesManager">ComponentPreferences manager for the editor.</param>
        /// <param name="serviceManager">ServiceManager of the application.</param>
        public PreferenceEditViewController(ComponentPreferencesManager componentPreferencesManager, ServiceManager serviceManager)
        {
            if (componentPreferencesManager == null)
            {
                throw new ArgumentNullException(Resources.ArgumentNullException_PreferenceEditViewController_ComponentPreferencesManager);
            }

            ServiceManager = serviceManager;
            Model = new PreferenceEditViewModel(componentPreferencesManager);
        }

        /// <summary>
        /// Protected constructor for the Preference editors who inherit this class
        /// and don't have any way to construct this class.
        /// </summary>
        protected PreferenceEditViewController() { }

        /// <summary>
        /// Initialization data for the controller.
        /// </summary>
        public object InitData { get; set; }

        /// <summary>
        /// Gets the controller's model.
        /// </summary>
        public PreferenceEditViewModel Model { get; protected set; }

        /// <summary>
        /// Gets ServiceManager if it can't be set on initialization.
        /// </summary>
        public ServiceManager ServiceManager { get; protected set; }
    }
}
