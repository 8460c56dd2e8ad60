/*
 * The grid the plug-in views place in their sections. It is a DataGridView that paints without
 * flicker.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls.Buttons
{
    /// <summary>
    /// Nokia CareSuite data grid view.
    /// </summary>
    public class CareSuiteDataGridView : DataGridView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CareSuiteDataGridView"/> class.
        /// </summary>
        public CareSuiteDataGridView()
        {
            DoubleBuffered = true;
        }
    }
}
