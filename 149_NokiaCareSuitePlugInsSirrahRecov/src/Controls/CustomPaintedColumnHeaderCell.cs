/*
 * Paints a grid column header that can host a filter editor control. It paints the background,
 * border and text, and draws its own sort arrow when the text leaves room. It then sizes and
 * places the filter control at the bottom of the cell. The filter control and its type come from
 * the owning DataGridViewFilteredColumn, which adds the control to the grid. Because the layout
 * happens inside Paint, every repaint moves the control to follow the column's current bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.Controls
{
	public class CustomPaintedColumnHeaderCell : DataGridViewColumnHeaderCell
	{
		/// <summary>
		/// Found through the grid's column at ColumnIndex; null when the cell is not in a grid,
		/// ColumnIndex is negative, or the column is not a DataGridViewFilteredColumn.
		/// </summary>
		private Control FilterControl
		{
			get
			{
				DataGridView dataGridView = DataGridView;

				if (dataGridView != null && ColumnIndex >= 0)
				{
					var filteredColumn = dataGridView.Columns[ColumnIndex] as DataGridViewFilteredColumn;

					if (filteredColumn != null)
					{
						return filteredColumn.FilterControl;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Uses the same lookup as FilterControl, and falls back to Filter.None when there is no
		/// filtered column.
		/// </summary>
		private DataGridViewFilteredColumn.Filter FilterType
		{
			get
			{
				DataGridView dataGridView = DataGridView;

				if (dataGridView != null && ColumnIndex >= 0)
				{
					var filteredColumn = dataGridView.Columns[ColumnIndex] as DataGridViewFilteredColumn;

					if (filteredColumn != null)
					{
						return filteredColumn.FilterType;
					}
				}

				return DataGridViewFilteredColumn.Filter.None;
			}
		}

		protected override void Paint(
			Graphics graphics,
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
			// These three passes paint fixed parts; the paintParts argument is only used below,
			// and only when a filter control exists.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
				value, formattedValue, errorText, cellStyle, advancedBorderStyle,
				DataGridViewPaintParts.Background);
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
				value, formattedValue, errorText, cellStyle, advancedBorderStyle,
				DataGridViewPaintParts.Border);
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
				value, formattedValue, errorText, cellStyle, advancedBorderStyle,
				DataGridViewPaintParts.ContentForeground);

			Control filterControl = FilterControl;

			if (filterControl != null)
			{
				// With a filter control, everything but ContentBackground is painted again over
				// the passes above.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
					value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentBackground);
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
					value, formattedValue, errorText, cellStyle, advancedBorderStyle, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentBackground);
			}

			// Draw the sort arrow when there is room beside the header text
			SizeF titleSize = graphics.MeasureString(OwningColumn.HeaderText, DataGridView.Font);

			// The arrow is drawn 17 pixels in from the right edge. A 100-pixel column with
			// 80-pixel text leaves 20 > 15, so the arrow is drawn; with 90-pixel text it is
			// skipped.
			if (OwningColumn.Width - titleSize.Width > 15)
			{
				if (SortGlyphDirection == SortOrder.Ascending)
				{
					// A flat 12x12 scroll-button arrow at a fixed y of 3, ending 5 pixels short of
					// the cell's right edge.
					ControlPaint.DrawScrollButton(graphics,
						new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
						ScrollButton.Up,
						ButtonState.Flat);
				}
				else if (SortGlyphDirection == SortOrder.Descending)
				{
					ControlPaint.DrawScrollButton(graphics,
						new Rectangle(cellBounds.Location.X + cellBounds.Width - 17, 3, 12, 12),
						ScrollButton.Down,
						ButtonState.Flat);
				}
			}

			// Place the control at the bottom of the cell.
			if (filterControl != null)
			{
				// Only these two types get a layout; the column creates no control for
				// Filter.None.
				switch (FilterType)
				{
					case DataGridViewFilteredColumn.Filter.TextBoxLikeFilter:
						int yText = cellBounds.Bottom;
						// Size is the header cell's own size. For example, 100x40 gives a width of
						// 96, so the box becomes 93x38 at x+3, with its bottom 8 pixels above the
						// cell bottom.
						Size currentDataGridViewColumnTextBoxCellSize = Size;
						currentDataGridViewColumnTextBoxCellSize.Width -= 4;
						filterControl.Size = new Size(
							currentDataGridViewColumnTextBoxCellSize.Width - 3,
							currentDataGridViewColumnTextBoxCellSize.Height - 2);

						filterControl.Location = new Point(cellBounds.Location.X + 3, yText - filterControl.Height - 8);

						Point p = filterControl.Location;
						// The frame starts 1 pixel left and 3 pixels above the box and is 7 pixels
						// taller. Its inside, 1 pixel in on each side, is filled with the box's
						// back colour so the text box looks inset.
						var border =
							new Rectangle(p.X - 1, filterControl.Location.Y - 3, filterControl.Bounds.Width + 2, filterControl.Bounds.Height + 7);
						var fillTextBoxPortion =
							new Rectangle(border.X + 1, border.Y + 1, border.Width - 2, border.Height - 2);

						ControlPaint.DrawBorder(graphics, border, DataGridView.GridColor, ButtonBorderStyle.Solid);
						using (var fillBrush = new SolidBrush(filterControl.BackColor))
						{
							graphics.FillRectangle(fillBrush, fillTextBoxPortion);
						}
						return;

					case DataGridViewFilteredColumn.Filter.ComboBoxLikeFilter:
						int yCombo = cellBounds.Bottom;

						// Height is read back from filterControl after this, so the placement uses
						// whatever height the combo box actually takes.
						filterControl.Size = new Size(Size.Width - 7, Size.Height);
						filterControl.Location = new Point(cellBounds.Location.X + 3, yCombo - filterControl.Height - 5);
						Point cp = filterControl.Location;
						// A 1-pixel frame in the grid colour directly around the combo box.
						var cborder = new Rectangle(cp.X - 1, filterControl.Location.Y - 1,
							filterControl.Bounds.Width + 2, filterControl.Bounds.Height + 2);
						ControlPaint.DrawBorder(graphics, cborder, DataGridView.GridColor, ButtonBorderStyle.Solid);
						break;
				}
			}
		}
	}
}
