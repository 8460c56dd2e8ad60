/*
 * Results of comparing two software version strings.
 */
namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    /// <summary>
    /// Represents results of comparing two software-version strings.
    /// </summary>
    public enum SoftwareVersionCompareResult
    {
        /// <summary>
        /// First software version is greater.
        /// </summary>
        FirstVersionIsGreater = 1,


        /// <summary>
        /// Versions are equal.
        /// </summary>
        VersionsAreEqual = 0,


        /// <summary>
        /// Second software version is greater.
        /// </summary>
        SecondVersionIsGreater = -1,

        /// <summary>
        /// Error case - exception has occured.
        /// </summary>
        CompareError = 2,
    }
}
