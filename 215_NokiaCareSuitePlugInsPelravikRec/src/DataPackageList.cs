namespace Nokia.CareSuite.PlugIns.PelravikRecovery
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Lists data packages in a grid of three columns (product code, variant name, software
    /// version); each row keeps its package.
    /// </summary>
    internal sealed class DataPackageList : IDataPackageList
    {
        private readonly DataGridView dataPackagesView;

        public DataPackageList(DataGridView dataPackagesView)
        {
            this.dataPackagesView = dataPackagesView;
        }

        public SoftwareVersionItem SelectedDataPackage
        {
            get
            {
                SoftwareVersionItem selected = null;
                dataPackagesView.InvokeIfNeeded(() =>
                {
                    if (dataPackagesView.SelectedRows.Count > 0)
                    {
                        selected = (SoftwareVersionItem)dataPackagesView.SelectedRows[0].Tag;
                    }
                });

                return selected;
            }
        }

        public void Add(SoftwareVersionItem dataPackage)
        {
            dataPackagesView.InvokeIfNeeded(() =>
            {
                var row = new DataGridViewRow { Tag = dataPackage };
                row.CreateCells(dataPackagesView, dataPackage.ProductCode, dataPackage.VariantName, dataPackage.Version);
                if (dataPackage.Value != null)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.ToolTipText = dataPackage.Value.ToString();
                    }
                }

                dataPackagesView.Rows.Add(row);
            });
        }

        public void Add(IEnumerable<SoftwareVersionItem> dataPackages)
        {
            foreach (var dataPackage in dataPackages)
            {
                Add(dataPackage);
            }
        }

        public void Clear()
        {
            dataPackagesView.InvokeIfNeeded(() => dataPackagesView.Rows.Clear());
        }
    }
}
