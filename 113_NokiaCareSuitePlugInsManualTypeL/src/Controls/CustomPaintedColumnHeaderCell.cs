/*
 * Header cell that paints its own background, border, text and sort arrows, and lays out the
 * filter control of its owning DataGridViewFilteredColumn over the lower part of the header. The
 * two private properties read the filter control and the filter kind from the owning column. When
 * the cell has no grid or its column is of another type, they fall back to null and Filter.None.
 * The filter control is a child of the grid and is sized and placed inside Paint, so it follows
 * column resizing and scrolling only as the header is repainted.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    /// <summary>
    /// Custom extending class for the DataGridView column headers.
    /// Describes the style of the header cells, and drawing methods.
    /// </summary>
    public class CustomPaintedColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Gets the <see cref="Control"/> placed as a filtered control above the column's rows.
        /// </summary>
        private Control FilterControl
        {
            // Returns null while the cell has no grid or no column index (-1), and for any column
            // that is not a DataGridViewFilteredColumn.
            get
            {
                DataGridView owningGrid = DataGridView;
                if ((owningGrid != null) && (ColumnIndex >= 0))
                {
                    var filteredCol = owningGrid.Columns[ColumnIndex]
                                        as DataGridViewFilteredColumn;
                    if (filteredCol != null)
                    {
                        return filteredCol.FilterControl;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the type of the filter for named filtered column.
        /// </summary>
        private DataGridViewFilteredColumn.Filter FilterType
        {
            // Uses the same lookup as FilterControl, so both properties agree on when a filter
            // applies, with None as the fallback.
            get
            {
                DataGridView owningGrid = DataGridView;
                if ((owningGrid != null) && (ColumnIndex >= 0))
                {
                    var filteredCol = owningGrid.Columns[ColumnIndex]
                                        as DataGridViewFilteredColumn;
                    if (filteredCol != null)
                    {
                        return filteredCol.FilterType;
                    }
                }

                return DataGridViewFilteredColumn.Filter.None;
            }
        }

        /// <summary>
        /// Custom drawing method for the column headers cells.
        /// </summary>
        /// <param name="graphics">
        /// System.Drawing.Graphics
        /// </param>
        /// <param name="clipBounds">
        /// System.Drawing.Rectangle
        /// </param>
        /// <param name="cellBounds">
        /// System.Drawing.Rectangle
        /// </param>
        /// <param name="rowIndex">
        /// Row number
        /// </param>
        /// <param name="dataGridViewElementState">
        /// DataGridViewElementStates
        /// </param>
        /// <param name="value">
        /// Cell value
        /// </param>
        /// <param name="formattedValue">
        /// Formatted value
        /// </param>
        /// <param name="errorText">
        /// Error string if any
        /// </param>
        /// <param name="cellStyle">
        /// Cell style
        /// </param>
        /// <param name="advancedBorderStyle">
        /// DataGridViewAdvancedBorderStyle
        /// </param>
        /// <param name="paintParts">
        /// DataGridViewPaintParts
        /// </param>
        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Each pass paints only the named parts, and ContentBackground is left out of every
            // base call here and below; the sort arrows are drawn by hand further down instead.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Background);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Border);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);

            Control filterCtrl = FilterControl;
            if (filterCtrl != null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                    dataGridViewElementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentBackground);
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                        dataGridViewElementState, value, formattedValue, errorText,
                        cellStyle, advancedBorderStyle, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentBackground);
            }

            // The header text width, measured in the grid's font, decides whether there is room
            // beside the text for an arrow.
            SizeF headerTextWidth = graphics.MeasureString(OwningColumn.HeaderText, DataGridView.Font);

            // Arrows appear only when more than 15 pixels remain beside the text: a 120-px column
            // with 100-px text leaves 20 and gets an arrow, while a 110-px column with the same
            // text does not.
            if (OwningColumn.Width - headerTextWidth.Width > 15)
            {
                // Draw the triangle for a column sorted ascending manually, no built in functionality
                if (SortGlyphDirection == SortOrder.Ascending)
                {
                    // The 12x12 box starts 17 px in from the cell's right edge, leaving a 5-px
                    // margin, at y = 3 in the graphics' coordinates.
                    ControlPaint.DrawScrollButton(
                        graphics,
                        new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
                        ScrollButton.Up,
                        ButtonState.Flat);
                }

                // Same thing, draw the triangle for a column sorted descending manually
                if (SortGlyphDirection == SortOrder.Descending)
                {
                    ControlPaint.DrawScrollButton(
                        graphics,
                        new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
                        ScrollButton.Down,
                        ButtonState.Flat);
                }
            }

            if (filterCtrl != null)
            {
                DataGridViewFilteredColumn.Filter filter = FilterType;
                if (filter == DataGridViewFilteredColumn.Filter.TextBoxLikeFilter)
                {
                    int cellBottom = cellBounds.Bottom;

                    // The width is reduced by 4 here and by 3 more below, so the text box is 7 px
                    // narrower than the header. For a 100-px cell at x = 200 it is 93 px wide at x
                    // = 203.
                    var borderSize = this.Size;
                    borderSize.Width -= 4;

                    filterCtrl.Size = new Size(borderSize.Width - 3, borderSize.Height - 2);
                    // The box is anchored to the cell bottom, ending 8 px above it so the frame
                    // drawn below fits underneath.
                    filterCtrl.Location = new Point(cellBounds.Location.X + 3, cellBottom - filterCtrl.Height - 8);

                    var controlLocation = filterCtrl.Location;
                    // The frame extends 1 px left and right of the box, 3 px above it and 4 px
                    // below it (height + 7 minus the 3-px offset). The 93-px box at x = 203 gets a
                    // frame 95 px wide starting at x = 202.
                    var borderRect = new Rectangle(controlLocation.X - 1, filterCtrl.Location.Y - 3,
                                                    filterCtrl.Bounds.Width + 2, 
                                                    filterCtrl.Bounds.Height + 7);

                    // Inset by 1 px so that filling it keeps the frame line drawn by DrawBorder.
                    var borderRectInside = new Rectangle(borderRect.X + 1, borderRect.Y + 1,
                                                         borderRect.Width - 2, 
                                                         borderRect.Height - 2);
                                                                                      
                    // The frame is drawn first and its interior is then filled with the text box's
                    // back colour, so the borderless FlatTextBox appears to sit inside a padded
                    // field.
                    ControlPaint.DrawBorder(graphics, borderRect, DataGridView.GridColor,
                                            ButtonBorderStyle.Solid);

                    using (var backBrush = new SolidBrush(filterCtrl.BackColor))
                    {
                        graphics.FillRectangle(backBrush, borderRectInside);
                    }
                }
                else if (filter == DataGridViewFilteredColumn.Filter.ComboBoxLikeFilter)
                {
                    // The combo box is 7 px narrower than the header, like the text box. Its
                    // requested height is the header's, and it is placed 5 px above the cell
                    // bottom with a 1-px frame in the grid line colour around it.
                    int cellBottom = cellBounds.Bottom;

                    filterCtrl.Size = new Size(Size.Width - 7, Size.Height);
                    filterCtrl.Location = new Point(cellBounds.Location.X + 3, cellBottom - filterCtrl.Height - 5);

                    Point controlLocation = filterCtrl.Location;
                    var borderRect = new Rectangle(controlLocation.X - 1, filterCtrl.Location.Y - 1,
                                                    filterCtrl.Bounds.Width + 2, filterCtrl.Bounds.Height + 2);

                    ControlPaint.DrawBorder(graphics, borderRect, DataGridView.GridColor,
                                            ButtonBorderStyle.Solid);
                }
            }
        }
    }
}
