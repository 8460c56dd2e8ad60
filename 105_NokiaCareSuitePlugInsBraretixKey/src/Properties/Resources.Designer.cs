namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        /// Gets the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var manager = new ResourceManager("Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Gets or sets the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BackButtonText
        {
            get { return ResourceManager.GetString("BackButtonText", resourceCulture); }
        }

        internal static string CameraFocusButtonText
        {
            get { return ResourceManager.GetString("CameraFocusButtonText", resourceCulture); }
        }

        internal static string CameraShotButtonText
        {
            get { return ResourceManager.GetString("CameraShotButtonText", resourceCulture); }
        }

        internal static string ClearButtonText
        {
            get { return ResourceManager.GetString("ClearButtonText", resourceCulture); }
        }

        internal static string ConnectionCouldNotOpen
        {
            get { return ResourceManager.GetString("ConnectionCouldNotOpen", resourceCulture); }
        }

        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName", resourceCulture); }
        }

        internal static string FeatureNameForActionReporting
        {
            get { return ResourceManager.GetString("FeatureNameForActionReporting", resourceCulture); }
        }

        internal static string HomeButtonText
        {
            get { return ResourceManager.GetString("HomeButtonText", resourceCulture); }
        }

        internal static string KeyboardHeaderText
        {
            get { return ResourceManager.GetString("KeyboardHeaderText", resourceCulture); }
        }

        internal static string KeyboardTest
        {
            get { return ResourceManager.GetString("KeyboardTest", resourceCulture); }
        }

        internal static string KeyboardTestFailedMessage
        {
            get { return ResourceManager.GetString("KeyboardTestFailedMessage", resourceCulture); }
        }

        internal static string KeyboardTestStarted
        {
            get { return ResourceManager.GetString("KeyboardTestStarted", resourceCulture); }
        }

        internal static Icon BraretixKeyboardTestIcon
        {
            get
            {
                object icon = ResourceManager.GetObject("BraretixKeyboardTestIcon", resourceCulture);
                return (Icon)icon;
            }
        }

        internal static string NameColumnHeaderText
        {
            get { return ResourceManager.GetString("NameColumnHeaderText", resourceCulture); }
        }

        internal static string OverviewHeaderText
        {
            get { return ResourceManager.GetString("OverviewHeaderText", resourceCulture); }
        }

        internal static string OverviewText
        {
            get { return ResourceManager.GetString("OverviewText", resourceCulture); }
        }

        internal static string PowerButtonText
        {
            get { return ResourceManager.GetString("PowerButtonText", resourceCulture); }
        }

        internal static string ProductDisconnectedMessage
        {
            get { return ResourceManager.GetString("ProductDisconnectedMessage", resourceCulture); }
        }

        internal static string SearchButtonText
        {
            get { return ResourceManager.GetString("SearchButtonText", resourceCulture); }
        }

        internal static string StartButtonText
        {
            get { return ResourceManager.GetString("StartButtonText", resourceCulture); }
        }

        internal static string StateColumnHeaderText
        {
            get { return ResourceManager.GetString("StateColumnHeaderText", resourceCulture); }
        }

        internal static string UnknownButtonText
        {
            get { return ResourceManager.GetString("UnknownButtonText", resourceCulture); }
        }

        internal static string VolumeDownButtonText
        {
            get { return ResourceManager.GetString("VolumeDownButtonText", resourceCulture); }
        }

        internal static string VolumeUpButtonText
        {
            get { return ResourceManager.GetString("VolumeUpButtonText", resourceCulture); }
        }
    }
}
