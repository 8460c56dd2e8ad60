/*
 * Compares two software version strings, returning their order or ComparisonError.
 */
namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    public interface ISoftwareVersionComparer
    {
        SoftwareVersionComparisonResult Compare(string software1, string software2);
    }
}
