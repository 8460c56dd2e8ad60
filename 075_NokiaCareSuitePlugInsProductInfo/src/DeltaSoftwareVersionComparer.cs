/*
 * Maps the outcome of SwVersionComparer.CompareVersions onto the plug-in's
 * SoftwareVersionComparisonResult values. Any outcome it does not map, and any exception raised
 * while parsing, becomes ComparisonError, so Compare returns a result instead of throwing.
 */
using System;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Delta software version comparer
    /// </summary>
    [PlugIn()]
    [Feature("Software Version Comparer", typeof(Resources), "Comparer_DisplayName", "Feature_Icon")]
    public sealed class DeltaSoftwareVersionComparer : ISoftwareVersionComparer
    {
        /// <summary>
        /// Compares the specified software versions.
        /// </summary>
        /// <param name="software1">The first software version.</param>
        /// <param name="software2">The second software version.</param>
        /// <returns>the result of comparison</returns>
        public SoftwareVersionComparisonResult Compare(string software1, string software2)
        {
            SoftwareVersionComparisonResult result;
            try
            {
                // Both strings are split on non-digits and compared piece by piece, so "10.2"
                // against "9.5" stops at 10 > 9 and gives FirstIsGreater.
                switch (SwVersionComparer.CompareVersions(software1, software2))
                {
                    case SwVersionComparisonResult.FirstIsGreater:
                        result = SoftwareVersionComparisonResult.FirstVersionIsGreater;
                        break;

                    case SwVersionComparisonResult.SecondIsGreater:
                        result = SoftwareVersionComparisonResult.SecondVersionIsGreater;
                        break;

                    case SwVersionComparisonResult.NumbersAreEqual:
                        result = SoftwareVersionComparisonResult.VersionsAreEqual;
                        break;

                    // UnableToCompare lands here, for example for a null or empty version, one
                    // with no digits, or "1.2" against "1.2.3", whose piece counts differ.
                    default:
                        result = SoftwareVersionComparisonResult.ComparisonError;
                        break;
                }
            }
            catch (Exception exc)
            {
                // Reached when a numeric piece does not fit in a ushort, such as "70000", because
                // the parser rethrows that as an Exception.
                Tracer<DeltaSoftwareVersionComparer>.WriteError(exc);
                result = SoftwareVersionComparisonResult.ComparisonError;
            }

            return result;
        }
    }
}
