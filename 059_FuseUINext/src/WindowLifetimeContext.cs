/*
 * A window created through the composition container together with the action that releases its
 * exports (the window and its data context); disposing the context runs that action.
 */
using System;
using System.Windows;

namespace FuseUINext
{
    /// <summary>
    /// Holds a created window for the time it is shown.
    /// </summary>
    /// <typeparam name="T">Type of the window.</typeparam>
    public sealed class WindowLifetimeContext<T> : IDisposable where T : Window
    {
        private readonly Action releaseResources;

        public WindowLifetimeContext(T value, Action releaseResources)
        {
            this.Value = value;
            this.releaseResources = releaseResources;
        }

        /// <summary>
        /// Gets the window.
        /// </summary>
        public T Value { get; private set; }

        /// <summary>
        /// Releases the window's exports.
        /// </summary>
        public void Dispose()
        {
            this.releaseResources();
        }
    }
}
