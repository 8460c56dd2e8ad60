namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// The class manage addition and removing from software versions list.
    /// </summary>
    internal class DataPackageList : IDataPackageList
    {
        private const int ProductCodeId = 0;
        private const int VariantNameId = 1;
        private const int SoftwareVersionId = 2;

        private readonly Dictionary<string, SoftwareVersionItem> dataPackages;
        private readonly DataGridView dataPackagesView;
        private string oldSelectedRowValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataPackageList"/> class.
        /// </summary>
        /// <param name="dataPackagesView">View related to given collection.</param>
        public DataPackageList(DataGridView dataPackagesView)
        {
            this.dataPackagesView = dataPackagesView;
            this.dataPackages = new Dictionary<string, SoftwareVersionItem>();
        }

        /// <summary>
        /// Gets selected software version value.
        /// </summary>
        /// <value>Selected software version value.</value>
        public SoftwareVersionItem SelectedDataPackage
        {
            get
            {
                SoftwareVersionItem selected = null;

                dataPackagesView.InvokeIfNeeded(() =>
                {
                    if (dataPackagesView.SelectedRows.Count.Equals(0))
                    {
                        return;
                    }

                    var selectedRow = dataPackagesView.SelectedRows[0];

                    if (selectedRow != null)
                    {
                        string key = GetRowKey(selectedRow);

                        selected = this.dataPackages[key];
                    }
                });

                return selected;
            }
        }

        /// <summary>
        /// Save old selected package values.
        /// </summary>
        public void KeepSelectedPackageValue()
        {
            dataPackagesView.InvokeIfNeeded(() =>
            {
                if (dataPackagesView.SelectedRows.Count.Equals(0))
                {
                    return;
                }

                string oldKey = string.Empty;
                foreach (DataGridViewCell cell in dataPackagesView.SelectedRows[0].Cells)
                {
                    oldKey += cell.Value.ToString();
                }

                oldSelectedRowValue = oldKey;
            });
        }

        /// <summary>
        /// Set previously selected package.
        /// </summary>
        public void SetOldSelectedPackage()
        {
            dataPackagesView.InvokeIfNeeded(() =>
            {
                foreach (DataGridViewRow row in dataPackagesView.Rows)
                {
                    string keyNew = string.Empty;

                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        keyNew += cell.Value.ToString();
                    }

                    if (keyNew.Equals(oldSelectedRowValue))
                    {
                        dataPackagesView.Rows[row.Index].Selected = true;
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Adds the specified list of software version items to the list.
        /// </summary>
        /// <param name="dataPackages">The list of software version data to add.</param>
        public void Add(IEnumerable<SoftwareVersionItem> dataPackages)
        {
            dataPackagesView.InvokeIfNeeded(() =>
            {
                foreach (SoftwareVersionItem dataPackage in dataPackages)
                {
                    Add(dataPackage);
                }
            });
        }

        /// <summary>
        /// Adds the specified software version item to the list.
        /// if the item already exists on the list, this method should be silent. Item duplication is not permitted.
        /// </summary>
        /// <param name="item">The software version data to add.</param>
        public void Add(SoftwareVersionItem item)
        {
            dataPackagesView.InvokeIfNeeded(() =>
            {
                string key = string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}{1}{2}{3}",
                        item.ProductCode,
                        item.VariantName,
                        item.Version, 
                        item.Value);

                if (this.dataPackages.ContainsKey(key))
                {
                    return;
                }

                SoftwareVersionItem swvItem = new SoftwareVersionItem(item.ProductCode, item.VariantName, item.Version, item.VariantVersion, item.Value);
                this.dataPackages.Add(key, swvItem);

                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dataPackagesView, item.ProductCode, item.VariantName, item.Version);

                if (item.Value != null)
                {
                    row.Cells[ProductCodeId].ToolTipText = item.Value.ToString();
                    row.Cells[VariantNameId].ToolTipText = item.Value.ToString();
                    row.Cells[SoftwareVersionId].ToolTipText = item.Value.ToString();
                }

                dataPackagesView.Rows.Add(row);
            });
        }

        /// <summary>
        /// Clears all items from the list.
        /// </summary>
        public void Clear()
        {
            dataPackagesView.InvokeIfNeeded(() =>
            {
                var dataPackagesCount = dataPackages.Count;
                if (dataPackagesCount.Equals(0))
                {
                    if (dataPackagesView.Rows.Count.Equals(0))
                    {
                        return;
                    }
                }

                dataPackages.Clear();
                dataPackagesView.Rows.Clear();
            });
        }

        /// <summary>
        /// Removes the specified software version item from the list.
        /// </summary>
        /// <param name="item">The software version item to remove.</param>
        /// <returns>True if item has been removed from the list, false otherwise.</returns>
        public bool Remove(SoftwareVersionItem item)
        {
            var removed = false;

            dataPackagesView.InvokeIfNeeded(() =>
            {
                string key = string.Format(
                        CultureInfo.InvariantCulture,
                        "{0}{1}{2}{3}",
                        item.ProductCode,
                        item.VariantName,
                        item.Version,
                        item.Value);

                removed = this.dataPackages.Remove(key);

                if (removed)
                {
                    foreach (DataGridViewRow row in dataPackagesView.Rows)
                    {
                        string rowKey = GetRowKey(row);

                        if (rowKey.Equals(key))
                        {
                            dataPackagesView.Rows.Remove(row);
                            break;
                        }
                    }
                }
            });

            return removed;
        }

        /// <summary>
        /// Builds the dictionary key of the package shown in the given row.
        /// </summary>
        /// <param name="row">The row showing the package.</param>
        /// <returns>The key under which the package is stored.</returns>
        private static string GetRowKey(DataGridViewRow row)
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}{1}{2}{3}",
                    row.Cells[ProductCodeId].Value,
                    row.Cells[VariantNameId].Value,
                    row.Cells[SoftwareVersionId].Value,
                    row.Cells[ProductCodeId].ToolTipText);
        }
    }
}
