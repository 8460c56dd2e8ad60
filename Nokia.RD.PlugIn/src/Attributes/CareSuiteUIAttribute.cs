namespace Nokia.RD.PlugIn.Attributes
{
    using System;

    /// <summary>
    /// Names the resources that hold the display name and icon of a plug-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class CareSuiteUIAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the base name of the resources, for example "MyPlugIn.Properties.Resources".
        /// </summary>
        public string ResourceRoot { get; set; }

        /// <summary>
        /// Gets or sets the resource name of the display name.
        /// </summary>
        public string NameResourceName { get; set; }

        /// <summary>
        /// Gets or sets the resource name of the icon.
        /// </summary>
        public string IconResourceName { get; set; }
    }
}
