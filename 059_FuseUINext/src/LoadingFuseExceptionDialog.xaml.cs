/*
 * Shown at start-up when the Fuse connectivity server can't be loaded; its data context is a
 * LoadingFuseExceptionDialogViewModel with the message and the exception's details.
 */
using System.Windows;

namespace FuseUINext
{
    /// <summary>
    /// Interaction logic for LoadingFuseExceptionDialog.xaml
    /// </summary>
    public partial class LoadingFuseExceptionDialog : Window
    {
        public LoadingFuseExceptionDialog()
        {
            InitializeComponent();
        }
    }
}
