/*
 * Draws a grid column header whose column can own a filter control, and places that control inside
 * the header while painting. Paint first draws the background, border and content foreground. When
 * the owning column is a DataGridViewFilteredColumn with a filter control, it paints again without
 * the content background. It then draws its own sort arrow if the header text leaves room. Last,
 * it sizes and moves the filter control to the bottom of the cell and draws a grid-coloured frame
 * around it. Because the layout happens in Paint, the filter control follows column resizes only
 * when the header is repainted.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
// Custom column header cell
public class CustomPaintedColumnHeaderCell : DataGridViewColumnHeaderCell
{
    // Provide access to the header's FilterControl
    private Control FilterControl
    {
        get
        {
            // The cell may not be in a grid yet, so each step falls back to null.
            DataGridView dataGridView = DataGridView;
            if (dataGridView != null)
            {
                // A negative ColumnIndex means the cell has no owning column, so there is no
                // column to look up.
                if (ColumnIndex >= 0)
                {
                    // Only DataGridViewFilteredColumn columns have a filter control; any other
                    // column type gives null.
                    if (dataGridView.Columns[ColumnIndex] is DataGridViewFilteredColumn filteredColumn)
                    {
                        return filteredColumn.FilterControl;
                    }
                }
            }
            return null;
        }
    }

    // Provide access to the header's FilterType
    private DataGridViewFilteredColumn.Filter FilterType
    {
        get
        {
            // Uses the same lookup chain as FilterControl, but falls back to Filter.None.
            DataGridView dataGridView = DataGridView;
            if (dataGridView != null)
            {
                if (ColumnIndex >= 0)
                {
                    if (dataGridView.Columns[ColumnIndex] is DataGridViewFilteredColumn filteredColumn)
                    {
                        return filteredColumn.FilterType;
                    }
                }
            }
            return DataGridViewFilteredColumn.Filter.None;
        }
    }

    // Paint
    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
        // Paint column header without text
        base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Background);
        base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.Border);
        base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.ContentForeground);

        // Do the normal paint for the header if filter control exists
        Control filterControl = FilterControl;
        // With no filter control, only the three parts painted above are drawn.
        if (filterControl != null)
        {
            // Paint the filter control
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentBackground);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentBackground);
        }

        // Text position
        var size = graphics.MeasureString(OwningColumn.HeaderText, DataGridView.Font);
        // Free width is the column width minus the measured header text. For example, a 100 px
        // column with 70 px of text leaves 30, which is above 15, so the arrow is drawn.
        var space = OwningColumn.Width - size.Width;
        if (space > 15.0)
        {
            // The arrow is 12x12 and sits 17 px in from the cell's right edge. Its top is fixed at
            // y = 3 rather than taken from cellBounds.Y.
            if (SortGlyphDirection == SortOrder.Ascending)
                ControlPaint.DrawScrollButton(graphics, new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12), ScrollButton.Up, ButtonState.Flat);
            else if (SortGlyphDirection == SortOrder.Descending)
                ControlPaint.DrawScrollButton(graphics, new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12), ScrollButton.Down, ButtonState.Flat);
        }

        // Place and style the filter control
        if (filterControl != null)
        {
            var filterType = FilterType;
            if (filterType == DataGridViewFilteredColumn.Filter.TextBoxLikeFilter)
            {
                int y = cellBounds.Bottom;

                // At the bottom of the cell aligned left minus some padding
                var filterSize = Size;
                // Size here is the cell's own size. The control ends up 7 px narrower than the
                // cell and 2 px shorter.
                filterSize.Width -= 4;
                filterControl.Size = new Size(filterSize.Width - 3, filterSize.Height - 2);
                // The vertical position reads filterControl.Height after the resize, so it uses
                // whatever height the text box actually accepted. It stays 3 px in from the cell's
                // left edge.
                filterControl.Location = new Point(cellBounds.Location.X + 3, y - filterControl.Height - 8);

                // We want a 1px border in the grid color around filterControl.
                var edgeRect = new Rectangle(filterControl.Location.X - 1, filterControl.Location.Y - 3, filterControl.Bounds.Width + 2, filterControl.Bounds.Height + 7);
                // The inset area is filled with the text box's back colour, so the padding around
                // the borderless box matches the box itself.
                var internalRect = new Rectangle(edgeRect.X + 1, edgeRect.Y + 1, edgeRect.Width - 2, edgeRect.Height - 2);
                ControlPaint.DrawBorder(graphics, edgeRect, DataGridView.GridColor, ButtonBorderStyle.Solid);
                using (var backBrush = new SolidBrush(filterControl.BackColor))
                {
                    graphics.FillRectangle(backBrush, internalRect);
                }
            }
            else if (filterType == DataGridViewFilteredColumn.Filter.ComboBoxLikeFilter)
            {
                int y = cellBounds.Bottom;

                // At the bottom of the cell aligned left minus some padding
                filterControl.Size = new Size(Size.Width - 7, Size.Height);
                // The combo box gets the full cell height as its requested size, but its bottom is
                // placed from the height it actually takes, 5 px above the cell bottom.
                filterControl.Location = new Point(cellBounds.Location.X + 3, y - filterControl.Height - 5);

                // We want a 1px border in the grid color around filterControl.
                var edgeRect = new Rectangle(filterControl.Location.X - 1, filterControl.Location.Y - 1, filterControl.Bounds.Width + 2, filterControl.Bounds.Height + 2);
                ControlPaint.DrawBorder(graphics, edgeRect, DataGridView.GridColor, ButtonBorderStyle.Solid);
            }
        }
        return;
    }
}
}
