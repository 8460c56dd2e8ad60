namespace Nokia.Fuse
{
    /// <summary>
    /// Loads the Fuse interfaces, locally or from a remote Fuse server.
    /// </summary>
    public interface IFuseService
    {
        /// <summary>
        /// Gets or sets the URL of the remote Fuse server; empty for the local one.
        /// </summary>
        string ServerUrl { get; set; }

        /// <summary>
        /// Converts the internal object to the given type.
        /// </summary>
        T Translate<T>();
    }
}
