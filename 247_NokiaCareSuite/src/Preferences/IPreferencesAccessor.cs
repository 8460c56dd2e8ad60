using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Preferences
{
    /// <summary>
    /// Provides an abstraction layer for accessing program preferences.
    /// </summary>
    /// <remarks>
    /// Single values should be read and written using Read and Write methods,
    /// and collections of values using the equivalent plural methods (i.e.,
    /// ReadMany and WriteMany). This ensures consistent behavior for all value
    /// types.
    /// </remarks>
    public interface IPreferencesAccessor
    {
        /// <summary>
        /// Returns the value of a preference.
        /// </summary>
        T Read<T>(string name);

        /// <summary>
        /// Returns the value of the preference if it exists, or the default
        /// value otherwise.
        /// </summary>
        T ReadDefault<T>(string name);

        /// <summary>
        /// Returns a collection of preferences.
        /// </summary>
        ReadOnlyCollection<T> ReadMany<T>(string name);

        /// <summary>
        /// Returns the values of the preferences if it exists, or the default
        /// value otherwise.
        /// </summary>
        ReadOnlyCollection<T> ReadDefaultMany<T>(string name);

        /// <summary>
        /// Saves a preference.
        /// </summary>
        void Write<T>(string name, T value);

        /// <summary>
        /// Sets a collection of preferences.
        /// </summary>
        void WriteMany<T>(string name, IEnumerable<T> valuesList);
    }
}
