/*
 * Normalizes a version string by removing only leading and trailing whitespace; a null argument
 * makes Trim throw.
 */
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [PlugIn]
    [Feature("Software Version Normalizer", typeof(Properties.Resources), "Normalizer_DisplayName", "Feature_Icon")]
    public sealed class WezenSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        public string Normalize(string softwareVersion)
        {
            return softwareVersion.Trim();
        }
    }
}
