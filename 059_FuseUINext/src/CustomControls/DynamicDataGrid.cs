/*
 * A DataGrid whose columns follow a bound list of column names (the scan's parameter names); each
 * row is a string array, shown one element per column.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace FuseUINext.CustomControls
{
    public class DynamicDataGrid : DataGrid
    {
        public static readonly DependencyProperty ColumnHeadersProperty =
            DependencyProperty.Register("ColumnHeaders", typeof(IEnumerable<string>), typeof(DynamicDataGrid), new PropertyMetadata(ColumnHeadersChanged));

        public IEnumerable<string> ColumnHeaders
        {
            get { return (IEnumerable<string>)GetValue(ColumnHeadersProperty); }
            set { SetValue(ColumnHeadersProperty, value); }
        }

        private static void ColumnHeadersChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((DynamicDataGrid)dependencyObject).GenerateColumns((IEnumerable<string>)e.NewValue ?? new string[0]);
        }
    }
}
