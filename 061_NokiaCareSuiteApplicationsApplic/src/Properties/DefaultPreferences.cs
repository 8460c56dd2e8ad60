/*
 * The launcher's default preferences: the proxy settings that update checks and downloads use until
 * the user changes them, read from the DefaultPreferences entry of the resources
 * (DefaultPreferences.xml).
 */
using Nokia.CareSuite.Preferences;

[assembly: DefaultPreferences("Nokia.CareSuite.Applications.ApplicationLauncher.Properties.Resources", "DefaultPreferences")]
