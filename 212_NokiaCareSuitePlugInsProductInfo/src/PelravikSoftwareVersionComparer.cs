/*
 * Exposes the DataPackage software version comparison as a plug-in feature. Each call passes both
 * strings to SwVersionComparer and translates its result into the CareSuite comparison enum.
 * Failures come back as ComparisonError instead of an exception.
 */
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.CareSuite.PlugIns;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using System;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// A <see cref="ISoftwareVersionComparer"/> implementor that uses DataPackage's comparer.
    /// </summary>
    [PlugIn]
    [Feature("Software Version Comparer", typeof(Resources), "Comparer_DisplayName", "Feature_Icon")]
    public sealed class PelravikSoftwareVersionComparer : ISoftwareVersionComparer
    {
        /// <summary>
        /// Compares software versions.
        /// </summary>
        /// <param name="software1">First software version.</param>
        /// <param name="software2">Second software version.</param>
        /// <returns>Comparison result.</returns>
        public SoftwareVersionComparisonResult Compare(string software1, string software2)
        {
            try
            {
                // Argument order matters: Higher means software1 ranks above software2, so it maps
                // to FirstVersionIsGreater, and Lower maps to SecondVersionIsGreater.
                var result = SwVersionComparer.CompareVersions(software1, software2);
                switch (result)
                {
                    case SwVersionComparisonResult.Higher:
                        return SoftwareVersionComparisonResult.FirstVersionIsGreater;
                    case SwVersionComparisonResult.Lower:
                        return SoftwareVersionComparisonResult.SecondVersionIsGreater;
                    case SwVersionComparisonResult.Equal:
                        return SoftwareVersionComparisonResult.VersionsAreEqual;
                    // Any result other than the three mapped values falls back to ComparisonError,
                    // the same outcome callers get when the comparer throws.
                    default:
                        return SoftwareVersionComparisonResult.ComparisonError;
                }
            }
            catch (Exception e)
            {
                // Exceptions from the comparer are traced here and turned into ComparisonError
                // rather than propagated, so callers only need to check the returned value.
                Tracer<PelravikSoftwareVersionComparer>.WriteError(e);
                return SoftwareVersionComparisonResult.ComparisonError;
            }
        }
    }
}
