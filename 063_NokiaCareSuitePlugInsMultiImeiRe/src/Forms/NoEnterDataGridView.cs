/*
 * Grid that swallows the Enter key on both key down and key up, so Enter never reaches the base
 * handling or the KeyUp event subscribers. It also selects its last row on request.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    using System.Windows.Forms;

    internal class NoEnterDataGridView : DataGridView
    {
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyUp(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        internal void SelectLastRow()
        {
            if (Rows.Count > 0)
            {
                // GetLastRow with DataGridViewElementStates.None matches every row, so this is the
                // final row index. The Count check avoids a -1 index on an empty grid.
                Rows[Rows.GetLastRow(DataGridViewElementStates.None)].Selected = true;
            }
        }
    }
}
