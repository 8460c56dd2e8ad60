/*
 * Shows a collection of named parameter items in a two-column grid and writes user edits back into
 * those same items. SetParameters rebuilds one row per item and turns the value cell into a
 * drop-down when the item lists possible values. The cell-changed handler then finds the item by
 * the name in column 0, updates its Value and raises ParameterChanged with the whole collection.
 * Errors are attached to a row's value cell by parameter name, and RecommendedHeight sizes the
 * control to a capped number of rows. Property accessors re-run themselves on the UI thread when
 * called from another thread.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    /// <summary>
    /// Parameters grid control.
    /// </summary>
    internal partial class ParametersGrid : IParametersGrid
    {
        #region Fields

        /// <summary>
        /// Holds a reference to the caller's collection, not a copy, so row edits change its items
        /// in place. When it is null, nothing is shown and edits are ignored.
        /// </summary>
        private ICollection<DynamicDataItem> uiParameters;
        /// <summary>
        /// Caps how many rows RecommendedHeight counts; changing it does not resize the control by
        /// itself.
        /// </summary>
        private int rowsVisible = 5;

        #endregion // Fields

        #region IParametersGrid Members

        /// <inheritdoc />
        public ICollection<DynamicDataItem> Parameters
        {
            get
            {
                // On the UI thread this delegate re-enters the getter, where InvokeRequired is
                // false, so it returns the field.
                PropertyInvoker<ICollection<DynamicDataItem>> propertyGetter = delegate
                {
                    return Parameters;
                };

                if (InvokeRequired)
                {
                    return (ICollection<DynamicDataItem>)Invoke(propertyGetter);
                }

                return uiParameters;
            }

            set
            {
                MethodInvoker propertySetter = delegate
                {
                    SetParameters(value);
                };

                if (InvokeRequired)
                {
                    Invoke(propertySetter);
                }
                else
                {
                    SetParameters(value);
                }
            }
        }

        public int RowsVisible
        {
            get
            {
                PropertyInvoker<int> propertyGetter = delegate
                {
                    return rowsVisible;
                };

                if (InvokeRequired)
                {
                    return (int)Invoke(propertyGetter);
                }

                return rowsVisible;
            }

            set
            {
                // Re-enters this setter on the UI thread, which then takes the direct branch.
                MethodInvoker propertySetter = delegate
                {
                    RowsVisible = value;
                };

                if (InvokeRequired)
                {
                    Invoke(propertySetter);
                }
                else
                {
                    rowsVisible = value;
                }
            }
        }

        public int RecommendedHeight
        {
            get
            {
                // Whatever the control adds around the grid is kept, so the result is a height for
                // the whole control.
                int nonDataGridHeight = this.Height - ParametersDataGrid.Height;

                int dataGridEdgeSpace = ParametersDataGrid.Margin.Top + ParametersDataGrid.Margin.Bottom;
                int headerHeight = ParametersDataGrid.ColumnHeadersHeight;

                int usedRowsHeight = 0;

                // Sums real row heights for at most rowsVisible rows, so fewer rows give a shorter
                // height. Example: a control 300 high with a grid 276 high, top margin 5, header
                // 23 and eight rows of 22 with rowsVisible 5 gives 110 + 5 + 23 + 24 = 162.
                for (int i = 0; (i < rowsVisible) && (i < ParametersDataGrid.Rows.Count); i++)
                {
                    var row = ParametersDataGrid.Rows[i];
                    usedRowsHeight += row.Height;
                }

                return usedRowsHeight + dataGridEdgeSpace + headerHeight + nonDataGridHeight;
            }
        }

        /// <inheritdoc />
        int IParametersGrid.Height
        {
            get
            {
                // Lets interface callers apply RecommendedHeight to the control.
                return this.Height;
            }

            set
            {
                this.Height = value;
            }
        }

        /// <inheritdoc />
        public void SetParameterError(string parameterName, string errorMessage)
        {
            // The row is found by the name text in column 0; an unknown or empty name gives -1 and
            // nothing changes. The message goes on the value column, both as the error icon text
            // and as the tooltip.
            int parameterRowIndex = FindDataItemRowIndex(parameterName);
            if (parameterRowIndex >= 0 && parameterRowIndex < ParametersDataGrid.Rows.Count)
            {
                var cell = ParametersDataGrid[1, parameterRowIndex];
                cell.ErrorText = errorMessage;
                cell.ToolTipText = errorMessage;
            }
        }

        /// <inheritdoc />
        public void ClearParameterError(string parameterName)
        {
            // Null error text removes the cell's error marker.
            SetParameterError(parameterName, null);
        }

        #endregion // IParametersGrid Members

        #region Methods

        #region Event Handlers

        /// <summary>
        /// Handles the ParametersDataGridCellValue event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleParametersDataGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // if UI is being built, values are set programatically and we should ignore that
            if (Visible && (uiParameters != null) && (e.ColumnIndex == 1))
            {
                // The name comes from the read-only column 0 and the value from the edited cell,
                // both cast to string.
                var name = (string)ParametersDataGrid[0, e.RowIndex].Value;
                var value = (string)ParametersDataGrid[e.ColumnIndex, e.RowIndex].Value;

                var modifiedItem = FindDataItem(name);
                // The item is changed in place, so the collection sent with the event already
                // holds the new value.
                modifiedItem.Value = value;

                OnParameterChanged(modifiedItem);
            }
        }

        /// <summary>
        /// Handles the EditControlShowing event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// During initialization it would happen that if combo box contains an empty string, then there are more items in the list
        /// than we want. After selecting item -1 the area remains and does not disappear until value changed or is clicked again.
        /// </remarks>
        private void HandleEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Acts only when the editor shown is a drop-down for the current cell and is the
            // grid's active editing control.
            var comboBoxControl = e.Control as DataGridViewComboBoxEditingControl;
            var currentComboBoxCell = ParametersDataGrid.CurrentCell as DataGridViewComboBoxCell;
            if (comboBoxControl != null && currentComboBoxCell != null && ReferenceEquals(ParametersDataGrid.EditingControl, comboBoxControl))
            {
                // index 0 is always empty string item, if item is something else than empty - we need to select item -1
                if (currentComboBoxCell.Value == null || string.IsNullOrEmpty(currentComboBoxCell.Value as string))
                {
                    // With no current value, nothing is pre-selected in the drop-down list.
                    comboBoxControl.SelectedIndex = -1;
                }
            }
        }

        #endregion // Event Handlers

        /// <summary>
        /// Sets the parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        private void SetParameters(ICollection<DynamicDataItem> parameters)
        {
            uiParameters = parameters;
            // Old rows are dropped before the new collection is laid out, so a null collection
            // leaves an empty grid.
            ParametersDataGrid.Rows.Clear();

            if (uiParameters != null)
            {
                foreach (var parameter in uiParameters)
                {
                    // Row order follows the collection's enumeration order, and
                    // FindDataItemRowIndex relies on the names written here.
                    ParametersDataGrid.Rows.Add(new object[] { parameter.Key, parameter.Value });

                    // If this data item has a list of possible values, create a combo box cell
                    // and place it in the data grid.
                    if ((parameter.PossibleValues != null) && (parameter.PossibleValues.Count > 0))
                    {
                        var comboBoxCell = CreateComboBoxCell(parameter);

                        // Notice: we need to refer to the row _after_ the new row has been added
                        // We're dealing with the combo box cell of the value column, which has the index
                        // of 1
                        int rowIndex = ParametersDataGrid.Rows.Count - 1;
                        ParametersDataGrid[1, rowIndex] = comboBoxCell;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a <see cref="DataGridViewComboBoxCell"/> based on the given <see cref="DynamicDataItem"/> parameter.
        /// </summary>
        /// <param name="item">The dynamic data item.</param>
        /// <returns>A DataGridViewComboBoxCell instance.</returns>
        private DataGridViewComboBoxCell CreateComboBoxCell(DynamicDataItem item)
        {
            var comboBoxCell = new DataGridViewComboBoxCell()
            {
                DataSource = item.PossibleValues
            };

            // A value that is empty or not among the options is shown as an empty string. Example:
            // options A and B with value C gives an empty cell.
            if (string.IsNullOrEmpty(item.Value) || !item.PossibleValues.Contains(item.Value))
            {
                comboBoxCell.Value = string.Empty;
            }
            else
            {
                comboBoxCell.Value = item.Value;
            }

            return comboBoxCell;
        }

        /// <summary>
        /// Finds the data item.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>A data item or null if not found.</returns>
        private DynamicDataItem FindDataItem(string name)
        {
            // A linear scan returns the first item whose Key matches exactly (case-sensitive); a
            // null or empty name gives null.
            if (!string.IsNullOrEmpty(name))
            {
                foreach (var value in uiParameters)
                {
                    if (value.Key == name)
                    {
                        return value;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the data item row index.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>A data item index or -1 if not found.</returns>
        private int FindDataItemRowIndex(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                for (int i = 0; i < ParametersDataGrid.Rows.Count; i++)
                {
                    // Rows whose name cell is empty or not a string are skipped, and the first
                    // matching row wins.
                    string cellValue = ParametersDataGrid[0, i].Value as string;

                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        if (cellValue == name)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Called when [parameter changed].
        /// </summary>
        /// <param name="changedParameter">The changed parameter.</param>
        private void OnParameterChanged(DynamicDataItem changedParameter)
        {
            // Copying the handler first means a subscriber removed on another thread between the
            // check and the call cannot cause a call through null.
            var handler = ParameterChanged;
            if (handler != null)
            {
                // Sends the whole collection together with the changed item.
                handler(this, new ParameterChangedEventArgs(uiParameters, changedParameter));
            }
        }

        #endregion
    }
}
