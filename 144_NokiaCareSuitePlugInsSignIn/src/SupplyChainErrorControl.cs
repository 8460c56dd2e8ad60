/*
 * Hosts the sign-in error panel whose labels, links and warning icon InitializeComponent builds.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    public partial class SupplyChainErrorControl : UserControl
    {
        public SupplyChainErrorControl()
        {
            InitializeComponent();
        }
    }
}
