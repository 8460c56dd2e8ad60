/*
 * Compares two software version strings by passing them to SwVersionComparer.CompareVersions and
 * translating its result into this plug-in interface's own enum. Callers get a value back on every
 * path, because errors are turned into a result instead of being thrown.
 */
using System;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.RD.PlugIn.Attributes;
using Nokia.Packages.VariantPackage.DataPackage20;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [Feature(
        "Software Version Comparer",
        typeof(Resources),
        "Comparer_DisplayName",
        "Feature_Icon"
        )]
    [PlugIn]
    public sealed class SirrahSoftwareVersionComparer : ISoftwareVersionComparer
    {
        #region ISoftwareVersionComparer Members

        public SoftwareVersionComparisonResult Compare(string software1, string software2)
        {
            try
            {
                var swComparisonResult = SwVersionComparer.CompareVersions(software1, software2);

                // Lower, Higher and Equal map one to one; any other value the comparer returns
                // becomes Failed.
                switch (swComparisonResult)
                {
                    case SwVersionComparisonResult.Lower:
                        return SoftwareVersionComparisonResult.SecondVersionIsGreater;
                        
                    case SwVersionComparisonResult.Higher:
                        return SoftwareVersionComparisonResult.FirstVersionIsGreater;

                    case SwVersionComparisonResult.Equal:
                        return SoftwareVersionComparisonResult.VersionsAreEqual;

                    default:
                        return SoftwareVersionComparisonResult.ComparisonError;
                }
            }
            catch (Exception exception)
            {
                Tracer<SirrahSoftwareVersionComparer>.WriteError(exception);
                return SoftwareVersionComparisonResult.ComparisonError;
            }
        }

        #endregion
    }
}
