using System.Collections.ObjectModel;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    public interface IPelravikDataPackage
    {
        /// <summary>
        /// Gets the data package checker.
        /// </summary>
        /// <value>The data package checker.</value>
        IDataPackageChecker DataPackageChecker { get; }

        /// <summary>
        /// Gets the download data package path.
        /// </summary>
        /// <value>The download data package path.</value>
        string DownloadPath { get; }
        
        /// <summary>
        /// Gets the VPL list for the given product type and code.
        /// </summary>
        /// <param name="productType">Type of the product.</param>
        /// <param name="productCode">The product code.</param>
        /// <returns>List of VPL file paths.</returns>
        ReadOnlyCollection<string> GetVplList(string productType, string productCode);
        
        /// <summary>
        /// Gets the software version from VPL file.
        /// </summary>
        /// <param name="vplPath">The VPL path.</param>
        /// <returns>Software version of the VPL.</returns>
        string GetSoftwareVersion(string vplPath);
    }
}
