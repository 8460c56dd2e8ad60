/*
 * Compares two software version strings with the library's SwVersionComparer and maps its
 * three-way result onto the tool's own comparison enum. The method never throws: an unmapped
 * result or any exception comes back as ComparisionError, and exceptions are also traced as
 * errors.
 */
using System;
using Nokia.CareSuite.Diagnostics;
using Nokia.RD.PlugIn.Attributes;
using Nokia.Wezen.VariantPackage.DataPackage20;
using Nokia.Packages.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [PlugIn]
    [Feature("Software Version Comparer", typeof(Properties.Resources), "Comparer_DisplayName", "Feature_Icon")]
    public sealed class WezenSoftwareVersionComparer : ISoftwareVersionComparer
    {
        public SoftwareVersionComparisonResult Compare(string software1, string software2)
        {
            try
            {
                var comparisonResult = SwVersionComparer.CompareVersions(software1, software2);
                switch (comparisonResult)
                {
                    case SwVersionComparisonResult.Higher:
                        return SoftwareVersionComparisonResult.FirstVersionIsGreater;
                    case SwVersionComparisonResult.Lower:
                        return SoftwareVersionComparisonResult.SecondVersionIsGreater;
                    case SwVersionComparisonResult.Equal:
                        return SoftwareVersionComparisonResult.VersionsAreEqual;
                    // Catches any other value of the library enum, so an unexpected result is
                    // reported as an error rather than guessed.
                    default:
                        return SoftwareVersionComparisonResult.ComparisonError;
                }
            }
            catch (Exception exception)
            {
                // The exception is traced at error level and not rethrown, so callers see only the
                // error result.
                Tracer<WezenSoftwareVersionComparer>.WriteError(exception);
                return SoftwareVersionComparisonResult.ComparisonError;
            }
        }
    }
}
