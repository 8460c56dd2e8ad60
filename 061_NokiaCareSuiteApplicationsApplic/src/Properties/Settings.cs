/*
 * The launcher's per-user settings: the size of the main window, restored at start and saved when
 * the window closes.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Properties
{
    using System.Configuration;
    using System.Drawing;

    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("645, 420")]
        public Size MainWindowRestoreSize
        {
            get { return (Size)this["MainWindowRestoreSize"]; }
            set { this["MainWindowRestoreSize"] = value; }
        }
    }
}
