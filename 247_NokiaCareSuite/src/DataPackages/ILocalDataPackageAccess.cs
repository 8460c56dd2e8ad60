using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.DataPackages
{
    public interface ILocalDataPackageAccess
    {
        /// <summary>
        /// Gets a read only collection of vpl file paths for a given product type, code and a search path.
        /// </summary>
        /// <param name="productType">Product type to match (optional)</param>
        /// <param name="productCode">Product code to match (optional)</param>
        /// <param name="searchPath">Search path (optional)</param>
        ReadOnlyCollection<string> GetVplPathList(string productType, string productCode, string searchPath);

        /// <summary>
        /// Gets a read only collection of vpl paths fo a given product type, code and a list of search paths.
        /// </summary>
        /// <param name="productType">Product type to match</param>
        /// <param name="productCode">Product code to match</param>
        /// <param name="searchPaths">List of search paths</param>
        ReadOnlyCollection<string> GetVplPathList(string productType, string productCode, IEnumerable<string> searchPaths);

        /// <summary>
        /// Gets a read only collection of vpl File paths for a given product type and a search path.
        /// </summary>
        /// <param name="productType">Product type to match</param>
        /// <param name="searchPath">Search path</param>
        ReadOnlyCollection<string> GetVplPathList(string productType, string searchPath);

        /// <summary>
        /// Gets a read only collection of vpl file paths for a given product type and a list of search paths.
        /// </summary>
        /// <param name="productType">Product type to match</param>
        /// <param name="searchPaths">List of search paths</param>
        ReadOnlyCollection<string> GetVplPathList(string productType, IEnumerable<string> searchPaths);

        /// <summary>
        /// Gets the product for a given vpl file.
        /// </summary>
        /// <param name="vplFilePath">path to vpl file</param>
        /// <returns>product code</returns>
        string GetProductCodeFromVpl(string vplFilePath);

        /// <summary>
        /// Gets the software version for a given vpl file.
        /// </summary>
        /// <param name="vplFilePath">vpl file path</param>
        /// <returns>software version</returns>
        string GetSoftwareVersionFromVpl(string vplFilePath);

        /// <summary>
        /// Gets the variant version for a given vpl file.
        /// </summary>
        /// <param name="vplFilePath">vpl file path</param>
        /// <returns>variant version</returns>
        string GetVariantVersionFromVpl(string vplFilePath);

        /// <summary>
        /// Gets the variant description for a given vpl file.
        /// </summary>
        /// <param name="vplFilePath">vpl file path</param>
        string GetVariantDescriptionFromVpl(string vplFilePath);
    }
}
