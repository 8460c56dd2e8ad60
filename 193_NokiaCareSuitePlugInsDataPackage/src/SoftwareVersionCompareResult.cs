namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// Expresses the result of a compare between two software versions.
    /// </summary>
    public enum SoftwareVersionCompareResult
    {
        /// <summary>
        /// The second version is greater than the first.
        /// </summary>
        SecondVersionIsGreater = -1,

        /// <summary>
        /// The versions are equal
        /// </summary>
        VersionsAreEqual = 0,

        /// <summary>
        /// The first version is greater than the second.
        /// </summary>
        FirstVersionIsGreater = 1,

        /// <summary>
        /// The compare could not be performed due to an error.
        /// </summary>
        CompareError = 2
    }
}
