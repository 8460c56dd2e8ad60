namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// Enumerates the online / offline methods used to access the data.
    /// </summary>
    internal enum SourceMethod
    {
        /// <summary>
        /// The web service that returns the latest variants.
        /// </summary>
        GetLatestVariants,

        /// <summary>
        /// The web service that returns all variants.
        /// </summary>
        GetAllVariants
    }
}
