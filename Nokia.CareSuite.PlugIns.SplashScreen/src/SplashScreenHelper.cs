/*
 * Shows the splash screen while the application starts. Start opens the splash form on a thread
 * of its own, with its own message loop, so the form keeps painting while the starting thread is
 * busy; SetMessage shows the current start-up step on it, and Close ends it once the main form
 * has loaded.
 */
namespace Nokia.CareSuite.PlugIns.SplashScreen
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Runs the splash screen on its own user interface thread.
    /// </summary>
    public sealed class SplashScreenHelper
    {
        private readonly ManualResetEvent shown = new ManualResetEvent(false);
        private SplashForm splashForm;

        /// <summary>
        /// Shows the splash screen and returns once it is on screen.
        /// </summary>
        public void Start()
        {
            // The starting thread takes its Windows Forms synchronization context first: under Mono
            // every such context posts through one control, made on the thread that creates the
            // first context, and the splash thread ends after start.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var thread = new Thread(this.Run)
            {
                IsBackground = true,
                Name = "SplashScreen"
            };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            this.shown.WaitOne();
        }

        /// <summary>
        /// Shows a message on the splash screen.
        /// </summary>
        /// <param name="message">The message.</param>
        public void SetMessage(string message)
        {
            SplashForm form = this.splashForm;
            if (form == null || form.IsDisposed)
            {
                return;
            }

            form.Invoke(new Action<string>(form.SetMessage), message);
        }

        /// <summary>
        /// Closes the splash screen.
        /// </summary>
        public void Close()
        {
            SplashForm form = this.splashForm;
            if (form == null || form.IsDisposed)
            {
                return;
            }

            form.Invoke(new MethodInvoker(form.Close));
        }

        private void Run()
        {
            using (var form = new SplashForm())
            {
                form.Shown += delegate { this.shown.Set(); };
                this.splashForm = form;
                Application.Run(form);
            }
        }
    }
}
