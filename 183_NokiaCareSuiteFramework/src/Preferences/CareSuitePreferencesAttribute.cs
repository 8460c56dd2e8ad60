namespace Nokia.CareSuite.Framework.Preferences
{
    using System;

    /// <summary>
    /// Defines what class is a component preference's view and what icon to show if component preferences have children.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class CareSuitePreferencesAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the name of the component manager's component which requested the preferences manager.
        /// </summary>
        public string ComponentManagerOwnerName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the preference view needs service manager in its consructor or not.
        /// </summary>
        public bool ConstructWithServiceManager { get; set; }

        /// <summary>
        /// Gets or sets the preference's controller type.
        /// </summary>
        public Type ControllerType { get; set; }

        /// <summary>
        /// Gets or sets path to file resources. The file resources can be accessed e.g. from html pages.
        /// The path is relative to the root of the files resources. Preference has a property, FilesResourceBaseFolder,
        /// which is the component's location. Therefore you can e.g. have images under FilesResourceBaseFolder\Shared,
        /// and you could access them from html pages by using ..\Shared\image.jpg . PreferencesView objects also
        /// have a base folder which affects the file resources path. Therefore the actual file resources path
        /// used when accessing file resources is File resources Root Folder\PreferencesView base folder\File resources.
        /// </summary>
        public string FileResourceName { get; set; }

        /// <summary>
        /// Gets or sets the init data.
        /// </summary>
        public object InitData { get; set; }

        /// <summary>
        /// Gets or sets the name of the resource root, where all the resources are found.
        /// </summary>
        public string ResourceRoot { get; set; }

        /// <summary>
        /// Gets or sets the preference's view type.
        /// </summary>
        public Type ViewType { get; set; }
    }
}
