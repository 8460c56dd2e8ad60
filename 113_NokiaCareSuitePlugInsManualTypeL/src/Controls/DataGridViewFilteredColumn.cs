/*
 * Text box column whose header can carry a filter input: FilterType chooses no control, a
 * borderless FlatTextBox, or a flat drop-down FlatComboBox. The column owns the filter control: it
 * creates the control when the type is set and adds it to the Controls of the grid the column
 * belongs to. It removes and disposes the control when the type changes, while
 * CustomPaintedColumnHeaderCell sizes and places it during header painting. Moving the column to
 * another grid moves the control with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    public class DataGridViewFilteredColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Stored as the column's FilterType; None yields no filter control.
        /// </summary>
        public enum Filter
        {
            None = 0,
            TextBoxLikeFilter = 1,
            ComboBoxLikeFilter = 2
        };

        private Filter filterType;
        private Control filterControl;        
        /// <summary>
        /// Grid the control was last added to. OnDataGridViewChanged needs it because DataGridView
        /// already points at the new grid when the change is reported.
        /// </summary>
        private DataGridView previousDataGridView;

        public DataGridViewFilteredColumn()
        {
            // Set CustomPaintedColumnHeaderCell as a HeaderCell
            HeaderCellCore = new CustomPaintedColumnHeaderCell();

            // With FilterType still None, this only clears state, so a new column has no filter
            // control until FilterType is set.
            ApplyHeaderCell();
        }

        /// <summary>
        /// Sets the type of the filter for the column.
        /// </summary>
        [Category("Filter")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Filter FilterType 
        {
            get { return filterType; }
            set
            {
                // Setting any value, even the current one, disposes the existing control and
                // builds a new one.
                filterType = value;
                ApplyHeaderCell();
            }
        }

        /// <summary>
        /// Gets the filter Control.
        /// </summary>
        [Category("Filter")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Control FilterControl
        {            
            get { return filterControl; }
        }

        public override object Clone()
        {
            var filteredClone = (DataGridViewFilteredColumn)base.Clone();
            // Assigning through the property makes the clone create and own a filter control of
            // its own.
            filteredClone.FilterType = filterType;

            return filteredClone;
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();

            // Detaches from the old grid before the new one is recorded; with null on either side
            // the helpers do nothing.
            DetachFilterControl(previousDataGridView);
            previousDataGridView = DataGridView;

            AttachFilterControl();
        }

        /// <summary>
        /// Creates a new customized control upon the <c>FilterType</c> value.
        /// </summary>
        private Control CreateFilterControl()
        {
            // Each control gets its own Font in pixel units (12 px here, 9 px for the combo box),
            // which ApplyHeaderCell disposes together with the control.
            if (FilterType == Filter.TextBoxLikeFilter)
            {
                var textBox = new FlatTextBox
                                  {
                                      BorderStyle = BorderStyle.None,
                                      Font = new Font(new FontFamily("Arial"), 12,
                                                            FontStyle.Regular, GraphicsUnit.Pixel, 0)
                                  };

                return textBox;
            }

            if (FilterType == Filter.ComboBoxLikeFilter)
            {
                var comboBox = new FlatComboBox
                                   {
                                       DropDownStyle = ComboBoxStyle.DropDownList,
                                       FlatStyle = FlatStyle.Flat,
                                       Font = new Font(new FontFamily("Arial"), 9, FontStyle.Regular,
                                                           GraphicsUnit.Pixel, 0)
                                   };

                return comboBox;
            }

            return null;
        }

        /// <summary>
        /// Attaches a new filter control to the <c>DataGridView</c>.
        /// </summary>
        private void AttachFilterControl()
        {
            var datagrid = DataGridView;
            if ((filterControl != null) && (datagrid != null))
            {
                // The Contains check stops repeated attaches, such as the one from
                // OnDataGridViewChanged, from adding the control twice.
                if (!datagrid.Contains(filterControl))
                {
                    datagrid.Controls.Add(filterControl);
                }
            }
        }

        /// <summary>
        /// Removes the filter control from the <c>DataGridView</c>.
        /// </summary>
        private void DetachFilterControl()
        {
            DetachFilterControl(DataGridView);
        }

        /// <summary>
        /// Removes the filter control from the <c>DataGridView</c>.
        /// </summary>
        /// <param name="dataGridView">
        /// DataGridView
        /// </param>
        private void DetachFilterControl(DataGridView dataGridView)
        {
            if ((filterControl != null) && (dataGridView != null))
            {
                dataGridView.Controls.Remove(filterControl);
            }
        }

        /// <summary>
        /// Applying the filter <c>Control</c> to the <c>filterControl</c>.
        /// </summary>
        private void ApplyHeaderCell()
        {
            // The order matters: remove the control from the grid, dispose it and its font, then
            // create and attach the replacement. The font is read before Dispose so it can still
            // be released.
            DetachFilterControl();
            if (filterControl != null)
            {
                var oldFont = filterControl.Font;
                filterControl.Dispose();
                oldFont.Dispose();
            }
            filterControl = CreateFilterControl();
            AttachFilterControl();
        }
    }
}
