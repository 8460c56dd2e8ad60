/*
 * An object of the Pelravik libraries that must be initialized before use (the NCSD, label and
 * UEFI libraries, the messaging of a connection).
 */
namespace Nokia.Pelravik
{
    /// <summary>
    /// An object that must be initialized before use.
    /// </summary>
    public interface IInitializable
    {
        /// <summary>
        /// Initializes the object.
        /// </summary>
        void Initialize();
    }
}
