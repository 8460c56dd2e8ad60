namespace Nokia.CareSuite.MultiTools.Sirrah
{
    using System.Collections.ObjectModel;

    /// <summary>
    ///Provides access to data stored in data package. 
    /// </summary>
    public interface ISirrahDataPackage
    {
        /// <summary>
        /// A root directory where data package files are stored. 
        /// </summary>
        string DownloadPath { get; }

        /// <summary>
        /// Gets vpl files from data package. 
        /// </summary>
        /// <param name="productType">Product type returned by Castor. </param>
        /// <param name="productCode">SIRO String. </param>
        /// <returns>A list of VPL files from data package. </returns>
        ReadOnlyCollection<string> GetVplList(string productType, string productCode);
    }
}
