/*
 * Read-only column whose new cells are DataGridViewProgressCell clones, so each row shows a
 * progress bar.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.Downloads.Controls
{
    sealed class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn()
        {
            CellTemplate = new DataGridViewProgressCell();
            ReadOnly = true;
        }
    }
}
