/*
 * The add-connection wizard window: its data context is the ConnectionWizardViewModel (exported
 * under its type's contract name), whose active page is shown in the frame; the pages share that
 * data context. The window closes when the view model sets CloseWizard.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Navigation;

namespace FuseUINext.Views
{
    /// <summary>
    /// Interaction logic for ConnectionWizardView.xaml
    /// </summary>
    [WindowExport(typeof(ConnectionWizardView), "FuseUINext.ConnectionWizardViewModel")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ConnectionWizardView : Window
    {
        public ConnectionWizardView()
        {
            InitializeComponent();
            this.PageFrame.LoadCompleted += this.HandlePageLoaded;
            this.DataContextChanged += this.HandleDataContextChanged;
        }

        private void HandlePageLoaded(object sender, NavigationEventArgs e)
        {
            var page = e.Content as FrameworkElement;
            if (page != null)
            {
                page.DataContext = this.DataContext;
            }
        }

        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as ConnectionWizardViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += this.HandleViewModelPropertyChanged;
            }
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CloseWizard" && ((ConnectionWizardViewModel)sender).CloseWizard == true)
            {
                this.Close();
            }
        }
    }
}
