namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Contains values for result of software version comparison.
    /// </summary>
    public enum SoftwareVersionComparisonResult
    {
        /// <summary>
        /// There was error while comparing software versions
        /// </summary>
        ComparisonError = -1,

        /// <summary>
        /// First software version is equal to second
        /// </summary>
        VersionsAreEqual = 0,

        /// <summary>
        /// First software version is greater than second 
        /// </summary>
        FirstVersionIsGreater = 1,

        /// <summary>
        /// Second software version is greater than first
        /// </summary>
        SecondVersionIsGreater = 2
    }
}
