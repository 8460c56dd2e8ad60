namespace Nokia.RD.PlugIn.Attributes
{
    using System;

    /// <summary>
    /// Marks a class as a plug-in that the plug-in manager picks up.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class PlugInAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the name of the plug-in.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the plug-in.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the name of the manifest resource that holds the icon of the plug-in.
        /// </summary>
        public string IconResourceName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the plug-in is started automatically.
        /// </summary>
        public bool CanAutoStart { get; set; }

        /// <summary>
        /// Gets or sets when the plug-in instance is created.
        /// </summary>
        public PlugInCreationMode CreationMode { get; set; }

        /// <summary>
        /// Gets or sets whether the plug-in has a user interface.
        /// </summary>
        public PlugInVisualStyle VisualStyle { get; set; }
    }
}
