/*
 * A status area: a Status header label above a fill-docked labeled progress control, which
 * ProgressBar exposes for plugins to drive.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    public partial class PlugInStatus : UserControl
    {

        #region ctor
        public PlugInStatus()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public properties
        public CareSuiteLabeledProgressControl ProgressBar
        { get { return this.careSuiteLabeledProgressControl; } }
        #endregion
    }
}
