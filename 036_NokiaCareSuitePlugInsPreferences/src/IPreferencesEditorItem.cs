/*
 * Defines the contract each page of the preferences dialog implements so the host can name, load,
 * check and save it.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    /// <summary>
    /// Represents the user control responsible to the display
    /// and configuration of a given preference. 
    /// 
    /// The preferences menu component will retrieve all
    /// items that implements this interface and show them on
    /// the preferences dialog.
    /// </summary>
    public interface IPreferencesEditorItem
    {
        /// <summary>
        /// Rised when an change on the current preferences
        /// happens and the host maybe requires the
        /// save button to be enabled.
        /// </summary>
        event EventHandler<EventArgs> PreferencesChanged;

        /// <summary>
        /// The name for the user control. This
        /// wil be used by the preferences host to
        /// identify it and show on the appopriate
        /// menu.
        /// </summary>
        string ItemName { get; }

        /// <summary>
        /// Called by the preferences host when the
        /// save command is executed.
        /// 
        /// It will be implementor responsibility to
        /// persist the values set on the user control.
        /// </summary>
        void SavePreferences();

        /// <summary>
        /// Raises PreferencesChanged; implementations call it when the user edits a value.
        /// </summary>
        void OnPreferencesChanged();

        /// <summary>
        /// Returns whether the current entries can be saved; the proxy page also shows its errors
        /// to the user before returning false.
        /// </summary>
        bool IsValid();

        /// <summary>
        /// Loads the saved values into the page's controls.
        /// </summary>
        void Initialize();
    }
}
