/*
 * The application's default preferences: the values that a setting has until the user changes it,
 * read from the DefaultPreferences entry of the resources (DefaultPreferences.xml).
 */
using Nokia.CareSuite.Preferences;

[assembly: DefaultPreferences("Nokia.CareSuite.MultiSoftwareUpdater.Properties.Resources", "DefaultPreferences")]
