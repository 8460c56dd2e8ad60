/*
 * The application's main window; its content is the view that the MainWindowViewModel makes
 * active (connections or devices). It is the root owner of the windows that WindowManager opens.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace FuseUINext
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    [Export(typeof(MainWindow))]
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
