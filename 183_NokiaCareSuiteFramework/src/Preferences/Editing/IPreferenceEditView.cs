using System;

namespace Nokia.CareSuite.Framework.Preferences.Editing
{
  /// <summary>
  /// Interface that provides the API to basic PreferenceEditView operations
  /// </summary>
  public interface IPreferenceEditView
  {
    /// <summary>
    /// Occurs when [data changed].
    /// </summary>
    event EventHandler<EventArgs> DataChanged;

    /// <summary>
    /// Gets the controller.
    /// </summary>
    /// <value>The controller.</value>
    PreferenceEditViewController Controller
    {
      get;
    }
    /// <summary>
    /// Initializes this instance.
    /// </summary>
    void Initialize();
  }
}
