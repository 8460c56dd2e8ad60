/*
 * Provides the shared plumbing for preference editing screens: a required
 * ComponentPreferencesManager, two events with lock-free subscription, and virtual hooks that
 * derived view-models override. A derived class writes a value through CommitChanges, which asks
 * the manager for an edit object, sets the new value on it and commits it. The derived class then
 * raises DataChanged itself, and it can report rejected input through ValidationFailed from its
 * own Validate override. SavePreferences hands persistence to the manager. Validate, CancelChanges
 * and SavePreferences have trivial defaults in this base class.
 */
namespace Nokia.CareSuite.Framework.Preferences.Editing
{
    using System;
    using Nokia.CareSuite.Framework.Diagnostics;
    using Nokia.CareSuite.Framework.Properties;

    /// <summary>
    /// Base class for preference edit view-models, which handles the underlying preference data
    /// manipulation.
    /// </summary>
    public class PreferenceEditViewModel
    {
        #region Fields

        /// <summary>
        /// Backing delegate for DataChanged. It is null while nobody is subscribed, and the custom
        /// accessors update it with a compare-and-swap loop instead of a lock.
        /// </summary>
        private EventHandler<EventArgs> dataChanged;
        /// <summary>
        /// Backing delegate for ValidationFailed. It is updated with the same compare-and-swap loop
        /// as dataChanged.
        /// </summary>
        private EventHandler<PreferenceDataValidationErrorEventArgs> validationFailed;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PreferenceEditViewModel"/> class.
        /// </summary>
        /// <param name="componentPreferencesManager">
        /// The component preferences manager, which is the containing manager of
        /// requested preference for editing.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the component preferences manager is <c>null</c>.
        /// </exception>
        public PreferenceEditViewModel(ComponentPreferencesManager componentPreferencesManager)
        {
            // The check runs before anything is assigned, and the property setter is private, so
            // every constructed instance holds a manager. SavePreferences and CommitChanges can
            // therefore dereference it without further checks.
            if (componentPreferencesManager == null)
            {
                throw new ArgumentNullException(Resources.ArgumentNullException_PreferenceEditViewModel_ComponentPreferencesManager);
            }

            this.ComponentPreferencesManager = componentPreferencesManager;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised through FireDataChangedEvent after edited data changes. The explicit accessors
        /// replace the default event code with an Interlocked.CompareExchange loop.
        /// </summary>
        public event EventHandler<EventArgs> DataChanged
        {
            add
            {
                // Takes a snapshot of the current delegate. The loop retries until no other thread
                // has replaced the field between this read and the exchange.
                EventHandler<EventArgs> eventHandler = this.dataChanged;
                EventHandler<EventArgs> comparand;
                do
                {
                    comparand = eventHandler;
                    // Delegate.Combine builds a new invocation list and leaves the delegate held
                    // by comparand unchanged. When comparand is null, the result is simply value.
                    EventHandler<EventArgs> desired = (EventHandler<EventArgs>)Delegate.Combine(comparand, value);
                    // CompareExchange writes desired only if the field still equals comparand, and
                    // it returns the value it found. A mismatch means a concurrent add or remove
                    // won, so the loop repeats with that fresher delegate.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.dataChanged, desired, comparand);
                }
                while (eventHandler != comparand);
            }

            // Mirrors add. Delegate.Remove drops the last matching occurrence of value and yields
            // null when value was the only handler. The same retry loop then publishes the result.
            remove
            {
                EventHandler<EventArgs> eventHandler = this.dataChanged;
                EventHandler<EventArgs> comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler<EventArgs> desired = (EventHandler<EventArgs>)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.dataChanged, desired, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>Event, which is invoked when data validation fails.</summary>
        public event EventHandler<PreferenceDataValidationErrorEventArgs> ValidationFailed
        {
            // Uses the same compare-and-swap subscription loop as DataChanged, applied to the
            // validationFailed field.
            add
            {
                EventHandler<PreferenceDataValidationErrorEventArgs> eventHandler = this.validationFailed;
                EventHandler<PreferenceDataValidationErrorEventArgs> comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler<PreferenceDataValidationErrorEventArgs> desired = (EventHandler<PreferenceDataValidationErrorEventArgs>)Delegate.Combine(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.validationFailed, desired, comparand);
                }
                while (eventHandler != comparand);
            }

            // Removal works the same way as for DataChanged: Delegate.Remove plus a retry until
            // the exchange succeeds.
            remove
            {
                EventHandler<PreferenceDataValidationErrorEventArgs> eventHandler = this.validationFailed;
                EventHandler<PreferenceDataValidationErrorEventArgs> comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler<PreferenceDataValidationErrorEventArgs> desired = (EventHandler<PreferenceDataValidationErrorEventArgs>)Delegate.Remove(comparand, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.validationFailed, desired, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the component preferences manager.<br/>The used preference
        /// component manager.
        /// </summary>
        public ComponentPreferencesManager ComponentPreferencesManager { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>Called by <see cref="PreferenceDataEditView"/> when user cancels
        /// editing the data.
        /// </summary>
        public virtual void CancelChanges()
        {
            // NOTE If you override this method make also sure to fire the DataChanged event when data is changed!
            // The default implementation is to be empty. Overrides should overwrite this, as they like.
        }

        /// <summary>Saves the preferences. Calls component preference manager's save-method.
        /// </summary>
        public virtual void SavePreferences()
        {
            // This base class keeps no values of its own, so saving is left entirely to the
            // manager passed at construction.
            this.ComponentPreferencesManager.SavePreferences();
        }

        /// <summary>Validates the data..</summary>
        /// <returns><c>true</c> if the data is valid or no exception etc occurs, <c>false</c>
        /// otherwise.
        /// </returns>
        public virtual bool Validate()
        {
            // The default accepts all data. An override that rejects data can report why through
            // FireValidationFailedEvent before it returns false.
            return true;
        }

        #endregion

        #region Methods

        /// <summary>Commits the given value changes to the preference.</summary>
        /// <typeparam name="T">The type of the preference value.</typeparam>
        /// <param name="preference">The preference.</param>
        /// <param name="newValue">The new preference value.</param>
        protected void CommitChanges<T>(Preference<T> preference, T newValue)
        {
            // The manager supplies an edit object for the preference. The new value is set on that
            // object's Preference rather than on the instance passed in.
            PreferenceEditObject<T> preferenceEditObject = this.ComponentPreferencesManager.RequestPreferenceForEditing<T>(preference);

            // When the manager returns null, the change is dropped silently: nothing is set,
            // committed, raised or thrown.
            if (preferenceEditObject == null)
            {
                return;
            }

            preferenceEditObject.Preference.Value = newValue;
            // The commit runs only after the value is assigned, so the edit object carries the new
            // value when it is committed. This method does not raise DataChanged.
            preferenceEditObject.Commit();
        }

        /// <summary>Fires the DataChanged event.</summary>
        protected void FireDataChangedEvent()
        {
            try
            {
                // With no subscribers the field is null, and nothing is raised.
                if (this.dataChanged != null)
                {
                    this.dataChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // A handler exception is logged and swallowed, so a failing subscriber cannot
                // break the caller. Handlers after the failing one in the invocation list are not
                // called.
                CareSuiteTracer<PreferenceEditViewModel>.WriteError(ex, "Firing DataChanged-event caught an exception"); 
            }
        }

        /// <summary>Fires the validation failed event.</summary>
        /// <param name="args">The <see cref="PreferenceDataValidationErrorEventArgs"/>
        /// instance containing the event data.
        /// </param>
        protected void FireValidationFailedEvent(PreferenceDataValidationErrorEventArgs args)
        {
            // Unlike FireDataChangedEvent, this method does not catch anything, so handler
            // exceptions propagate to the caller.
            if (this.validationFailed != null)
            {
                this.validationFailed(this, args);
            }
        }
        #endregion
    }
}
