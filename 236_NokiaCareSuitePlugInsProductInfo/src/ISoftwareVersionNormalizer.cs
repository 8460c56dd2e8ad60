/*
 * Turns a software version string into its normalized string form.
 */
namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    public interface ISoftwareVersionNormalizer
    {
        string Normalize(string softwareVersion);
    }
}
