using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Preferences.Editing;
using Nokia.CareSuite.Framework.Service;

namespace Nokia.CareSuite.Framework.Preferences
{
  /// <summary>
  /// Provides access to application preferences.
  /// </summary>
  public sealed class ApplicationPreferencesManager : ComponentPreferencesManager, IService
  {
    private ServiceState serviceState;
    private EventHandler<ServiceStateChangedEventArgs> serviceStateChanged;

    private readonly List<IPreferenceEditView> preferenceEditViews = new List<IPreferenceEditView>();

    #region ApplicationPreferencesManager options

    /// <summary>
    /// Constructor.
    /// </summary>
    public ApplicationPreferencesManager(IPreferencesLocationPolicy preferencesLocationPolicy, ReadOnlyCollection<System.Xml.XmlDocument> defaultPreferences)
      : base(string.Empty, preferencesLocationPolicy, defaultPreferences)
    {
    }

    #endregion

    #region IService options

    /// <summary>
    /// <see cref="IService.ServiceStateChanged"/>
    /// </summary>
    public event EventHandler<ServiceStateChangedEventArgs> ServiceStateChanged
    {
      add
      {
        EventHandler<ServiceStateChangedEventArgs> eventDelegate = serviceStateChanged;
        EventHandler<ServiceStateChangedEventArgs> eventLocalDelegate;
        do
        {
          eventLocalDelegate = eventDelegate;
          EventHandler<ServiceStateChangedEventArgs> newEventDelegate = (EventHandler<ServiceStateChangedEventArgs>)Delegate.Combine(eventLocalDelegate, value);
          eventDelegate = System.Threading.Interlocked.CompareExchange<EventHandler<ServiceStateChangedEventArgs>>(ref serviceStateChanged, newEventDelegate, eventLocalDelegate);
        }
        while (eventDelegate != eventLocalDelegate);
      }
      remove
      {
        EventHandler<ServiceStateChangedEventArgs> eventDelegate = serviceStateChanged;
        EventHandler<ServiceStateChangedEventArgs> eventLocalDelegate;
        do
        {
          eventLocalDelegate = eventDelegate;
          EventHandler<ServiceStateChangedEventArgs> newEventDelegate = (EventHandler<ServiceStateChangedEventArgs>)Delegate.Remove(eventLocalDelegate, value);
          eventDelegate = System.Threading.Interlocked.CompareExchange<EventHandler<ServiceStateChangedEventArgs>>(ref serviceStateChanged, newEventDelegate, eventLocalDelegate);
        }
        while (eventDelegate != eventLocalDelegate);
      }
    }

    public ReadOnlyCollection<ComponentPreferencesManager> ComponentPreferencesManagers
    {
      get { return ComponentPreferencesManager.ComponentPreferencesManagers; }
    }
    public override ReadOnlyCollection<IPreferenceEditView> EditorViews
    {
      get
      {
        preferenceEditViews.Clear();
        PreferenceEditViewInstantiator.InstantiateAll();
        return this.preferenceEditViews.AsReadOnly();
      }
    }

    public override ReadOnlyCollection<Preference> Preferences
    {
      get
      {
        // Verify the service can be used.
        this.ThrowExceptionIfServiceIsNotUsable();

        return base.Preferences;
      }
    }
    /// <summary>
    /// Gets the current state of the service.
    /// <para>
    /// Since the state of the service can never be set to <see cref="ServiceState.Uninitialized"/> externally,
    /// the calling code will always receive a <see cref="ServiceState"/> which implies that the service
    /// is, indeed, in some initialized state (e.g. <see cref="ServiceState.Started"/>,
    /// <see cref="ServiceState.Stopped"/>, etc.) 
    /// </para>
    /// </summary>
    public ServiceState ServiceState
    {
      get { return this.serviceState; }
      private set
      {
        // Has the ServiceState changed.
        bool hasServiceChanged = false;
        if (this.serviceState != value)
        {
          // Set the flag to inform calling code further below that the state has changed.
          hasServiceChanged = true;
          // Simply set the backing field first to quickly eliminate the possibility of getting
          // into an infinite loop of setting the ServiceState->raising event->setting the ServiceState->...
          this.serviceState = value;
        }
        if (hasServiceChanged)
        {
          CareSuiteTracer<ApplicationPreferencesManager>.WriteInformation("Service state changed, new state: '{0}'.",
                                                                          this.ServiceState);
          this.FireServiceStateChanged();
        }
      }
    }

    public override Preference<T> GetPreference<T>(string fullName)
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();

      return base.GetPreference<T>(fullName);
    }
    public override Preference GetPreference(string fullName)
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();

