using System;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Normalizes software version.
    /// </summary>
    [PlugIn()]
    [Feature("Software Version Normalizer", typeof(Resources), "Normalizer_DisplayName", "Feature_Icon")]
    public sealed class DeltaSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        /// <summary>
        /// Normalizes the specified software version.
        /// </summary>
        /// <param name="softwareVersion">The software version.</param>
        /// <returns>normalized software version</returns>
        public string Normalize(string softwareVersion)
        {
            // Only surrounding whitespace is removed; a null version throws
            // NullReferenceException.
            return softwareVersion.Trim();
        }
    }
}
