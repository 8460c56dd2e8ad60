/*
 * A window exported through WindowExport under the key ConnectToRemoteFuseService, with a new
 * instance per import, whose only input is a text box.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace FuseUINext
{
    /// <summary>
    /// Interaction logic for ConnectToRemoteFuseDialog.xaml
    /// </summary>
    [WindowExport(typeof(ConnectToRemoteFuseDialog), "ConnectToRemoteFuseService")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ConnectToRemoteFuseDialog : Window
    {
        public ConnectToRemoteFuseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Callback for when OK button is clicked on Dialog, hides the Dialog
        /// with TRUE result value
        /// </summary>
        private void HandleOKButtonClicked(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }
    }
}
