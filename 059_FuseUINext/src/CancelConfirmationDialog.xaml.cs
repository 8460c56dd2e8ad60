using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;

namespace FuseUINext
{
    /// <summary>
    /// Interaction logic for Confirmation dialog
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CancelConfirmationDialog : Window
    {
        public CancelConfirmationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "No" - button click handler
        /// </summary>
        private void OnNoClick(object sender, RoutedEventArgs e) 
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// "Yes" - button click handler
        /// </summary>
        private void OnYesClick(object sender, RoutedEventArgs e) 
        {
            this.DialogResult = true;
        }
    }
}
