/*
 * The connection settings window: its data context is the EditConnection view model
 * (ConnectionSettingsViewModel) of the connection set in the IChangeConnectionSettingsContext; the
 * window closes when the view model sets CloseWizard.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace FuseUINext.Views
{
    /// <summary>
    /// Interaction logic for ConnectionSettingView.xaml
    /// </summary>
    [WindowExport(typeof(ConnectionSettingView), "EditConnection")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ConnectionSettingView : Window
    {
        public ConnectionSettingView()
        {
            InitializeComponent();
            this.DataContextChanged += this.HandleDataContextChanged;
        }

        private void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.NewValue as ConnectionSettingsViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += this.HandleViewModelPropertyChanged;
            }
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CloseWizard" && ((ConnectionSettingsViewModel)sender).CloseWizard == true)
            {
                this.Close();
            }
        }
    }
}
