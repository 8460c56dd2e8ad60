/*
 * Names, at assembly level, the plug-in type whose DefaultPreferencesAttribute gives the plug-in's
 * default preferences.
 */
using System;

namespace Nokia.CareSuite.Preferences
{
    /// <summary>
    /// Marks the type of an assembly that carries the plug-in's default preferences.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class PlugInPreferencesAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the PlugInPreferencesAttribute class.
        /// </summary>
        /// <param name="preferencesType">The type with the default preferences.</param>
        public PlugInPreferencesAttribute(Type preferencesType)
        {
            this.PreferencesType = preferencesType;
        }

        /// <summary>
        /// Gets the type with the default preferences.
        /// </summary>
        public Type PreferencesType { get; private set; }
    }
}
