/*
 * A user control exported to MEF, whose bindings get their data from the imported
 * ConnectionsViewViewModel export through Context.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Nokia.Fuse;

namespace FuseUINext.Views
{
    /// <summary>
    /// Interaction logic for ConnectionsView.xaml
    /// </summary>
    [Export(typeof(ConnectionsView))]
    public partial class ConnectionsView : UserControl
    {
        public ConnectionsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF satisfies this import on composition, putting the view model into DataContext, so
        /// bindings stay empty until then.
        /// </summary>
        [Import(typeof(ConnectionsViewViewModel))]
        public object Context
        {
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }     
    }
}
