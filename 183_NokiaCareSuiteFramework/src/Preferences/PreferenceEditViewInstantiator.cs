using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Nokia.CareSuite.Framework.Preferences.Editing;
using System.Resources;
using Nokia.CareSuite.Framework.Properties;
using Nokia.CareSuite.Framework.Service.ServiceManagement;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// This instantiator makes it easier to instantiate PreferenceEditViews and their
    /// Controllers. 
    /// </summary>
    public static class PreferenceEditViewInstantiator
    {
        /// <summary>
        /// Gets or sets servicemanager instance of the application.
        /// </summary>
        public static ServiceManager ServiceManager { get; set; }

        /// <summary>
        /// Method creates PreferenceEditView objects based on the Attributes the
        /// given Controllers have. If the Controller is
        /// specified to use ServiceManager for construction then setting ServiceManager
        /// is required and if it isn't set null is used on the controller construction.
        /// Handled also Controllers which don't want service manager to be used.
        /// On exeption the rest of the PreferenceEditView classes aren't created.
        /// </summary>
        public static void InstantiateAll()
        {
            ComponentPreferencesManager applicationPreferencesManager =
                ComponentPreferencesManager.GetPreferenceManagerByOwner(string.Empty);

            // Create each Application Preference Editor
            foreach (var attribute in ApplicationEditorAttributes)
            {
                PreferenceEditViewController editorController = 
                    CreateEditorController(attribute, applicationPreferencesManager);
                CreateApplicationPreferenceEditorView(attribute, editorController, applicationPreferencesManager);
            }

            // Create Bundle Preference Editors
            foreach (CareSuitePreferencesAttribute attributes in EditorAttributes)
            {
                if (IsAttributeValid(attributes))
                {
                  // Get preference manager
                    var preferenceManager = GetPreferenceManager(attributes);

                  // Create EditorController
                    var editorController = CreateEditorController(attributes, preferenceManager);

                  // Create EditorView
                    CreateEditorView(attributes, editorController, preferenceManager);
                }
            }
        }

        /// <summary>
        /// Adds preference editor from the given assembly.
        /// For performance no checking is done against null added attributes
        /// and attributes that are to be added more than once.
        /// </summary>
        /// <param name="attribute">Attribute defining where Preference Editor assembly is located.</param>
        public static void AddApplicationPreferenceEditorAttributes(CareSuitePreferencesAttribute attribute)
        {
            ApplicationEditorAttributes.Add(attribute);
        }

        /// <summary>
        /// Adds new preference editor attributes for a new preference editor, if the attribute collection 
        /// does not yet contain it. 
        /// If the attribute has been registered before, the adding has no effect.
        /// If the attribute exists in the collection, but contains different values, it will not be overwritten.
        /// </summary>
        /// <param name="attributes">Attributes to be added, if the collection does not contain it already.</param>
        public static void AddAttributes(CareSuitePreferencesAttribute attributes)
        {
            if (!ContainsAttribute(attributes))
            {
                EditorAttributes.Add(attributes);
            }           
        }

        /// <summary>
        /// Removes registered preferences attributes 
        /// </summary>
        /// <param name="attributes"></param>
        public static void RemoveAttribute(CareSuitePreferencesAttribute attributes)
        {
            foreach (CareSuitePreferencesAttribute attribute in EditorAttributes)
            {
                if (attribute.ControllerType == attributes.ControllerType)
                {
                    EditorAttributes.Remove(attribute);
                    return;
                }
            }
        }

        /// <summary>
        /// Checks if the ICollection EditorAttributes contains a specific attribute, defined by equal ControllerTypes.
        /// </summary>
        /// <returns>true if the ControllerType of any attribute in EditorAttributes equals the one of attributes. Elsewise false.</returns>
        private static bool ContainsAttribute(CareSuitePreferencesAttribute attributes)
        {
            foreach (var attribute in EditorAttributes)
            {
                if (attribute.ControllerType == attributes.ControllerType)
                {
                return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates Preference Editor as <see cref="PreferenceEditViewController"/> for the application 
        /// from the given attribute. This Editor only sends attribute usage method sends 
        /// preferences with empty string instead of owner.
        /// </summary>
        /// <param name="attribute">Attribute defining where Preference Editor resides and how TabPage is created.</param>
        /// <param name="controller">Controller instance for the Preference Editor.</param>
        /// <param name="applicationPreferencesManager">Application Preferencemanager.</param>
        private static void CreateApplicationPreferenceEditorView(CareSuitePreferencesAttribute attribute, PreferenceEditViewController controller, ComponentPreferencesManager applicationPreferencesManager)
        {
            // Initialize editors view.
            IPreferenceEditView editorView = (IPreferenceEditView)Activator.CreateInstance(attribute.ViewType, new object[] { controller });

            // Attach Editor's view to the preference manager of the application.
            applicationPreferencesManager.AddEditorView(editorView);
        }

        /// <summary>
        /// Creates PreferenceEditViewController from the attribute.
        /// </summary>
        /// <param name="attributes">The attribute to check.</param>
        /// <param name="componentPreferencesManager">Preference manager for the editor controller.</param>
        /// <returns></returns>
        private static PreferenceEditViewController CreateEditorController(CareSuitePreferencesAttribute attributes, ComponentPreferencesManager componentPreferencesManager)
        {
            object[] parameters = null;
            if (attributes.ConstructWithServiceManager)
            {
                parameters = new object[] { componentPreferencesManager, ServiceManager };
            }
            else
            {
                parameters = new object[] { componentPreferencesManager };
            }

            // Initialize controller.
            var controller = (PreferenceEditViewController)Activator.CreateInstance(attributes.ControllerType, parameters);
            controller.InitData = attributes.InitData;
            return controller;
        }

        private static void CreateEditorView(CareSuitePreferencesAttribute attributes, PreferenceEditViewController controller, ComponentPreferencesManager componentPreferencesManager)
        {
            // Initialize editors view
            var editorView = (IPreferenceEditView)Activator.CreateInstance(attributes.ViewType, new object[]{controller});

            // Attach editor view to preferences manager.
            componentPreferencesManager.PreferenceEditView = editorView;
        }

        private static ComponentPreferencesManager GetPreferenceManager(CareSuitePreferencesAttribute attributes)
        {
            // Get reference to preferences manager.
            ComponentPreferencesManager manager = ComponentPreferencesManager.GetPreferenceManagerByOwner(attributes.ComponentManagerOwnerName);

            // If manager doesn't exists create one. Load default preferences from resources.
            if (manager == null)
            {
                manager = ComponentPreferencesManager.CreateComponentPreferencesManager(
                    attributes.ComponentManagerOwnerName,
                    new PreferencesLocationPolicy(),
                    LoadDefaultPreferences(attributes));

                manager.LoadPreferences();
            }

            return manager;
        }

        private static bool IsAttributeValid(CareSuitePreferencesAttribute attribute)
        {
            return (!string.IsNullOrEmpty(attribute.ComponentManagerOwnerName) &&
                    !attribute.ComponentManagerOwnerName.Contains(" ") &&
                    attribute.ControllerType != null &&
                    !string.IsNullOrEmpty(attribute.FileResourceName) &&
                    !string.IsNullOrEmpty(attribute.ResourceRoot) &&
                    attribute.ViewType != null);
        }

        private static ReadOnlyCollection<XmlDocument> LoadDefaultPreferences(CareSuitePreferencesAttribute attributes)
        {
            try
            {
                ResourceManager resources = new ResourceManager(attributes.ResourceRoot, attributes.ControllerType.Assembly);
                var document = new XmlDocument();
                document.LoadXml(resources.GetObject(attributes.FileResourceName).ToString());

                return new List<XmlDocument>() { document }.AsReadOnly();
            }
            catch (Exception e)
            {
                throw new PreferenceLoadingException(Resources.PreferenceLoadingException, e);
            }
        }

        private static readonly List<CareSuitePreferencesAttribute> ApplicationEditorAttributes = new List<CareSuitePreferencesAttribute>();
        private static readonly ICollection<CareSuitePreferencesAttribute> EditorAttributes = new List<CareSuitePreferencesAttribute>();
    }
}
