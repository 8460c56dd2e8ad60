using System.Collections.ObjectModel;
namespace Nokia.Sirrah.Info
{
    /// <summary>
    /// An interface that defines methods for accessing information via the AT commands.
    /// </summary>
    public interface ISirrahInfoAt
    {
        /// <summary>
        /// Initialize the ISirrahInfoAt interface
        /// </summary>
        void Initialize();

        /// <summary>
        /// Reads the lifetime information: Lifetime, reboot count and update count.
        /// </summary>
        /// <returns>Lifetime, reboot count and update count respectively.</returns>
        ReadOnlyCollection<int> ReadLifetimeInfo(); 
    }
}
