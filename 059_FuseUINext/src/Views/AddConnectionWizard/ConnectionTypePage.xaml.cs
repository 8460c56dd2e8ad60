/*
 * Code-behind for the connection type page of the add-connection wizard; it only loads the page's
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace FuseUINext.Views.AddConnectionWizard
{
    /// <summary>
    /// Interaction logic for ConnectionTypePage.xaml
    /// </summary>
    public partial class ConnectionTypePage : Page
    {
        public ConnectionTypePage()
        {
            InitializeComponent();
        }
    }
}
