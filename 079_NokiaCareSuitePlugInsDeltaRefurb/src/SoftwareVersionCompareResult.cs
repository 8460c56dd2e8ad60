/*
 * The result of comparing two software versions: sign-style values -1, 0 and 1, plus a separate
 * value 2 for a failed comparison.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    public enum SoftwareVersionCompareResult
    {
        SecondVersionIsGreater = -1,

        VersionsAreEqual = 0,

        FirstVersionIsGreater = 1,

        CompareError = 2
    }
}
