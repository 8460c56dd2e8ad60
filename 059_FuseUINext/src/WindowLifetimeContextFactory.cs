/*
 * Builds a window lifetime context from a creator that returns a window and its release action. It
 * sets the owner and attaches the Loaded and Closed handlers before handing the window out.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace FuseUINext
{
    [Export]
    public class WindowLifetimeContextFactory
    {
        public WindowLifetimeContext<T> Create<T>(Func<Tuple<T, Action>> exportLifetimeContextCreator, RoutedEventHandler onLoad, EventHandler onClose, Window owner) where T : Window
        {
            var window = exportLifetimeContextCreator();
            var windowInstance = window.Item1;

            windowInstance.Owner = owner;
            windowInstance.Loaded += onLoad;
            windowInstance.Closed += onClose;
            // The release action from the creator is stored in the context together with the
            // window.
            return new WindowLifetimeContext<T>(windowInstance, window.Item2);
        }
    }
}
