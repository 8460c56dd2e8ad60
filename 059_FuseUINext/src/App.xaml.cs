/*
 * Starts the connection manager: one session at a time (a second start brings the running one's
 * main window to the front; a restart for another Fuse server waits for the old session to end),
 * connects to the Fuse connectivity server (the local one, or the remote one given with "-url"),
 * puts the Fuse services, the dispatcher and the factories that take the container into the
 * composition container, and shows the main window with its view model.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Interop;

using Nokia.Fuse;

namespace FuseUINext
{
  public partial class App
  {
    private const string SessionName = "FuseUINext.Session";
    private const string MainWindowChannelName = "FuseUINext.MainWindow";

    private SessionMutex sessionMutex;
    private IProcessCommunication processCommunication;

    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);

      this.sessionMutex = new SessionMutex(SessionName);
      if (!this.sessionMutex.Created)
      {
        using (var runningSession = new ProcessCommunication(MainWindowChannelName))
        {
          runningSession.ReserveForReading();
          new SystemHelper().BringWindowToFront(runningSession.ReadMainWindowHandle());
        }

        this.Shutdown();
        return;
      }

      var commandParameters = CommandParameters.FromStringArray(e.Args);
      FuseService fuseService;
      ConnectionManagement connectionManagement;
      ProductServices productServices;
      try
      {
        fuseService = new FuseService(commandParameters.FuseServerUrl);
        connectionManagement = new ConnectionManagement(fuseService);
        productServices = new ProductServices(fuseService);
      }
      catch (Exception exception)
      {
        var errorDialog = new LoadingFuseExceptionDialog();
        errorDialog.DataContext = new LoadingFuseExceptionDialogViewModel(FuseUINext.Properties.Resources.LoadingFuse_ErrorMessage, exception);
        errorDialog.ShowDialog();
        this.Shutdown();
        return;
      }

      var dispatcher = new FuseUINext.Dispatcher();

      var container = new CompositionContainer(new AssemblyCatalog(typeof(App).Assembly));
      container.ComposeExportedValue<IDispatcher>(dispatcher);
      container.ComposeExportedValue<IConnectivityMediaScanner>(new ConnectivityMediaScanner(connectionManagement));
      container.ComposeExportedValue<ICommunicationService>(new CommunicationService(connectionManagement, productServices, fuseService, dispatcher));
      container.ComposeExportedValue(new WindowLifetimeContextCreatorFactory(container));

      var mainWindow = container.GetExportedValue<MainWindow>();
      mainWindow.DataContext = container.GetExportedValue<MainWindowViewModel>();
      this.MainWindow = mainWindow;
      mainWindow.Show();

      this.processCommunication = new ProcessCommunication(MainWindowChannelName);
      this.processCommunication.ReserveForWriting();
      this.processCommunication.WriteMainWindowHandle(new WindowInteropHelper(mainWindow).Handle);
    }

    protected override void OnExit(ExitEventArgs e)
    {
      if (this.processCommunication != null)
      {
        this.processCommunication.Dispose();
      }

      this.sessionMutex.Dispose();
      base.OnExit(e);
    }
  }
}
