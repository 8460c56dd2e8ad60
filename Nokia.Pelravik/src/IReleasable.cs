/*
 * An object of the Pelravik libraries that holds resources of a connection until it is released.
 */
namespace Nokia.Pelravik
{
    /// <summary>
    /// An object that must be released after use.
    /// </summary>
    public interface IReleasable
    {
        /// <summary>
        /// Releases the resources of the object.
        /// </summary>
        void Release();
    }
}
