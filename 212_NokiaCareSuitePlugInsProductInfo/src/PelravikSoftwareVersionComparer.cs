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
                var result = SwVersionComparer.CompareVersions(software1, software2);
                switch (result)
                {
                    case SwVersionComparisonResult.V1GreaterThenV2:
                        return SoftwareVersionComparisonResult.FirstIsGreater;
                    case SwVersionComparisonResult.V1LowerThenV2:
                        return SoftwareVersionComparisonResult.SecondIsGreater;
                    case SwVersionComparisonResult.V1EqualsToV2:
                        return SoftwareVersionComparisonResult.AreEqual;
                    default:
                        return SoftwareVersionComparisonResult.UnknownComparison;
                }
            }
            catch (Exception e)
            {
                Tracer<PelravikSoftwareVersionComparer>.WriteError(e);
                return SoftwareVersionComparisonResult.UnknownComparison;
            }
        }
    }
}
