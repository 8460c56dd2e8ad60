/*
 * Declares a DataGridViewTextBoxColumn subclass, used by the grid's IMEI column, that adds no
 * members.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Forms
{
    using System.Windows.Forms;

    internal class OnlyDigitDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
    }
}
