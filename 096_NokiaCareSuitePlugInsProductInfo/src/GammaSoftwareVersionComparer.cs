using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Software versions comparer interface
    /// Implemented in Service which can be used by e.g. SoftwareImporter.
    /// </summary>
    [PlugIn]
    [Feature("Software Version Comparer", typeof(Resources), "Comparer_DisplayName", "Feature_Icon")]
    public sealed class GammaSoftwareVersionComparer : ISoftwareVersionComparer
    {
        /// <summary>
        /// Compares two software versions and determines which one is greater.
        /// </summary>
        /// <param name="software1">A software version.</param>
        /// <param name="software2">A software version to compare.</param>
        /// <returns> Result of the comparison. If two versions can be compared returned value is
        /// one of the values of SoftwareVersionComparisonResult enum eg. FirstIsGreater,
        /// NumbersAreEqual, SecondIsGreater; otherwise UnableToCompare.</returns>
        public SoftwareVersionComparisonResult Compare(string software1, string software2)
        {
            // Parsing can throw for parts that do not fit in a ushort; this method never throws
            // and reports UnableToCompare instead.
            try
            {
                //Get SW comparison result
                var sw1SwVersionComparisonResult = SwVersionComparer.CompareVersions(software1, software2);

                //Parsing comparison result to CN's expected result 
                SoftwareVersionComparisonResult result;
                // Maps the internal result onto the interface's enum; any unmapped value,
                // including UnableToCompare, becomes UnableToCompare.
                switch (sw1SwVersionComparisonResult)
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
                    default:
                        result = SoftwareVersionComparisonResult.ComparisonError;
                        break;
                }

                return result;
            }
            catch (System.Exception ex)
            {
                Tracer<GammaSoftwareVersionComparer>.WriteError(ex);
                return SoftwareVersionComparisonResult.ComparisonError;
            }
        }
    }
}
