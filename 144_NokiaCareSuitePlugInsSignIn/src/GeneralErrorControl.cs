using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SignIn
{
    /// <summary>
    /// Shows a sign-in error as a warning icon and one message, without the account recovery links
    /// of <see cref="SupplyChainErrorControl"/>.
    /// </summary>
    public partial class GeneralErrorControl : UserControl
    {
        public GeneralErrorControl()
        {
            InitializeComponent();
        }
    }
}
