/*
 * Builds windows from the composition container together with their data context. Create<T>
 * returns a delegate. Each call of that delegate takes a new export of T, looks up the data
 * context named by the window type's WindowExportAttribute, and assigns it. It returns the window
 * with an action that hands both exports back to the container.
 */
namespace FuseUINext
{
  using System;
  using System.ComponentModel.Composition;
  using System.ComponentModel.Composition.Hosting;
  using System.Linq;
  using System.Reflection;
  using System.Windows;

  [Export]
  public class WindowLifetimeContextCreatorFactory
  {
    private readonly CompositionContainer compositionContainer;

    public WindowLifetimeContextCreatorFactory(CompositionContainer compositionContainer)
    {
      this.compositionContainer = compositionContainer;
    }

    public Func<Tuple<T, Action>> Create<T>() where T : Window
    {
      return this.ActualFactoryImplementation<T>;
    }

    private Lazy<object> GetDataContextForWindow(Window window)
    {
      var typeOfWindow = window.GetType();
      if (typeOfWindow.IsDefined(typeof(WindowExportAttribute), false))
      {
        // Only the first WindowExportAttribute is used. If nothing is exported under its name,
        // FirstOrDefault returns null and the window keeps its DataContext unchanged.
        var attributes = (from attribute in typeOfWindow.GetCustomAttributes(typeof(WindowExportAttribute), false) select (WindowExportAttribute)attribute).ToArray();
        var firstWindowExportAttribute = attributes.First();
        return this.compositionContainer.GetExports<object>(firstWindowExportAttribute.ExportName).FirstOrDefault();
      }

      return null;
    }

    private Tuple<T, Action> ActualFactoryImplementation<T>() where T : Window
    {
      var windowExport = this.compositionContainer.GetExport<T>();
      if (windowExport == null)
      {
        throw new InvalidOperationException();
      }

      var window = windowExport.Value;
      var dataContext = this.GetDataContextForWindow(window);
      if (dataContext != null)
      {
        window.DataContext = dataContext.Value;
      }

      // The action releases the window export and, when one was found, the data context export
      // through the same container that created them.
      Action releaseResources = () =>
        {
          this.compositionContainer.ReleaseExport(windowExport);
          if (dataContext != null)
          {
            this.compositionContainer.ReleaseExport(dataContext);
          }
        };

      return new Tuple<T, Action>(window, releaseResources);
    }
  }
}
