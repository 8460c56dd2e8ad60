/*
 * Decides whether the software of a data package may be used on a product, given the product's
 * current software version. PolicyForExternal and PolicyForInternal implement it.
 */
namespace Nokia.CareSuite.PlugIns.Policy
{
    /// <summary>
    /// Policy for updating the product software from data packages.
    /// </summary>
    public interface ISoftwareUpdatePolicy
    {
        /// <summary>
        /// Checks if a data package with the specified software version can be used on a product with the specified software version.
        /// </summary>
        /// <param name="productSoftwareVersion">The software version of the product.</param>
        /// <param name="packageSoftwareVersion">The software version of the data package.</param>
        /// <returns><c>true</c> if the data package can be used; otherwise <c>false</c>.</returns>
        bool CanUseDataPackage(string productSoftwareVersion, string packageSoftwareVersion);
    }
}
