/*
 * Extends ComboBox with sorting in either direction and lookup of entries by their Name. Both
 * lookups cast every entry to CareSuiteComboBoxItem, so the list must contain only that type.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Nokia.CareSuite.WinForms.Controls
{
    public sealed class CareSuiteComboBox : ComboBox
    {
        #region Constructors
        public CareSuiteComboBox()
        {
        }
        #endregion

        #region Public Methods
        public void Sort(SortOrder sortOrder)
        {
            try
            {
                if (sortOrder != SortOrder.None)
                {
                    // Sorted makes the control order its entries ascending by its own comparison.
                    this.Sorted = true;

                    if (sortOrder != SortOrder.Ascending)
                    {
                        // The adapter wraps Items without copying, so Sort then Reverse reorder
                        // the entries themselves; for example A, C, B becomes A, B, C and then C,
                        // B, A.
                        ArrayList arrayList = ArrayList.Adapter(this.Items);
                        arrayList.Sort(new ItemTextComparer(this));
                        arrayList.Reverse();
                    }
                }
                else
                {
                    // Turning Sorted off leaves the current order as it is.
                    this.Sorted = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool ContainsItemByName(String name)
        {
            if (this.Items.Count == 0 || String.IsNullOrEmpty(name))
                return false;
            foreach (CareSuiteComboBoxItem item in this.Items)
            {
                // Equals is an ordinal, case-sensitive comparison, and the first matching entry
                // wins when names repeat.
                if (item.Name.Equals(name))
                    return true;
            }
            return false;
        }

        public object GetItemByName(String name)
        {
            if (this.Items.Count == 0 || String.IsNullOrEmpty(name))
                return null;
            foreach (CareSuiteComboBoxItem item in this.Items)
            {
                if (item.Name.Equals(name))
                    return item;
            }
            return null;
        }
        #endregion
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        private sealed class ItemTextComparer : IComparer
        {
            private readonly ComboBox owner;

            public ItemTextComparer(ComboBox owner)
            {
                this.owner = owner;
            }

            public int Compare(object x, object y)
            {
                return String.Compare(owner.GetItemText(x), owner.GetItemText(y), StringComparison.CurrentCulture);
            }
        }
    }
}
