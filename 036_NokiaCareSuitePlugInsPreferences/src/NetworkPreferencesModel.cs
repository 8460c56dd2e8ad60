/*
 * Reads and writes the application startup mode as one boolean preference, where true stands for
 * online, through the accessor handed in by the view.
 */
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;
 
namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    internal class NetworkPreferencesModel
    {
        private readonly IPreferencesAccessor preferencesAccessor;
 
        // Construction
        public NetworkPreferencesModel(IPreferencesAccessor preferencesAccessor)
        {
            this.preferencesAccessor = preferencesAccessor;
        }
 
        internal bool GetStartupMode()
        {
            return preferencesAccessor.Read<bool>(Resources.Preferences_ApplicationStartUpMode);
        }
 
        /// <summary>
        /// Writes only when the new value differs from the stored one, so saving an unchanged mode
        /// costs one read and no write.
        /// </summary>
        internal void SavePreferences(bool appStartupMode)
        {
            if (GetStartupMode() != appStartupMode)
            {
                preferencesAccessor.Write<bool>(Resources.Preferences_ApplicationStartUpMode, appStartupMode);
            }
        }
    }
}
