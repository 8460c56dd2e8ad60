using System;
using System.Linq;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    public interface IWezenDataPackage
    {
        /// <summary>
        /// Gets local datapackage CRC checker
        /// </summary>
        IDataPackageChecker DataPackageChecker { get; }

        /// <summary>
        /// Gets local datapackage download path
        /// </summary>
        String DownloadPath { get; }

        /// <summary>
        /// gets the VPL file path that is located locally
        /// </summary>
        /// <param name="productType">product type name</param>
        /// <param name="productCode">product code</param>
        /// <param name="softwareVersion">Software version of the product</param>
        /// <returns>path of the VPL</returns>
        String GetVpl(string productType, string productCode, string softwareVersion);

        /// <summary>
        /// Get software version from a specific VPL path
        /// </summary>
        string GetSoftwareVersion(string vplPath);

        /// <summary>
        /// Get list of available VPL from the local datapackage
        /// </summary>
        /// <param name="productType">product type name</param>
        /// <param name="productCode">product code</param>
        /// <returns>
        /// Read only collection which contains one or more VPLs of the specified product.
        /// Collection is empty if there is no VPLs for the specified product.
        /// </returns>
        System.Collections.ObjectModel.ReadOnlyCollection<string> GetVplList(string productType, string productCode);
    }
}
