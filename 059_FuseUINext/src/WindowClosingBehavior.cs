/*
 * Attached property that binds an ICommand to a Window's closing from XAML. Setting a non-null
 * command on a Window subscribes handlers to its Closing and Closed events. On closing, the
 * command runs when CanExecute allows it, and otherwise the close is cancelled. On Closed, both
 * handlers are removed again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace FuseUINext
{
    public class WindowClosingBehavior
    {
        public static readonly DependencyProperty ClosingProperty =
            DependencyProperty.RegisterAttached("Closing", typeof(ICommand), typeof(WindowClosingBehavior), new UIPropertyMetadata(ClosingChanged));

        public static ICommand GetClosing(DependencyObject dependencyObject)
        {
            return (ICommand)dependencyObject.GetValue(ClosingProperty);
        }

        public static void SetClosing(DependencyObject dependencyObject, ICommand command)
        {
            dependencyObject.SetValue(ClosingProperty, command);
        }

        private static void ClosingChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var window = dependencyObject as Window;

            // Objects that are not a Window, and null values, are ignored, so nothing is
            // subscribed for them.
            if (window != null && e.NewValue != null)
            {
                window.Closing += HandleWindowClosing;
                window.Closed += HandleWindowClosed;
            }
        }

        private static void HandleWindowClosed(object sender, EventArgs e)
        {
            var window = sender as Window;
            if (window == null)
            {
                return;
            }

            window.Closing -= HandleWindowClosing;
            window.Closed -= HandleWindowClosed;
        }

        private static void HandleWindowClosing(object sender, CancelEventArgs e)
        {
            // The command is read again at close time, so the current property value is the one
            // used; if it is null, the close goes ahead untouched.
            var command = GetClosing(sender as Window);
            if (command == null)
            {
                return;
            }

            // The command runs with a null parameter. When CanExecute(null) is false, the command
            // is not executed and the window stays open.
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
            else
            {
                e.Cancel = true;
            }
        }
    }
}
