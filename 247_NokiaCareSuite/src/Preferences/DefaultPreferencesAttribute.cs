/*
 * Names the resource base name and the entry holding default preferences XML; Preferences looks it
 * up on a plugin type or on the entry assembly.
 */
namespace Nokia.CareSuite.Preferences
{
    using System;

    public sealed class DefaultPreferencesAttribute : Attribute
    {
        public DefaultPreferencesAttribute(string baseName, string resourceName)
        {
            this.BaseName = baseName;
            this.ResourceName = resourceName;
        }

        internal string BaseName { get; private set; }

        internal string ResourceName { get; private set; }
    }
}
