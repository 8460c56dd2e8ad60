namespace Nokia.CareSuite.Connectivity
{
    /// <summary>
    /// interface to define the connectivity filter.
    /// This interface could be imported by derived projects
    /// as well.
    /// </summary>
    public interface IMerakConnectivityFilter
    {
        /// <summary>
        /// Returns true if a specific connection should be filtered out.
        /// </summary>
        /// <param name="devicePath">The current connection</param>
        /// <returns> true if connection is rejected, otherwise false </returns>
        bool PreFilterConnection(string devicePath);
    }
}
