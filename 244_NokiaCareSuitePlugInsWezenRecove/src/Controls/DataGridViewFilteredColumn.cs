namespace Nokia.CareSuite.PlugIns.WezenRecovery.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This allows us to define new <see cref="DataGridView"/> column, with special style.
    /// In addition, column comes with assigned filter control, like <see cref="TextBox"/> or
    /// <see cref="ComboBox"/>, which are actually already drawn and prepared to be placed under
    /// header cell.
    /// </summary>
    public class DataGridViewFilteredColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Enumerates posssible filter types.
        /// </summary>
        public enum Filter
        {
            /// <summary>
            /// Default, no filter define, default paint style defined.
            /// </summary>
            None,
            /// <summary>
            /// Text filter defined.
            /// </summary>
            TextBoxLikeFilter,
            /// <summary>
            /// ComboBox-like filter defined.
            /// </summary>
            ComboBoxLikeFilter
        }

        /// <summary>
        /// Stores information about type of the filter defined on this column.
        /// </summary>
        private Filter filterType;

        /// <summary>
        /// Stores the reference to the filter control dependant on this filter column.
        /// </summary>
        private Control filterControl;

        /// <summary>
        /// Stores previous data grid view associated with this column.
        /// </summary>
        private DataGridView previousDataGridView;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridViewFilteredColumn"/> class.
        /// </summary>
        public DataGridViewFilteredColumn()
            : base()
        {
            HeaderCellCore = new CustomPaintedColumnHeaderCell();
            ApplyHeaderCell();
        }

        /// <summary>
        /// Gets or sets the type of the filter assigned to this column.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Filter")]
        public Filter FilterType
        {
            get { return filterType; }
            set 
            {
                filterType = value;
                ApplyHeaderCell();
            }
        }

        /// <summary>
        /// Gets the filter control assigned to this column.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Category("Filter")]
        public Control FilterControl { get { return filterControl; } }

        /// <summary>
        /// Performs coning of this object.
        /// </summary>
        /// <returns>Created clon.</returns>
        public override object Clone()
        {
            var column = ((DataGridViewFilteredColumn)base.Clone());
            column.FilterType = filterType;
            return column;
        }

        /// <summary>
        /// Catches the DataGridView assign.
        /// </summary>
        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            DetachFilterControl(previousDataGridView);
            previousDataGridView = DataGridView;
            AttachFilterControl();
        }

        /// <summary>
        /// Creates filter control instance, matching current <see cref="FilterType"/> type.
        /// </summary>
        /// <returns>Filter control instance or null, if not defined.</returns>
        private Control CreateFilterControl()
        {
            Control control;
            switch(FilterType)
            {
                case Filter.TextBoxLikeFilter:
                    control = new FlatTextBox()
                    {
                        BorderStyle = BorderStyle.None,
                        Font = new Font(new FontFamily("Arial"), 12, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)))
                    };
                    return control;
                case Filter.ComboBoxLikeFilter:
                    control = new FlatComboBox()
                    {
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        FlatStyle = FlatStyle.Flat,
                        Font = new Font(new FontFamily("Arial"), 9, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)))
                    };
                    return control;
            }
            return null;
        }

        /// <summary>
        /// Attaches filter control to the current table.
        /// </summary>
        private void AttachFilterControl()
        {
            var owner = DataGridView;
            if (filterControl != null
                && owner != null
                && !owner.Contains(filterControl))
            {
                owner.Controls.Add(filterControl);
            }
        }
        
        /// <summary>
        /// Detaches filter control from current table.
        /// </summary>
        private void DetachFilterControl()
        {
            DetachFilterControl(DataGridView);
        }

        /// <summary>
        /// Removes filter control from specific dat grid view.
        /// </summary>
        /// <param name="dataGridView">Grid view from which filter control should be removed.</param>
        private void DetachFilterControl(DataGridView dataGridView)
        {
            if (filterControl != null && dataGridView != null)
            {
                dataGridView.Controls.Remove(filterControl);
            }
        }

        /// <summary>
        /// Applies new header style refering to current filter type.
        /// </summary>
        private void ApplyHeaderCell()
        {
            // detach old control
            DetachFilterControl();
            DisposeFilterControl();

            // create new control for this cell
            filterControl = CreateFilterControl();

            // attach new control to the data grid
            AttachFilterControl();
        }

        /// <summary>
        /// Releases the current filter control and its font.
        /// </summary>
        private void DisposeFilterControl()
        {
            if (filterControl != null)
            {
                var font = filterControl.Font;
                filterControl.Dispose();
                font.Dispose();
                filterControl = null;
            }
        }

        /// <summary>
        /// Releases resources used by this column.
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachFilterControl();
                DisposeFilterControl();
            }
            base.Dispose(disposing);
        }
    }
}
