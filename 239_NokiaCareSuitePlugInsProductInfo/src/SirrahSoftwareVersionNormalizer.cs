/*
 * Normalizes a software version string by removing leading and trailing white space, so " 1.2 "
 * becomes "1.2" while inner characters stay unchanged.
 */
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.CareSuite.PlugIns;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [PlugIn]
    [Feature(
        "Software Version Normalizer",
        typeof(Resources),
        "Normalizer_DisplayName",
        "Feature_Icon"
        )]
    public sealed class SirrahSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        #region ISoftwareVersionNormalizer Members

        public string Normalize(string softwareVersion)
        {
            // A null version throws NullReferenceException, since Trim is called on it directly.
            return softwareVersion.Trim();
        }

        #endregion
    }
}
