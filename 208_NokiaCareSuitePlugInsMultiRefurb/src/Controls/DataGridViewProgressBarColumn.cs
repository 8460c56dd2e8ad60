/*
 * A read-only grid column whose cells are progress bar cells, set up by installing one as its
 * template.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish.Controls
{
    internal sealed class DataGridViewProgressBarColumn : DataGridViewColumn
    {
        #region Constructors

        public DataGridViewProgressBarColumn()
        {
            CellTemplate = new DataGridViewProgressBarCell();
            ReadOnly = true;
        }

        #endregion
    }
}
