namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    using System.Collections.Generic;
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// A list of data packages shown in a view, one row for the packages of the same code, variant
    /// and version; the selector picks the package of a row.
    /// </summary>
    public interface IDataPackageList
    {
        DataPackageSelector DataPackageSelector { get; set; }

        DataPackageInfo SelectedDataPackage { get; }

        void Add(IEnumerable<DataPackageInfo> dataPackages);

        void Add(DataPackageInfo item);

        bool CheckDataPackageDuplication(DataPackageInfo dataPackage);

        void Clear();
    }
}
