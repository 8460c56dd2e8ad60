/*
 * Describes the dialog window that can enable or disable its apply button and have its dialog
 * result set.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    public interface IPreferencesEditorView
    {
        void EnableApplyButton();

        void DisableApplyButton();

        DialogResult DialogResult { set; }
    }
}
