/*
 * Rebuilds a DynamicDataGrid's columns from a list of header names, binding each text column to a
 * row indexer by position.
 */
using System.Collections.Generic;
 using System.Windows.Controls;
 using System.Windows.Data;

namespace FuseUINext.CustomControls
{
    public static class DynamicDataGridExtensions
    {
        public static void GenerateColumns(this DynamicDataGrid dataGrid, IEnumerable<string> columns)
        {
            dataGrid.Columns.Clear();
            // i is incremented after each use, so headers A, B, C bind to the paths [0], [1], [2];
            // row items are read through an integer indexer in column order.
            var i = 0;
            foreach (var column in columns)
            {
                dataGrid.Columns.Add(new DataGridTextColumn
                    {
                        Header = column,
                        Binding = new Binding(string.Format("[{0}]", i++))
                    });
            }
        }
    }
}