      return base.GetPreference(fullName);
    }

    public override void LoadPreferences()
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();

      try
      {
        LoadPreferencesAndMergeWithDefaults(this.PreferencesLocationPolicy.GetUserPreferencesFileLocation());
        LoadPreferencesAndMergeWithDefaults(this.PreferencesLocationPolicy.GetAdminPreferencesFileLocation());
        FirePreferencesLoadedEvent();
      }
      catch (Exception e)
      {
        throw new PreferenceLoadingException(Nokia.CareSuite.Framework.Properties.Resources.PreferenceLoadingException, e);
      }
    }

    public override PreferenceEditObject<T> RequestPreferenceForEditing<T>(Preference<T> preference)
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();
      return base.RequestPreferenceForEditing<T>(preference);
    }
    public override PreferenceEditObject RequestPreferenceForEditing(Preference preference)
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();
      return base.RequestPreferenceForEditing(preference);
    }

    /// <summary>
    /// Resets all <see cref="ComponentPreferencesManager"/> by calling <see cref="ComponentPreferencesManager.Reset()"/>.
    /// </summary>
    public override void Reset()
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();
      // Raise the flag to be able to clean up while saving.
      ComponentPreferencesManager.PreferencesResetted = true;
      // Reset all ComponentPreferencesManager instances.
      base.Reset();
    }

    /// <summary>
    /// Resets the preferences of the given <see cref="Preference.Category"/> by calling
    /// <see cref="ComponentPreferencesManager.Reset(string)"/> with the same argument.
    /// </summary>
    public override void Reset(string preferenceCategory)
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();
      base.Reset(preferenceCategory);
    }
    /// <summary>
    /// <para>
    /// Resets all <see cref="ComponentPreferencesManager"/> by calling <see cref="ComponentPreferencesManager.Reset()"/>.
    /// </para>
    /// <para>
    /// This is a management method which is only expected to be used by Nokia CareSuite Framework or similar.
    /// </para>
    /// </summary>
    public void ResetAll()
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();
      // Reset all ComponentPreferencesManager instances.
      foreach (var preferencesManager in ComponentPreferencesManager.ComponentPreferencesManagers)
        preferencesManager.Reset();
    }

    /// <summary>
    /// <para>
    /// Resets all <see cref="ComponentPreferencesManager"/> by calling
    /// <see cref="ComponentPreferencesManager.Reset(string)"/> with the same
    /// <see cref="Preference.Category"/> argument.
    /// </para>
    /// <para>
    /// This is a management method which is only expected to be used by Nokia CareSuite Framework or similar.
    /// </para>
    /// </summary>
    public void ResetAll(string preferenceCategory)
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();
      // Reset all ComponentPreferencesManager instances.
      foreach (var preferencesManager in ComponentPreferencesManager.ComponentPreferencesManagers)
        preferencesManager.Reset(preferenceCategory);
    }

    /// <summary>
    /// Saves all preferences, including who own them.
    /// </summary>
    public override void SavePreferences()
    {
      // Verify the service can be used.
      this.ThrowExceptionIfServiceIsNotUsable();
      base.SavePreferences();
    }

    public void StartService()
    {
      CareSuiteTracer<ApplicationPreferencesManager>.WriteInformation("Starting.");
      if (this.ServiceState == ServiceState.Started)
      {
        throw new ServiceAlreadyStartedException(string.Format(
          Nokia.CareSuite.Framework.Properties.Resources.ServiceAlreadyStartedException, this.GetType().Name));
      }

      this.ServiceState = ServiceState.Started;
      CareSuiteTracer<ApplicationPreferencesManager>.WriteInformation("ApplicationPreferencesManager service has started.");
    }
    public void StopService()
    {
      if (this.ServiceState == ServiceState.Stopped)
        return;

      this.ServiceState = ServiceState.Stopped;
      CareSuiteTracer<ApplicationPreferencesManager>.WriteInformation("ApplicationPreferencesManager service has stopped.");
    }

    #endregion

    protected internal override void AddEditorView(IPreferenceEditView view)
    {
      preferenceEditViews.Add(view);
    }
    private void FireServiceStateChanged()
    {
      try
      {
        EventHandler<ServiceStateChangedEventArgs> fireServiceStateChanged = this.serviceStateChanged;
        if (fireServiceStateChanged != null)
        {
          fireServiceStateChanged(this, new ServiceStateChangedEventArgs(this, this.ServiceState));
        }
      }
      catch (Exception e)
      {
        CareSuiteTracer<ApplicationPreferencesManager>.WriteError(e, "An error occurred while attempting to raise the ServiceStateChanged event.");
      }
    }
    private void ThrowExceptionIfServiceIsNotUsable()
    {
      ServiceState localState = this.ServiceState;
      if (localState == ServiceState.Stopped)
      {
        throw new ServiceNotStartedException(string.Format(
          Nokia.CareSuite.Framework.Properties.Resources.ServiceNotStartedException, this.GetType().Name));
      }
      else if (localState == ServiceState.Malfunction)
      {
        // A malfunctioned service cannot be used.
        throw new ServiceMalfunctionedException(string.Format(
          Nokia.CareSuite.Framework.Properties.Resources.ServiceMalfunctionedException, this.GetType().Name));
      }
    }
  }
}
