/*
 * View model of the main window. It switches the displayed content between the connections and
 * devices views and opens the About and remote-connection dialogs. It changes which service the
 * application talks to by starting a new copy of its own executable with a URL argument and then
 * shutting the current application down. Whether the service is local is decided once in the
 * constructor from an empty server address. That decision fixes both the window title and which of
 * the two connect commands can execute.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using FuseUINext.Properties;
using FuseUINext.Views;

namespace FuseUINext
{
    [Export(typeof(MainWindowViewModel))]
    public class MainWindowViewModel : ViewModelBase
    {
        private readonly FrameworkElement connectionsView;
        private readonly string mainWindowTitle;
        private readonly FrameworkElement devicesView;
        private readonly ICommunicationService communicationService;
        private readonly IWindowManager windowManager;
        private FrameworkElement activeContent;

        [ImportingConstructor]
        public MainWindowViewModel([Import(typeof(ConnectionsView))] FrameworkElement connectionsView,
                                   [Import(typeof(DevicesView))] FrameworkElement devicesView,
                                   ICommunicationService communicationService,
                                   IWindowManager windowManager)
        {
            this.communicationService = communicationService;
            // A null or empty FuseServerAddress counts as a local service. The flag is captured by
            // the command predicates below, so their CanExecute results never change for this
            // instance.
            var isLocalFuseServiceRunning = String.IsNullOrEmpty(this.communicationService.FuseServerAddress);
        
            this.connectionsView = connectionsView;
            this.devicesView = devicesView;
            this.windowManager = windowManager;

            // Navigation, close and About can always execute; ChangeView filters its parameter
            // itself.
            NavigateCommand = new ParametrizedRelayCommand(ChangeView, _ => true);
            CloseApplicationCommand = new RelayCommand(CloseApplication, () => true);
            ShowAboutWindowCommand = new RelayCommand(ShowAbout, () => true);
            ConnectToRemoteFuseServiceCommand = new RelayCommand(ConnectToRemoteFuseService, () => isLocalFuseServiceRunning);
            ConnectToLocalFuseServiceCommand = new RelayCommand(ConnectToLocalFuseService, () => !isLocalFuseServiceRunning);

            // The connections view is shown first; going through the property raises the
            // ActiveContent change notification because the field starts out null.
            ActiveContent = connectionsView;

            // For a remote address A, the title gets " @A" appended; for a local service, the
            // resource title is used unchanged.
            var fuseEndpointAddress = isLocalFuseServiceRunning
                                      ? String.Empty
                                      : " @" + this.communicationService.FuseServerAddress;

            mainWindowTitle = Resources.MainWindowTitile + fuseEndpointAddress;
        }

        public ICommand NavigateCommand { get; private set; }

        public FrameworkElement ActiveContent
        {
            get
            {
                return activeContent;
            }
            set
            {
                // Assigning the view that is already active raises no notification.
                if ((activeContent != value))
                {
                    activeContent = value;
                    OnPropertyChanged("ActiveContent");
                }
            }
        }

        public string MainWindowTitle
        {
            get
            {
                return mainWindowTitle;
            }
        }

        public ICommand CloseApplicationCommand { get; private set; }
        public ICommand ShowAboutWindowCommand { get; private set; }
        public ICommand ConnectToRemoteFuseServiceCommand { get; private set; }
        public ICommand ConnectToLocalFuseServiceCommand { get; private set; }

        private void ConnectToRemoteFuseService()
        {
            using (var connectionContext = windowManager.CreateWindow<ConnectToRemoteFuseDialog>())
            {
                var dialog = connectionContext.Value;
                var dialogResult = dialog.ShowDialog();
                // A dialog that is cancelled or closed (a false or null result) leaves the current
                // connection untouched.
                if (!dialogResult.HasValue || !dialogResult.Value) { return; }

                var fuseServiceUrl = dialog.FuseServiceUrlTextBox.Text;
                // Entering the address already in use does nothing. Only the entered text is
                // trimmed for this comparison; the text exactly as typed is passed to the new
                // process.
                if (fuseServiceUrl.Trim() == communicationService.FuseServerAddress) { return; }

                // The replacement process is started before this one shuts down.
                StartFuseProcess(fuseServiceUrl);
                CloseApplication();
            }
        }

        private void ConnectToLocalFuseService()
        {
            // Passes an empty URL, which matches the empty address that the constructor treats as
            // a local service.
            StartFuseProcess(string.Empty);
            CloseApplication();
        }

        private void ShowAbout()
        {
            using (var aboutContext = windowManager.CreateWindow<AboutDialog>())
            {
                var dialog = aboutContext.Value;
                dialog.ShowDialog();
            }
        }

        private void CloseApplication()
        {
            Application.Current.Shutdown();
        }

        private void StartFuseProcess(string fuseServiceUrl)
        {
            // Relaunches the executing assembly with "-url <url> -procId <current id>". For a
            // local service this gives "-url  -procId 4321", so the new instance receives the
            // address and the id of the process that launched it.
            var startInfo = new ProcessStartInfo(Assembly.GetExecutingAssembly().Location,
                                                 "-url " + fuseServiceUrl + " -procId " + Process.GetCurrentProcess().Id);
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }

        private void ChangeView(object view)
        {
            // Parameters that are not strings, and names other than Connections and Devices, are
            // ignored and leave the active view unchanged.
            var viewName = view as string;
            if (viewName == null) return;
            switch (viewName)
            {
                case "Connections":
                    ActiveContent = connectionsView;
                    break;

                case "Devices":
                    ActiveContent = devicesView;
                    break;
            }
        }
    }
}
