/*
 * The about dialog, exported through WindowExport so that it gets the AboutViewModel as its data
 * context.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace FuseUINext
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    [WindowExport(typeof(AboutDialog), "AboutViewModel")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            InitializeComponent();
        }
    }
}
