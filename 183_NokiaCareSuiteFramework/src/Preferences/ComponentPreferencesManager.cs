namespace Nokia.CareSuite.Framework.Preferences
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Nokia.CareSuite.Framework.Diagnostics;
    using Nokia.CareSuite.Framework.Preferences.Editing;
    using Nokia.CareSuite.Framework.Properties;

    /// <summary>
    /// A component preferences manager which provides methods to load, handle and save preferences.
    /// </summary>
    /// <example>
    /// The following example demonstrates how to create and use a component preferences manager.
    /// 
    /// <code language="C#"><para>// Declare a default preferences manager to have its preferences defined at once.</para>
    /// <para>public class DefaultComponentPreferencesManager</para>
    /// <para>{</para>
    /// <para>    public static readonly ComponentPreferencesManager Instance = new ComponentPreferencesManager(CareSuitePluginId.MyComponent, new PreferencesLocationPolicy(), DefaultPreferencesProvider.DefaultPreferences);</para>
    /// <para>}</para>
    /// <para></para>
    /// <para>public class MyClass</para>
    /// <para>{</para>
    /// <para>    public static void DemonstratePreferenceManager()</para>
    /// <para>    {</para>
    /// <para>        // Get a reference to our default preferences manager</para>
    /// <para>        ComponentPreferencesManager preferencesManager = DefaultComponentPreferencesManager.Instance;</para>
    /// <para>        </para>
    /// <para>        // Load preferences</para>
    /// <para>        preferencesManager.LoadPreferences();</para>
    /// <para>        </para>
    /// <para>        // Editing of preferences can require a view where preferences are edited, such as in this example</para>
    /// <para>        preferencesManager.PreferenceEditView = new PreferenceEditView();</para>
    /// <para>        </para>
    /// <para>        // Get a preference to be edited</para>
    /// <para>        Preference preference = preferencesManager.GetPreference(MyPreferences.MyPreference);</para>
    /// <para>        </para>
    /// <para>        // You get the preferences in two different ways:</para>
    /// <para>        // - `using GetPreference(fullName), which returns a Preference object</para>
    /// <para>        // - `using GetPreference&lt;T&gt;(fullName), which returns a Preference&lt;T&gt; object</para>
    /// <para></para>
    /// <para>        // Request the preference for editing</para>
    /// <para>        PreferenceEditObject preferenceEditObject = preferencesManager.RequestPreferenceForEditing(preference);</para>
    /// <para>        </para>
    /// <para>        // Get a reference to the object which allows the preference to be edited</para>
    /// <para>        IPreferenceEditingValueObject editingValueObject = preferenceEditObject.EditingValueObject;</para>
    /// <para>        </para>
    /// <para>        // Edit the preference</para>
    /// <para>        editingValueObject.Value = &quot;New preference value&quot;;</para>
    /// <para>        </para>
    /// <para>        // Ensure preferences are saved when preference editing is ready</para>
    /// <para>        preferencesManager.SavePreferences();</para>
    /// <para>        </para>
    /// <para>        // The preference's value would be the following after the preferences manager has saved the preferences:</para>
    /// <para>        string newValue = preference.Value;</para>
    /// <para>     }</para>
    /// <para>}</para></code> 
    /// </example>
    public class ComponentPreferencesManager
    {
        #region Fields
        /// <summary>
        /// The preferences managers of all plugins.
        /// </summary>
        private static readonly List<ComponentPreferencesManager> ComponentPreferencesManagersList = new List<ComponentPreferencesManager>();

        /// <summary>
        /// A list of preferences of the default preferences and it is needed when checking preference version numbers 
        /// to determine if loaded new preferences are still compatible with default preferences.
        /// </summary>
        private readonly ReadOnlyCollection<Preference> defaultPreferences;

        /// <summary>
        /// A value indicating whether the preferences have been reset.
        /// </summary>
        private static bool preferencesResetted;

        /// <summary>
        /// A variable containing all preferences that have been changed during a single preference edit session. The list is cleared after edit session is complete.
        /// </summary>
        private readonly List<Preference> preferenceChangedList = new List<Preference>();

        /// <summary>
        /// A list of preferences.
        /// </summary>
        private ReadOnlyCollection<Preference> preferences;

        /// <summary>
        /// A variable which indicates if one or more preferences is under editing.
        /// </summary>
        private bool preferencesUnderEditing;

        /// <summary>
        ///  A variable where the reserved and editable preference is strored.
        /// </summary>
        private PreferenceEditObject reservingPreferenceEditObject;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentPreferencesManager"/> class.
        /// </summary>
        /// <param name="preferencesOwner">The owner of the preferences to be handled by this preferences manager.</param>
        /// <param name="preferencesLocationPolicy">The preferences location policy to be used by this preferences manager.</param>
        /// <param name="defaultPreferences">A list of default preferences to create a preferences object from.</param>
        public ComponentPreferencesManager(string preferencesOwner, IPreferencesLocationPolicy preferencesLocationPolicy, ReadOnlyCollection<System.Xml.XmlDocument> defaultPreferences)
        {
            this.PreferencesLocationPolicy = preferencesLocationPolicy;
            this.PreferencesOwner = preferencesOwner;
            this.defaultPreferences = DefaultPreferencesProvider.LoadDefaultPreferences(defaultPreferences);
            this.preferences = DefaultPreferencesProvider.LoadDefaultPreferences(defaultPreferences);

            ComponentPreferencesManagersList.Add(this);
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised when the default preferences have been used instead of preferences loaded from a preferences file.
        /// </summary>
        public event EventHandler<DefaultPreferencesUsedEventArgs> DefaultPreferencesUsed;

        /// <summary>
        /// Raised when a preference has been changed.
        /// </summary>
        public event EventHandler<PreferenceChangedEventArgs> PreferenceChanged;

        /// <summary>
        /// Raised when preferences have been loaded.
        /// </summary>
        public event EventHandler<EventArgs> PreferencesLoaded;

        /// <summary>
        /// Raised when preferences have been saved.
        /// </summary>
        public event EventHandler<PreferencesSavedEventArgs> PreferencesSaved;

        /// <summary>
        /// Raised when a preference is going to be edited.
        /// </summary>
        public event EventHandler<PreferenceUnderEditingEventArgs> PreferenceUnderEditing;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the editor views; <see langword="null"/> unless overridden by subclasses.
        /// </summary>
        public virtual ReadOnlyCollection<IPreferenceEditView> EditorViews
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the preference edit view.
        /// </summary>
        /// <value>
        /// A preference edit view which is used for editing preferences.
        /// </value>
        public IPreferenceEditView PreferenceEditView { get; set; }

        /// <summary>
        /// Gets a list of preferences to be handled by this preferences manager.
        /// </summary>
        /// <value>
        /// List of preferences to be handled by this preferences manager.
        /// </value>
        public virtual ReadOnlyCollection<Preference> Preferences
        {
            get { return this.preferences; }

            protected set { this.preferences = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this ComponentPreferencesManager preferences resetted.
        /// When set to true, this preference manager will provide the default preferences, instead of
        /// user or admin preferences
        /// </summary>
        /// <value>
        /// <see langword="true"/> if preferences resetted; otherwise, <see langword="false"/>.
        /// </value>
        internal static bool PreferencesResetted
        {
            get { return preferencesResetted; }
            set { preferencesResetted = value; }
        }

        /// <summary>
        /// Gets the preferences managers of all CareSuite plugins.
        /// </summary>
        /// <value>
        /// A list of all the preference managers of all CareSuite plugins.
        /// </value>
        protected static ReadOnlyCollection<ComponentPreferencesManager> ComponentPreferencesManagers
        {
            get
            {
                return ComponentPreferencesManagersList.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the preferences location policy to be used by this preferences manager.
        /// </summary>
        /// <value>
        /// A preferences location policy.
        /// </value>
        protected IPreferencesLocationPolicy PreferencesLocationPolicy { get; private set; }

        /// <summary>
        /// Gets the owner of the preferences to be handled by this preferences manager.
        /// </summary>
        /// <value>
        /// Owner of preferences to be handled by this preferences manager.
        /// </value>
        protected string PreferencesOwner { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Creates the component preferences manager. If one already exists with the given owner, no new manaver is created. Rather the manager is returned.
        /// </summary>
        /// <param name="preferencesOwner">The preferences owner.</param>
        /// <param name="preferencesLocationPolicy">The preferences location policy.</param>
        /// <param name="defaultPreferences">The default preferences.</param>
        /// <returns>Created component preferences manager. Note that if manager with the same preference owner already existed, the existing manager is returned.</returns>
        public static ComponentPreferencesManager CreateComponentPreferencesManager(string preferencesOwner, IPreferencesLocationPolicy preferencesLocationPolicy, ReadOnlyCollection<System.Xml.XmlDocument> defaultPreferences)
        {
            ComponentPreferencesManager cpm = GetPreferenceManagerByOwner(preferencesOwner);

            if (cpm == null)
            {
                cpm = new ComponentPreferencesManager(preferencesOwner, preferencesLocationPolicy, defaultPreferences);
            }

            return cpm;
        }

        /// <summary>
        /// Gets a preference which matches the given preference full name.
        /// </summary>
        /// <typeparam name="T">Preference type which is asked. Must match the preference type for the corresponding preference.</typeparam>
        /// <param name="fullName">Full name which identifies the preference. The full name is a path including slashes, as given in the preference example.</param>
        /// <returns>A preference in the preferences tree that has the given full name, otherwise <see langword="null"/>.</returns>
        /// <example>
        /// <code language="C#"><para>// This sample would return the first preference, because it has the given full name</para>
        /// <para>Preference me = preferenceManager.GetPreference("FirstPreference/MyPreference");</para>
        /// <para></para>
        /// <para>// This sample would return the second preference, because it has the given full name</para>
        /// <para>Preference me = preferenceManager.GetPreference("SecondPreference/MyPreference");</para></code>
        /// </example>
        /// <exception cref="TypedPreferenceCreationException">
        ///<paramref name="fullName"/> identified preference type is not the same as <typeparamref name="T"/>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="fullName"/> is <see langword="null"/> or an <see cref="String.Empty">empty string</see>.
        /// </exception>
        /// <exception cref="PreferenceRetrieveException">
        /// An error occurred while retrieving the preference.
        /// </exception>
        public virtual Preference<T> GetPreference<T>(string fullName)
        {
            Preference result = this.GetPreference(fullName);

            if (result != null)
            {
                Preference<T> result2 = result as Preference<T>;

                if (result2 != null)
                {
                    return result2;
                }
                else
                {
                    throw new TypedPreferenceCreationException(result, typeof(T));
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a preference which matches the given preference full name.
        /// </summary>
        /// <param name="fullName">Full name which identifies the preference. The full name is a path including slashes, as given in the preference example.</param>
        /// <returns>A preference in the preferences tree that has the given full name, otherwise <see langword="null"/>.</returns>
        /// <example>
        /// <code language="C#"><para>// This sample would return the first preference, because it has the given full name</para>
        /// <para>Preference me = preferenceManager.GetPreference("FirstPreference/MyPreference");</para>
        /// <para></para>
        /// <para>// This sample would return the second preference, because it has the given full name</para>
        /// <para>Preference me = preferenceManager.GetPreference("SecondPreference/MyPreference");</para></code>
        /// </example>
        /// <exception cref="ArgumentException">
        /// <paramref name="fullName"/> is <see langword="null"/> or an <see cref="String.Empty">empty string</see>.
        /// </exception>
        /// <exception cref="PreferenceRetrieveException">
        /// An error occurred while retrieving the preference.
        /// </exception>
        public virtual Preference GetPreference(string fullName)
        {
            try
            {
                if (string.IsNullOrEmpty(fullName))
                {
                    throw new ArgumentException(Resources.ArgumentNullException_GetPreference, "fullName");
                }

                foreach (Preference preference in this.Preferences)
                {
                    Preference foundPreference = GetPreference(preference, fullName);

                    if (foundPreference != null && foundPreference.FullName == fullName)
                    {
                        return foundPreference;
                    }
                }

                return null;
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PreferenceRetrieveException(fullName, ex);
            }
        }

        /// <summary>
        /// Loads preferences from the location defined by <see cref="PreferencesLocationPolicy">IPreferencesLocationPolicy</see> interface.
        /// </summary>
        /// <example>
        /// <code language="C#"><para>preferencesManager.LoadPreferences();</para></code> 
        /// </example>
        /// <exception cref="PreferenceLoadingException">
        /// An error occurred while loading preferences.
        /// </exception>
        public virtual void LoadPreferences()
        {
            try
            {
                this.LoadPreferencesAndMergeWithDefaults(this.PreferencesLocationPolicy.GetUserPreferencesFileLocation(PreferencesOwner));
                this.LoadPreferencesAndMergeWithDefaults(this.PreferencesLocationPolicy.GetAdminPreferencesFileLocation(PreferencesOwner));

                if (PreferencesResetted)
                {
                    Reset();
                    FireDefaultPreferencesUsedEvent("Using default preferences since preference reset was called previously.");
                }

                FirePreferencesLoadedEvent();
            }
            catch (Exception ex)
            {
                throw new PreferenceLoadingException(Resources.PreferenceLoadingException, ex);
            }
        }

        /// <summary>
        /// Requests a preference for editing. The method has the same effect as using <see cref="RequestPreferenceForEditing(Preference)"> RequestPreferenceForEditing(preference)</see> method but provides a typed return value.
        /// </summary>
        /// <typeparam name="T">THe wanted type of returned preference edit object</typeparam>
        /// <param name="preference">A preference which is to be under editing.</param>
        /// <returns>A <see cref="PreferenceEditObject">PreferenceEditObject</see> which is ready to be edited and contains the preference which is to be under editing.</returns>
        /// <example>The following example demonstrates how to request preference under editing with typed preference edit object returned:
        /// <code 
        /// language="C#"><para>// Uses user name preference as an example. Let's assume we already have resolved the preference object</para>
        /// <para>PreferenceEditObject&lt;string&gt; editObject = preferenceManager.RequestPreferenceForEditing&lt;string&gt;(preference);</para>
        /// <para></para>
        /// <para>// Now, we can set and get the value of the preference:</para>
        /// <para>editObject.EditingValueObject.Value = &quot;User&quot;;</para></code></example>
        /// <exception cref="PreferenceAlreadyUnderEditException">
        /// <paramref name="preference"/> is already under editing.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="preference"/> is <see langword="null"/>.
        /// </exception>
        public virtual PreferenceEditObject<T> RequestPreferenceForEditing<T>(Preference<T> preference)
        {
            PreferenceEditObject eo = this.RequestPreferenceForEditingWithoutReserving(preference);
            PreferenceEditObject<T> typedEo = eo as PreferenceEditObject<T>;

            if (typedEo != null)
            {
                eo.ReserveForEditing();
                FirePreferenceUnderEditingEvent(preference);
                return typedEo;
            }
            else
            {
                throw new TypedPreferenceEditObjectCreationException(eo, typeof(T));
            }
        }

        /// <summary>
        /// Requests a preference for editing. 
        /// </summary>
        /// <param name="preference">A preference which is to be under editing.</param>
        /// <returns>A <see cref="PreferenceEditObject">PreferenceEditObject</see> which is ready to be edited and contains the preference which is to be under editing.</returns>
        /// <example>The following example demonstrates how to request preference under editing (using an interface preference as an example):
        /// <code language="C#"><para>// Assume we already have resolved preference EnableMe which exists in interface preferences</para>
        /// <para>PreferenceEditObject editObject = preferencesManager.RequestPreferenceForEditing(enableMe);</para>
        /// <para></para>
        /// <para>// Now, we can set and get the value and overrideability:</para>
        /// <para>editObject.EditingValueObject.IsValueOverrideable = true;</para>
        /// <para>editObject.EditingValueObject.Value = true;</para></code></example>
        /// <exception cref="PreferenceAlreadyUnderEditException">
        /// <paramref name="preference"/> is already under editing.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="preference"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="InsufficientPreferenceEditRightsException">Current user rights are not high enough to allow preferences to be edited.</exception>
        public virtual PreferenceEditObject RequestPreferenceForEditing(Preference preference)
        {
            PreferenceEditObject eo = this.RequestPreferenceForEditingWithoutReserving(preference);

            if (eo != null)
            {
                eo.ReserveForEditing();
                FirePreferenceUnderEditingEvent(preference);
            }

            return eo;
        }

        /// <summary>
        /// Reset the preference values with their defaults. As no parameter is given, all preferences are reset.
        /// </summary>
        public virtual void Reset()
        {
            UserAccessLevelResolver level = new UserAccessLevelResolver();
            UserAccessLevel userLevel = level.GetUserAccessLevel();

            foreach (Preference pref in this.preferences)
            {
                if (IsPreferenceEditingAllowed(pref))
                {
                    foreach (Preference p in this.defaultPreferences)
                    {
                        if (p.Name == pref.Name)
                        {
                            PreferencesMerger.Merge(pref, p);
                            this.SavePreferences();

                            break;
                        }
                    }

                    if (userLevel != UserAccessLevel.Administrator)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reset preferences based on the preference category.
        /// </summary>
        /// <param name="preferenceCategory">The preference category to be reset.</param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="preferenceCategory"/> is <see langword="null"/> or <see cref="String.Empty"/>.
        /// </exception>
        public virtual void Reset(string preferenceCategory)
        {
            if (string.IsNullOrEmpty(preferenceCategory))
            {
                throw new ArgumentNullException("preferenceCategory", Resources.ArgumentNullException_PreferenceReset);
            }

            foreach (Preference preference in this.preferences)
            {
                this.Reset(preference, preferenceCategory);
            }
        }

        /// <summary>
        /// Saves preferences to their user or admin preferences file location.
        /// </summary>
        /// <exception cref="PreferenceSavingException">
        /// An error occurred while saving preferences.
        /// </exception>
        public virtual void SavePreferences()
        {
            try
            {
                foreach (Preference preference in this.Preferences)
                {
                    if (preference.FullName.Equals("User"))
                    {
                        string path = this.PreferencesLocationPolicy.GetUserPreferencesFileLocation(this.PreferencesOwner);
                        PreferencesWriter.SavePreferences(preference, path);
                    }
                    else
                    {
                        string path = this.PreferencesLocationPolicy.GetAdminPreferencesFileLocation(this.PreferencesOwner);
                        PreferencesWriter.SavePreferences(preference, path);
                    }
                }

                FirePreferencesSavedEvent();
            }
            catch (Exception ex)
            {
                throw new PreferenceSavingException(Resources.PreferenceSavingException, ex);
            }
        }

        /// <summary>
        /// Finds a preferences manager by owner.
        /// </summary>
        /// <param name="preferencesOwner">The preferences owner.</param>
        /// <returns>A preferences with manager with the given owner. Null, if no manager with the given owner found.</returns>
        internal static ComponentPreferencesManager GetPreferenceManagerByOwner(string preferencesOwner)
        {
            foreach (ComponentPreferencesManager manager in ComponentPreferencesManagersList)
            {
                if (manager.PreferencesOwner.Equals(preferencesOwner))
                {
                    return manager;
                }
            }

            return null;
        }

        /// <summary>
        /// Releases a preference from being edited. Called by PreferencesEditObject.
        /// </summary>
        /// <param name="preferenceEditObject">A preference edit object which is to be released.</param>
        internal void ReleaseFromEditing(PreferenceEditObject preferenceEditObject)
        {
            if (this.reservingPreferenceEditObject.Name == preferenceEditObject.Preference.Name)
            {
                this.reservingPreferenceEditObject = null;
            }

            this.preferencesUnderEditing = false;
        }

        /// <summary>
        /// Reserves the preference edit object to be edited using a preference edit view. This will set the preferences manager under edit and no other preferences will be able to be edited at the same time.
        /// </summary>
        /// <param name="preferenceEditObject">A preference edit object which is to be reserved.</param>
        internal void ReserveForEditing(PreferenceEditObject preferenceEditObject)
        {
            this.reservingPreferenceEditObject = preferenceEditObject;
            this.preferencesUnderEditing = true;
        }

        /// <summary>
        /// Adds an editor view to this preferences manager.
        /// </summary>
        /// <param name="view">A view which can be used to edit the preferences handled by this preferences manager. Parameter may be null.</param>
        protected internal virtual void AddEditorView(IPreferenceEditView view)
        {
            // Do nothing, as this method is not supposed to be used in the base class.
        }

        /// <summary>
        /// Provides <see cref="PreferenceChanged">PreferenceChanged</see> event firing. Also for the changed list handling.
        /// </summary>
        /// <param name="e">An object containing changed preferences.</param>
        protected void FirePreferenceChangedEvent(PreferenceChangedEventArgs e)
        {
            try
            {
                this.preferenceChangedList.Add(e.Preference);

                EventHandler<PreferenceChangedEventArgs> handler = this.PreferenceChanged;

                if (handler != null)
                {
                    handler(this, e);
                }
            }
            catch (Exception ex)
            {
                CareSuiteTracer<ComponentPreferencesManager>.WriteError(ex, "An error occurred while attempting to raise PreferenceChanged event. ");
            }
        }

        /// <summary>
        /// Calls <see cref="DefaultPreferencesUsed">DefaultPreferencesUsed</see> event allowing plugins to react when default preferences are used.
        /// </summary>
        /// <param name="reason">The reason why the default preferences were used.</param>
        protected void FireDefaultPreferencesUsedEvent(string reason)
        {
            try
            {
                EventHandler<DefaultPreferencesUsedEventArgs> handler = this.DefaultPreferencesUsed;

                if (handler != null)
                {
                    handler(this, new DefaultPreferencesUsedEventArgs(reason));
                }
            }
            catch (Exception ex)
            {
                CareSuiteTracer<ComponentPreferencesManager>.WriteError(ex, "An error occurred while attempting to raise DefaultPreferencesUsed event.");
            }
        }

        /// <summary>
        /// Fires the preferences loaded event.
        /// </summary>
        protected void FirePreferencesLoadedEvent()
        {
            try
            {
                EventHandler<EventArgs> handler = this.PreferencesLoaded;

                if (handler != null)
                {
                    handler(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                CareSuiteTracer<ComponentPreferencesManager>.WriteError(ex, "An error occurred while attempting to raise PreferencesLoaded event. ");
            }
        }

        /// <summary>
        /// Fires the <see cref="PreferencesSaved"/> event.
        /// </summary>
        protected void FirePreferencesSavedEvent()
        {
            try
            {
                try
                {
                    EventHandler<PreferencesSavedEventArgs> handler = this.PreferencesSaved;

                    if (handler != null)
                    {
                        handler(this, new PreferencesSavedEventArgs(preferenceChangedList));
                    }
                }
                catch (Exception ex)
                {
                    CareSuiteTracer<ComponentPreferencesManager>.WriteError(ex, "An error occurred while attempting to raise PreferencesSaved event. ");
                }
            }
            finally
            {
                preferenceChangedList.Clear();
            }
        }

        /// <summary>
        /// Fires the preference being edited.
        /// </summary>
        /// <param name="preference">Preference being edited.</param>
        protected void FirePreferenceUnderEditingEvent(Preference preference)
        {
            try
            {
                EventHandler<PreferenceUnderEditingEventArgs> handler = this.PreferenceUnderEditing;

                if (handler != null)
                {
                    handler(this, new PreferenceUnderEditingEventArgs(preference));
                }
            }
            catch (Exception ex)
            {
                CareSuiteTracer<ComponentPreferencesManager>.WriteError(ex, "An error occurred while attempting to raise PreferenceUnderEditing event. ");
            }
        }

        /// <summary>
        /// Indicates whether the current user is allowed to edit the preference.
        /// </summary>
        /// <param name="preference">Preference to be edited.</param>
        /// <returns>True/False</returns>
        /// <exception cref="ArgumentNullException">
        /// 	<para><paramref name="preference"/> is <see langword="null"/>.</para>
        /// </exception>
        protected bool IsPreferenceEditingAllowed(Preference preference)
        {
            if (preference == null)
            {
                throw new ArgumentNullException("preference", Resources.ArgumentNullException_IsPreferenceEditingAllowed);
            }

            bool isPreferenceEditingAllowed = false;

            if (preference.AccessLevel.Equals(UserAccessLevel.User))
            {
                isPreferenceEditingAllowed = true;
            }
            else
            {
                UserAccessLevelResolver userAccessLevelResolver = new UserAccessLevelResolver();

                if (userAccessLevelResolver.GetUserAccessLevel() == UserAccessLevel.Administrator || userAccessLevelResolver.GetUserAccessLevel() == UserAccessLevel.PowerUser)
                {
                    isPreferenceEditingAllowed = true;
                }
            }

            return isPreferenceEditingAllowed;
        }

        /// <summary>
        /// Loads preferences and merges if preferences are version compatible.
        /// </summary>
        /// <param name="preferencesFilePath">Specifies the file that contains the user interface preferences to
        /// be read.</param>
        protected void LoadPreferencesAndMergeWithDefaults(string preferencesFilePath)
        {
            if (!string.IsNullOrEmpty(preferencesFilePath) && System.IO.File.Exists(preferencesFilePath))
            {
                System.Xml.XmlDocument xmlDoc = null;

                try
                {
                    xmlDoc = PreferencesLoader.LoadPreferenceFile(preferencesFilePath);
                }
                catch (System.Xml.XmlException ex)
                {
                    CareSuiteTracer<ComponentPreferencesManager>.WriteError(ex, "An error occurred while attempting to read the preferences file '{0}'. The default preferences will be utilized.", preferencesFilePath);
                }

                if (xmlDoc != null)
                {
                    Preference loadedPreferences = PreferenceCreator.CreatePreference(xmlDoc.DocumentElement);

                    if (IsLoadedPreferencesVersionCompatibleWithDefaults(this.Preferences, loadedPreferences))
                    {
                        this.MergeWithDefaultPreferences(loadedPreferences);
                    }
                    else
                    {
                        FireDefaultPreferencesUsedEvent("Using default preferences. The version of the preferences file " + preferencesFilePath + " does not match with the default preferences version.");
                    }
                }
                else
                {
                    FireDefaultPreferencesUsedEvent("Using default preferences. No preferences were loaded from " + preferencesFilePath + ".");
                }
            }
            else
            {
                FireDefaultPreferencesUsedEvent("Using default preferences. No preferences file found. The file " + preferencesFilePath + " does not exist.");
            }
        }

        /// <summary>
        /// Merges the preference with default preferences.
        /// </summary>
        /// <param name="preferencesFromWhichToGetData">The preferences from which to take data.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="preferencesFromWhichToGetData"/> is <see langword="null"/>
        /// </exception>
        protected void MergeWithDefaultPreferences(Preference preferencesFromWhichToGetData)
        {
            if (preferencesFromWhichToGetData == null)
            {
                throw new ArgumentNullException("preferencesFromWhichToGetData", Resources.ArgumentNullException_MergeWithDefaultPreferences);
            }

            foreach (Preference preference in this.Preferences)
            {
                if (preference.Name == preferencesFromWhichToGetData.Name)
                {
                    PreferencesMerger.Merge(preference, preferencesFromWhichToGetData);
                    break;
                }
            }
        }

        /// <summary>
        /// Gets the preference.
        /// </summary>
        /// <param name="startPreference">The start preference.</param>
        /// <param name="fullName">The full name.</param>
        /// <returns>The preference. <see langword="Null"/>, if no preference found.</returns>
        private static Preference GetPreference(Preference startPreference, string fullName)
        {
            Preference returnPreference = startPreference;
            string[] fullNameParts = fullName.Split(System.Convert.ToChar("/"));

            for (int i = 0; i < fullNameParts.Length; i++)
            {
                if (returnPreference != null)
                {
                    returnPreference = returnPreference.GetPreference(fullNameParts[i]);
                }
                else
                {
                    return null;
                }
            }

            if (returnPreference != null && returnPreference.FullName == fullName)
            {
                return returnPreference;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Determines if loaded preferences are version compatible with defaults.
        /// Verifies only highest layer versions, deeper layer preferences are not needed to be compared.
        /// </summary>
        /// <param name="defaultPreferences">The default preferences.</param>
        /// <param name="loadedPreferences">The loaded preferences.</param>
        /// <returns>True if preferences are version compatible with each other. Otherwise false.
        /// </returns>
        private static bool IsLoadedPreferencesVersionCompatibleWithDefaults(IEnumerable<Preference> defaultPreferences, Preference loadedPreferences)
        {
            if (defaultPreferences == null)
            {
                throw new ArgumentNullException("defaultPreferences", Resources.ArgumentNullException_IsLoadedPreferencesVersionCompatibleWithDefaults_DefaultPreferences);
            }

            if (loadedPreferences == null)
            {
                throw new ArgumentNullException("loadedPreferences", Resources.ArgumentNullException_IsLoadedPreferencesVersionCompatibleWithDefaults_LoadedPreferences);
            }

            if (string.IsNullOrEmpty(loadedPreferences.Version))
            {
                throw new ArgumentNullException("loadedPreferences", Resources.ArgumentNullException_IsLoadedPreferencesVersionCompatibleWithDefaults_LoadedPreferencesVersion);
            }

            foreach (Preference defaultPref in defaultPreferences)
            {
                if (defaultPref.Name == loadedPreferences.Name)
                {
                    // A missing default version accepts any loaded version
                    if (string.IsNullOrEmpty(defaultPref.Version))
                    {
                        return true;
                    }

                    // Versions are compatible when they are equal or share the same integer part
                    if ((double.Parse(defaultPref.Version, System.Globalization.CultureInfo.InvariantCulture) == double.Parse(loadedPreferences.Version, System.Globalization.CultureInfo.InvariantCulture))
                        || Math.Floor(double.Parse(defaultPref.Version, System.Globalization.CultureInfo.InvariantCulture)) == Math.Floor(double.Parse(loadedPreferences.Version, System.Globalization.CultureInfo.InvariantCulture)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Method to be called when preference changed event occurs.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnPreferenceChanged(object sender, PreferenceChangedEventArgs e)
        {
            FirePreferenceChangedEvent(e);
        }

        /// <summary>
        /// Requests the preference for editing without reserving it for editing.
        /// </summary>
        /// <param name="preference">Preference which will be edited.</param>
        /// <returns>An object which enables the preference to be edited.</returns>
        /// <exception cref="ArgumentNullException">
        /// 	<para><paramref name="preference"/> is <see langword="null"/>.</para>
        /// </exception>
        /// <exception cref="PreferencesAlreadyUnderEditException">
        /// Preference is already under editing.
        /// </exception>
        /// <exception cref="PreferenceAlreadyUnderEditException">
        /// <paramref name="preference"/> is already under editing.
        /// </exception>
        /// <exception cref="InsufficientPreferenceEditRightsException">Current user rights are not high enough to allow preferences to be edited.</exception>
        private PreferenceEditObject RequestPreferenceForEditingWithoutReserving(Preference preference)
        {
            if (preference == null)
            {
                throw new ArgumentNullException("preference", Resources.ArgumentNullException_RequestPreferenceForEditing);
            }

            if (this.preferencesUnderEditing)
            {
                throw new PreferencesAlreadyUnderEditException(Resources.PreferenceAlreadyUnderEditException);
            }

            if (preference.IsUnderEdit)
            {
                throw new PreferenceAlreadyUnderEditException(preference);
            }

            if (!IsPreferenceEditingAllowed(preference))
            {
                throw new InsufficientPreferenceEditRightsException(Resources.InsufficientPreferenceEditRightsException);
            }

            PreferenceEditObject typedEditObject = PreferenceEditObjectCreator.CreatePreferenceEditObject(preference.ValueType, preference, this);

            typedEditObject.PreferenceChanged += this.OnPreferenceChanged;

            return typedEditObject;
        }

        /// <summary>
        /// Resets the preference and its children of the given category to their default values.
        /// </summary>
        /// <param name="startPreference">The start preference.</param>
        /// <param name="preferenceCategory">The preference category.</param>
        private void Reset(Preference startPreference, string preferenceCategory)
        {
            if (startPreference.Category != null && startPreference.Category.Equals(preferenceCategory))
            {
                if (this.IsPreferenceEditingAllowed(startPreference))
                {
                    foreach (Preference pref in this.defaultPreferences)
                    {
                        Preference matchedPreference = pref.GetPreference(startPreference.FullName);

                        if (matchedPreference != null)
                        {
                            startPreference.Value = matchedPreference.Value;
                        }
                    }
                }
            }

            foreach (Preference preference in startPreference.ChildPreferences)
            {
                this.Reset(preference, preferenceCategory);
            }
        }
        #endregion
    }
}
