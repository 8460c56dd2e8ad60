/*
 * Keeps a stack of open windows whose bottom entry is the main window. CreateWindow hands a
 * lifetime-context factory the window creator, load and close callbacks, and the current top
 * window. OnWindowLoaded later requires that top window to be the new window's Owner. Loading
 * pushes a window and closing pops it, so windows must load and close in strictly nested order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;

namespace FuseUINext
{
    [Export(typeof(WindowManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IWindowManager))]
    public class WindowManager : IWindowManager
    {
        private readonly WindowLifetimeContextCreatorFactory windowLifetimeContextCreatorFactory;
        private readonly WindowLifetimeContextFactory windowLifetimeContextFactory;
        private readonly Stack<Window> windowStack;

        [ImportingConstructor]
        public WindowManager([Import(typeof(MainWindow))]Window rootWindow, WindowLifetimeContextCreatorFactory windowLifetimeContextCreatorFactory, WindowLifetimeContextFactory windowLifetimeContextFactory)
        {
            if(rootWindow == null)
            {
                throw new ArgumentNullException("rootWindow");
            }
            if(windowLifetimeContextCreatorFactory == null)
            {
                throw new ArgumentNullException("windowLifetimeContextCreatorFactory");
            }
            if(windowLifetimeContextFactory == null)
            {
                throw new ArgumentNullException("windowLifetimeContextFactory");
            }

            // Seeding the stack with the root window lets Peek in CreateWindow return an owner
            // before any other window is open.
            this.windowStack = new Stack<Window>(new[] { rootWindow });
            this.windowLifetimeContextCreatorFactory = windowLifetimeContextCreatorFactory;
            this.windowLifetimeContextFactory = windowLifetimeContextFactory;
        }
        public WindowLifetimeContext<T> CreateWindow<T>() where T : Window
        {
            return this.windowLifetimeContextFactory.Create(
                this.windowLifetimeContextCreatorFactory.Create<T>(),
                this.OnWindowLoaded,
                this.OnWindowClosed,
                this.windowStack.Peek());
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var loadedWindow = (Window) sender;
            // Example: with the stack [Main, Settings], a loaded window owned by Main throws
            // instead of being pushed.
            if (this.windowStack.Peek() != loadedWindow.Owner)
            {
                throw new InvalidOperationException();
            }

            this.windowStack.Push(loadedWindow);
        }

        private void OnWindowClosed(object sender, EventArgs eventArgs)
        {
            var closingWindow = (Window)sender;
            closingWindow.Loaded -= this.OnWindowLoaded;
            closingWindow.Closed -= this.OnWindowClosed;
            // Pop removes the top entry before the comparison, so an out-of-order close throws
            // after that entry has already left the stack.
            if (this.windowStack.Pop() != closingWindow)
            {
                throw new InvalidOperationException();
            }
        }
    }
}
