using Nokia.CareSuite.PlugIns;
using Nokia.RD.PlugIn.Attributes;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Implements <see cref="ISoftwareVersionNormalizer"/>.
    /// </summary>
    [PlugIn]
    [Feature("Software Version Normalizer", typeof(Resources), "Normalizer_DisplayName", "Feature_Icon")]
    public sealed class PelravikSoftwareVersionNormalizer : ISoftwareVersionNormalizer
    {
        /// <summary>
        /// Basic implementation for software version normalizer.
        /// Just removes existing space characters on both sides.
        /// </summary>
        /// <param name="softwareVersion">Software version to be normalized.</param>
        /// <returns>Normalized software version.</returns>
        public string Normalize(string softwareVersion)
        {
            return softwareVersion.Trim();
        }
    }
}
