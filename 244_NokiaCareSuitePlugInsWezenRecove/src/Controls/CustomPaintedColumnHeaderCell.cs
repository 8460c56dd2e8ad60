namespace Nokia.CareSuite.PlugIns.WezenRecovery.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This class allows us to paint a column header cell style, which we want to character differences
    /// between other cell si the table. The header covers both filtering as well as normal mode.
    /// It means, that header will paint proper look down to the type of the <see cref="DataGridViewFilteredColumn"/>
    /// defined for this column. It also paints the sort glyph.
    /// </summary>
    public class CustomPaintedColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Gets the control of current <see cref="DataGridViewFilteredColumn"/> type, associated
        /// with this column.
        /// If column is not of type <see cref="DataGridViewFilteredColumn"/> - returnes null.
        /// </summary>
        private Control FilterControl
        {
            get
            {
                var owner = DataGridView;
                if (owner != null && ColumnIndex >= 0)
                {
                    var column = owner.Columns[ColumnIndex] as DataGridViewFilteredColumn;
                    if (column != null)
                        return column.FilterControl;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="DataGridViewFilteredColumn.Filter"/> type, defined in the column
        /// assigned to current table.
        /// If column does not have defined filter - returns <see cref="DataGridViewFilteredColumn.Filter.None"/>
        /// </summary>
        private DataGridViewFilteredColumn.Filter FilterType
        {
            get
            {
                var owner = DataGridView;
                if (owner != null && ColumnIndex >= 0)
                {
                    var column = owner.Columns[ColumnIndex] as DataGridViewFilteredColumn;
                    if (column != null)
                        return column.FilterType;
                }
                return DataGridViewFilteredColumn.Filter.None;
            }
        }

        /// <summary>
        /// This method let us paint cell.
        /// </summary>
        /// <param name="graphics">Graphics where we are painting.</param>
        /// <param name="clipBounds">Bounds, within which we are painting.</param>
        /// <param name="cellBounds">Bounds of the painted cell.</param>
        /// <param name="rowIndex">Row index, for which we are painting.</param>
        /// <param name="dataGridViewElementState">State of the element (not used).</param>
        /// <param name="value">Value of the cell (not used).</param>
        /// <param name="formattedValue">Formatted value of the cell (not used).</param>
        /// <param name="errorText">Error output (not used).</param>
        /// <param name="cellStyle">Style of the cell (not used, theme style used).</param>
        /// <param name="advancedBorderStyle">Advanced cell border style definition (not used).</param>
        /// <param name="paintParts">Enumeration of cell parts to be painted.</param>
        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds,
                                      Rectangle cellBounds,
                                      int rowIndex,
                                      DataGridViewElementStates dataGridViewElementState,
                                      object value,
                                      object formattedValue,
                                      string errorText,
                                      DataGridViewCellStyle cellStyle,
                                      DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            // Paint cell background
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Background);
            // Paint cell border
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Border);
            // Paint cell content (text)
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);

            // Paint filter control (if any)
            var control = FilterControl;
            if (control != null)
            {
                // paint filter background and borders
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentBackground);
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentBackground);
            }

            // do not paint sort glyph, if not enough space is left in cell
            var textSize = graphics.MeasureString(OwningColumn.HeaderText, DataGridView.Font);
            if ((OwningColumn.Width - textSize.Width) > 15)
            {
                // paint sort glyph (if needed)
                if (SortGlyphDirection == SortOrder.Ascending)
                {
                    ControlPaint.DrawScrollButton(graphics, new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
                                                                         ScrollButton.Up, ButtonState.Flat);
                }
                else if (SortGlyphDirection == SortOrder.Descending)
                {
                    ControlPaint.DrawScrollButton(graphics, new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
                                                                         ScrollButton.Down, ButtonState.Flat);
                }
            }

            // paint filter border, if filter defined for this column
            if (control != null)
            {
                switch (FilterType)
                {
                    case DataGridViewFilteredColumn.Filter.TextBoxLikeFilter:
                        {
                            // bottom of cell
                            var cellBottom = cellBounds.Bottom;

                            // decrese cell's length by 4
                            // because offset define insertion rules (2 points each side)
                            var size = Size;
                            size.Width -= 4;

                            // set filter control to have appropriate size
                            control.Size = new Size(size.Width-3, size.Height-2);

                            // set filter control proper location
                            control.Location = new Point(cellBounds.Location.X+3, cellBottom - control.Height - 8);

                            // calculate rectangles for borders
                            var loc = control.Location;
                            var outerRectangle = new Rectangle(loc.X - 1, control.Location.Y - 3, control.Bounds.Width + 2, control.Bounds.Height + 7);
                            var innerRectangle = new Rectangle(outerRectangle.X + 1, outerRectangle.Y + 1, outerRectangle.Width - 2, outerRectangle.Height - 2);

                            // paint coresponding borders (outer and inner)
                            ControlPaint.DrawBorder(graphics, outerRectangle, DataGridView.GridColor, ButtonBorderStyle.Solid);
                            using (var backBrush = new SolidBrush(control.BackColor))
                            {
                                graphics.FillRectangle(backBrush, innerRectangle);
                            }
                        }
                        break;
                    case DataGridViewFilteredColumn.Filter.ComboBoxLikeFilter:
                        {
                            // bottom of cell
                            var cellBottom = cellBounds.Bottom;
                            
                            // decrease the width of the control to leave space for its borders
                            control.Size = new Size(Size.Width - 7, Size.Height);

                            // set filter control proper location
                            control.Location = new Point(cellBounds.Location.X+3, cellBottom - control.Height - 5);

                            // calculate rectangle for border
                            // paint coresponding borders
                            var outerRectangle = new Rectangle(control.Location.X - 1, control.Location.Y - 1, control.Bounds.Width + 2, control.Bounds.Height + 2);
                            ControlPaint.DrawBorder(graphics, outerRectangle, DataGridView.GridColor, ButtonBorderStyle.Solid);
                        }
                        break;
                }
            }
        }
    }
}
