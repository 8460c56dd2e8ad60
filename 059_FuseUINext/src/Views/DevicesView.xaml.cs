using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace FuseUINext.Views
{
    /// <summary>
    /// Interaction logic for DevicesView.xaml
    /// </summary>
    [Export(typeof(DevicesView))]
    public partial class DevicesView : UserControl
    {
        public DevicesView()
        {
            InitializeComponent();
        }

        [Import(typeof(DevicesViewModel))]
        public object Context
        {
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
