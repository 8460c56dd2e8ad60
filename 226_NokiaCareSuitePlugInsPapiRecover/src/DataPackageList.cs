/*
 * The list of data packages that the recovery view and the online data packages dialog show: a
 * grid with the product code, variant and software version of each package, the package kept in
 * the row. The presenters call it from worker threads, so each call runs on the grid's thread.
 */
namespace Nokia.CareSuite.PlugIns.PapiRecovery
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal sealed class DataPackageList : IDataPackageList
    {
        private SoftwareVersionItem keptSelection;

        public DataPackageList()
        {
            View = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.Color.White,
            };
            View.Columns.Add("ProductCode", "Product code");
            View.Columns.Add("VariantName", "Variant");
            View.Columns.Add("Version", "Software version");
        }

        public DataGridView View { get; private set; }

        public SoftwareVersionItem SelectedDataPackage
        {
            get
            {
                SoftwareVersionItem selected = null;
                Do(() => selected = View.SelectedRows.Count == 0 ? null : (SoftwareVersionItem)View.SelectedRows[0].Tag);
                return selected;
            }
        }

        public void KeepSelectedPackageValue()
        {
            keptSelection = SelectedDataPackage;
        }

        public void SetOldSelectedPackage()
        {
            Do(() =>
            {
                foreach (DataGridViewRow row in View.Rows)
                {
                    var item = (SoftwareVersionItem)row.Tag;
                    row.Selected = keptSelection != null && Equals(item.Value, keptSelection.Value)
                        && item.ProductCode == keptSelection.ProductCode && item.Version == keptSelection.Version;
                }
            });
        }

        public void Add(SoftwareVersionItem dataPackage)
        {
            Do(() =>
            {
                int index = View.Rows.Add(dataPackage.ProductCode, dataPackage.VariantName, dataPackage.Version);
                View.Rows[index].Tag = dataPackage;
                View.Rows[index].Cells[0].ToolTipText = Convert.ToString(dataPackage.Value);
            });
        }

        public void Add(IEnumerable<SoftwareVersionItem> dataPackages)
        {
            Do(() =>
            {
                foreach (var dataPackage in dataPackages)
                {
                    Add(dataPackage);
                }
            });
        }

        public bool Remove(SoftwareVersionItem dataPackage)
        {
            bool removed = false;
            Do(() =>
            {
                foreach (DataGridViewRow row in View.Rows)
                {
                    if (row.Tag == dataPackage)
                    {
                        View.Rows.Remove(row);
                        removed = true;
                        return;
                    }
                }
            });
            return removed;
        }

        public void Clear()
        {
            Do(() => View.Rows.Clear());
        }

        private void Do(MethodInvoker action)
        {
            if (View.InvokeRequired)
            {
                View.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
