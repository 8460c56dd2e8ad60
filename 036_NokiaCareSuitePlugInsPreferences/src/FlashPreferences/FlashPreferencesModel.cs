/*
 * Reads the flash folder settings from application preferences: whether the folder comes from the
 * registry, the registry key and value names, and a folder chosen by the user. SavePreferences
 * writes only the flag and the user folder; the key and value names are only read here.
 */
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor.FlashPreferences
{
	public class FlashPreferencesModel
	{
		private readonly IPreferencesAccessor preferencesAccessor;

		public FlashPreferencesModel(IPreferencesAccessor preferencesAccessor)
		{
			this.preferencesAccessor = preferencesAccessor;
		}
	
		public bool IsFlashDirectoryReadFromRegistry()
		{
			return preferencesAccessor.Read<bool>(Resources.Preferences_IsFlashDirectoryReadFromRegistry);
		}
        
		public string GetFlashDirectoryRegistryKey()
		{
			return preferencesAccessor.Read<string>(Resources.Preferences_FlashDirectoryRegistryKey);
		}

		public string GetFlashDirectoryRegistryValue()
		{
			return preferencesAccessor.Read<string>(Resources.Preferences_FlashDirectoryRegistryValue);
		}

		public string GetUserFlashDirectory()
		{
			return preferencesAccessor.Read<string>(Resources.Preferences_UserFlashDirectory);
		}

		internal void SavePreferences(bool isFlashDirectoryReadFromRegistry, string userFlashDirectory)
		{
			// Each value is compared with what is stored now and written only when it differs, so
			// saving unchanged settings writes nothing.
			if (IsFlashDirectoryReadFromRegistry() != isFlashDirectoryReadFromRegistry)
			{
				preferencesAccessor.Write(Resources.Preferences_IsFlashDirectoryReadFromRegistry, isFlashDirectoryReadFromRegistry);
			}
			// The string comparison is exact, so a folder that differs only in case is written.
			if (GetUserFlashDirectory() != userFlashDirectory)
			{
				preferencesAccessor.Write(Resources.Preferences_UserFlashDirectory, userFlashDirectory);
			}
		}
	}
}
