using System.Windows.Controls;

namespace FuseUINext.Views.AddConnectionWizard
{
    /// <summary>
    /// Interaction logic for ConnectionParametersPage.xaml
    /// </summary>
    public partial class ConnectionParametersPage : Page
    {
        public ConnectionParametersPage()
        {
            InitializeComponent();
        }
    }
}
