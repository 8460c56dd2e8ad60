namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.DataPackages
{
    using Nokia.CareSuite.DataPackages;

    /// <summary>
    /// The rows of a view that shows a data package list.
    /// </summary>
    internal interface IDataPackagesView
    {
        DataPackageInfo SelectedDataPackage { get; }

        void Add(DataPackageInfo dataPackage);

        void Clear();

        int GetDataPackageHashCode(DataPackageInfo dataPackage);
    }
}
