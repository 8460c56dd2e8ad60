/*
 * Outcomes of comparing two version strings; CompareError lies outside the -1 to 1 ordering
 * values.
 */
namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Utility
{
    public enum SoftwareVersionCompareResult
    {
        SecondVersionIsGreater = -1,

        VersionsAreEqual = 0,

        FirstVersionIsGreater = 1,

        CompareError = 2
    }
}
