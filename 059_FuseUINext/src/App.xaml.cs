/*
 * Starts the connection manager: connects to the Fuse connectivity server (the local one, or the
 * remote one given with "-url"), puts the Fuse services, the dispatcher and the factories that
 * take the container into the composition container, and shows the main window with its view
 * model.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;

using Nokia.Fuse;

namespace FuseUINext
{
  public partial class App
  {
    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);

      var commandParameters = CommandParameters.FromStringArray(e.Args);
      var fuseService = new FuseService(commandParameters.FuseServerUrl);
      var connectionManagement = new ConnectionManagement(fuseService);
      var productServices = new ProductServices(fuseService);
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
    }
  }
}
