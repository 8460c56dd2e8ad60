/*
 * Normalizes a software version string by removing only leading and trailing white space; casing
 * and inner characters are left unchanged.
 */
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Software versions normalizer.
    /// </summary>
    [Feature("Software Version Normalizer", typeof(Resources), "Normalizer_DisplayName", "Feature_Icon")]
    [PlugIn]
    public sealed class GammaSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        public string Normalize(string softwareVersion)
        {
            // Null input throws NullReferenceException.
            return softwareVersion.Trim();
        }
    }
}
