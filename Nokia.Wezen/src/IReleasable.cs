namespace Nokia.Wezen
{
    /// <summary>
    /// Interface for releasable objects.
    /// </summary>
    public interface IReleasable
    {
        /// <summary>
        /// Releases the object's resources.
        /// </summary>
        void Release();
    }
}
