/*
 * Declares access to a data package checker, a download path, VPL paths listed by product type and
 * code, and the software version read from a VPL path.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    internal interface IPapiDataPackage
    {
        IDataPackageChecker DataPackageChecker { get; }

        string DownloadPath { get; }

        ReadOnlyCollection<string> GetVpls(string productType, string productCode);

        string GetSoftwareVersion(string vplPath);

        IEnumerable<string> GetVplList(string productType, string productCode);
    }
}
