using System.Windows.Forms;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences
{
    /// <summary>
    /// Represents preferences editor interface
    /// </summary>
    public interface IPreferencesEditorView
    {
        /// <summary>
        /// Sets the DialogResult value.
        /// </summary>
        DialogResult DialogResult { set; }

        /// <summary>
        /// Method to enable the apply button.
        /// </summary>
        void EnableApplyButton();

        /// <summary>
        /// Method to disable the apply button.
        /// </summary>
        void DisableApplyButton();
    }
}
