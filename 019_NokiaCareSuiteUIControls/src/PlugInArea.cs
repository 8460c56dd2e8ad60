/*
 * Plug-in container whose PlugInName reads and writes the title shown by its header control. The
 * header, the white content panel and the button bar are created and docked by InitializeComponent
 * in the constructor.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Nokia.CareSuite.UI.Controls
{
    /// <summary>
    /// Container for plug-ins.
    /// </summary>
    public partial class PlugInArea : UserControl
    {
        public string PlugInName
        {
            get
            {
                return plugInHeaderControl1.HeaderTitle;
            }

            set
            {
                plugInHeaderControl1.HeaderTitle = value;
            }
        }
        public PlugInArea()
        {
            InitializeComponent();
        }
    }
}
