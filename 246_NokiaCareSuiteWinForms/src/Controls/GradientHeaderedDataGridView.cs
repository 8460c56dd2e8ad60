/*
 * A data grid whose column headers are painted with a vertical gradient from
 * HeaderGradientStartColor to HeaderGradientEndColor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class GradientHeaderedDataGridView : DataGridView
    {
        public GradientHeaderedDataGridView()
        {
            EnableHeadersVisualStyles = false;
            HeaderGradientStartColor = Color.FromArgb(252, 252, 252);
            HeaderGradientEndColor = Color.FromArgb(226, 226, 226);
        }

        public Color HeaderGradientStartColor { get; set; }

        public Color HeaderGradientEndColor { get; set; }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex != -1 || e.CellBounds.Width <= 0 || e.CellBounds.Height <= 0)
            {
                return;
            }
            using (var brush = new LinearGradientBrush(e.CellBounds, HeaderGradientStartColor, HeaderGradientEndColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, e.CellBounds);
            }
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Background);
            e.Handled = true;
        }
    }
}
