namespace Nokia.CareSuite.Features.Incubation {
    using System;
    using System.Drawing;

    /// <summary>
    /// Provides immutable information about a feature.
    /// </summary>
    public sealed class FeatureInfo {
        private readonly string name;
        private readonly string displayName;
        private readonly Icon icon;
        private readonly bool isActive;
        private readonly bool isSupported;

        /// <summary>
        /// Initializes a new instance of the <c>FeatureInfo</c> class.
        /// </summary>
        /// <param name="name">the unique name for the feature.</param>
        /// <param name="displayName">the display name for the feature.</param>
        /// <param name="icon">the icon associated with the feature.</param>
        /// <param name="isActive"><c>true</c> if the class should report as active; otherwise <c>false</c>.</param>
        /// <param name="isSupported"><c>true</c> if the class should report as supported; otherwise <c>false</c>.</param>
        public FeatureInfo(string name, string displayName, Icon icon, bool isSupported, bool isActive) {
            if (name == null) {
                throw new ArgumentNullException("name");
            }

            this.name = name;
            this.displayName = displayName;
            this.icon = icon;
            this.isActive = isActive;
            this.isSupported = isSupported;
        }

        /// <summary>
        /// Gets the unique name for the feature.
        /// </summary>
        public string Name {
            get { return name; }
        }

        /// <summary>
        /// Gets the display name for the feature.
        /// </summary>
        public string DisplayName {
            get { return displayName; }
        }

        /// <summary>
        /// Gets the icon associated with the feature.
        /// </summary>
        public Icon Icon {
            get { return icon; }
        }

        /// <summary>
        /// Gets a value indicating whether the feature is being used.
        /// </summary>
        public bool IsActive {
            get { return isActive; }
        }

        /// <summary>
        /// Gets a value indicating whether the feature is supported by the system.
        /// </summary>
        public bool IsSupported {
            get { return isSupported; }
        }
    }
}
