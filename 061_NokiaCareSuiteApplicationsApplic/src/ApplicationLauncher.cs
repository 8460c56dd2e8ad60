using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
using Nokia.CareSuite.Applications.ApplicationLauncher.InfoService;
using Nokia.CareSuite.Applications.ApplicationLauncher.Preferences;
using Nokia.CareSuite.Applications.ApplicationLauncher.Preferences.ProxyPreferences;
using Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;

namespace Nokia.CareSuite.Applications.ApplicationLauncher
{
    /// <summary>
    /// Care Suite application launcher main class.
    /// </summary>
    internal sealed class ApplicationLauncher : TraceListener
    {
        /// <summary>
        /// Application global unique identifier value.
        /// </summary>
        private const string ApplicationGuid = "1BB058A4-89D7-4173-8E4B-8E13F0E4F6E4";

        /// <summary>
        /// Care Suite GUI.
        /// </summary>
        private readonly IFormHost formHost = new FormHost
                                              {
                                                  Icon =
                                                      Properties.Resources.ApplicationIcon
                                              };

        /// <summary>
        /// Initializes static members of the <see cref="ApplicationLauncher" /> class.
        /// </summary>
        static ApplicationLauncher()
        {
            // Runs before any member is used, so the static helper has a default implementation;
            // it can be replaced, for example by a test double, before Run is reached.
            SystemHelper = new SystemHelper();
        }

        /// <summary>
        /// Gets or sets the system helper implementation.
        /// </summary>
        /// <value>The system helper implementation.</value>
        public static ISystemHelper SystemHelper { get; set; }

        /// <summary>
        /// The applications main entry point.
        /// </summary>
        /// <returns>
        /// Returns zero if the application ran successfully, -1 if another instance is already running.
        /// </returns>
        [STAThread]
        public static int Main()
        {
            // The launcher is itself a TraceListener, but this code never adds it to any listener
            // collection; its Write methods only take effect once it is registered elsewhere.
            var applicationLauncher = new ApplicationLauncher();

            // The return value becomes the process exit code: 0 after a normal run, -1 when
            // another copy already holds the session mutex.
            return applicationLauncher.Run();
        }

        /// <summary>
        /// Public write method to listen trace calls and redirect them to <see cref="Tracer{T}"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        public override void Write(string message)
        {
            // Write and WriteLine both forward to the same information-level call, so partial
            // writes become separate trace entries instead of being joined into one line.
            Tracer<ApplicationLauncher>.WriteInformation(message);
        }

        /// <summary>
        /// Public write method to listen trace calls and redirect them to <see cref="Tracer{T}"/>.
        /// </summary>
        /// <param name="message">The message.</param>
        public override void WriteLine(string message)
        {
            Tracer<ApplicationLauncher>.WriteInformation(message);
        }

        /// <summary>
        /// Handles the unhandled exception.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        private static void HandleCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // The dialog is shown modally before the error is logged, so the log entry is written
            // only after the user closes the dialog.
            using (var exceptionDialog = new ExceptionDialog((Exception)args.ExceptionObject))
            {
                exceptionDialog.Icon = Properties.Resources.ApplicationIcon;

                exceptionDialog.ShowDialog();
            }

            // By the time this handler runs the runtime is already terminating the process;
            // logging here cannot prevent the shutdown.
            Tracer<ApplicationLauncher>.WriteError(
                (Exception)args.ExceptionObject, 
                "Application is being terminated due to unhandled exception.");
        }

        /// <summary>
        /// Returns the folder of the process's executable, or null when it cannot be read.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <returns>The folder, or null.</returns>
        private static string GetProcessDirectory(Process process)
        {
            try
            {
                return System.IO.Path.GetDirectoryName(process.MainModule.FileName);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Handles the assembly load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.AssemblyLoadEventArgs" /> instance containing the event data.</param>
        private static void HandleCurrentDomainAssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            // Every assembly loaded into the domain after this handler is attached produces one
            // trace line, including ones loaded while plug-ins are scanned.
            Tracer<ApplicationLauncher>.WriteInformation("Assembly '{0}' has been loaded.", args.LoadedAssembly.FullName);
        }

        /// <summary>
        /// Run the application.
        /// </summary>
        /// <returns>
        /// Returns zero if the application ran successfully. Another value if the application failed to run successfully.
        /// </returns>
        private int Run()
        {
            Tracer<ApplicationLauncher>.WriteInformation("Initializing application.");

            // The handlers are attached before the mutex check, so even a second copy that exits
            // immediately reports its unhandled exceptions and assembly loads.
            AppDomain.CurrentDomain.UnhandledException += HandleCurrentDomainUnhandledException;
            AppDomain.CurrentDomain.AssemblyLoad += HandleCurrentDomainAssemblyLoad;

            // The mutex is keyed by the fixed application GUID, so only the first copy in the
            // session gets Created set to true. The using block holds the mutex until RunInternal
            // returns, that is, for the whole UI lifetime.
            using (var sessionMutex = new SessionMutex(ApplicationGuid))
            {
                if (sessionMutex.Created)
                {
                    return RunInternal();
                }
                 
                /* Bring existing process to foreground if there is one. */
                var currentProcess = Process.GetCurrentProcess();
                // Candidates are matched by process name only; a different executable that has the
                // same name would also be picked up.
                var processes =
                    new List<Process>(Process.GetProcessesByName(currentProcess.ProcessName));
                // Copies started from another folder, and the current process itself, are
                // filtered out.
                var currentDirectory = GetProcessDirectory(currentProcess);
                processes.RemoveAll(
                    p =>
                    !string.Equals(GetProcessDirectory(p), currentDirectory, StringComparison.OrdinalIgnoreCase) || p.Id == currentProcess.Id);

                // A copy that is still starting, or that has no visible window, has a zero handle;
                // in that case nothing is brought forward, but -1 is still returned.
                if (processes.Count > 0 && processes[0].MainWindowHandle != IntPtr.Zero)
                {
                    SystemHelper.BringToFront(processes[0].MainWindowHandle);
                }

                return -1;
            }
        }

        /// <summary>
        /// Run the actual application.
        /// </summary>
        /// <returns>
        /// Returns zero if the application ran successfully. Another value if the application failed to run successfully.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int RunInternal()
        {
            // NoInlining keeps this method out of Run, so the types it references are resolved
            // only after the single-instance check has passed.
            Tracer<ApplicationLauncher>.WriteInformation("Retrieving application information.");
            var applicationInfo =
                ApplicationInfo.FromAssembly(Assembly.GetEntryAssembly());
            Tracer<ApplicationLauncher>.WriteInformation("Application information have been retrieved.");
            Tracer<ApplicationLauncher>.WriteInformation(
                "Application is '{0}', version {1}, startup path '{2}'.",
                applicationInfo.ApplicationDisplayName,
                applicationInfo.ApplicationVersion,
                applicationInfo.ApplicationAssemblyFilePath);

            // These three calls must come before the first form or control is created;
            // SetCompatibleTextRenderingDefault throws once any window exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // ThrowException lets UI-thread exceptions reach the AppDomain UnhandledException
            // handler attached in Run, instead of the default Windows Forms error dialog.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

            /* Initialize parameters. */
            Tracer<ApplicationLauncher>.WriteInformation("Initializing preferences.");
            // With these policies a missing or corrupt preferences store falls back to defaults,
            // and failed saves are silently dropped, so startup is not blocked by preference
            // errors.
            var preferences = new Nokia.CareSuite.Preferences.Preferences(applicationInfo)
                              {
                                  ReadErrorPolicy = Nokia.CareSuite.Preferences.ReadErrorPolicy.ReadDefault,
                                  WriteErrorPolicy = Nokia.CareSuite.Preferences.WriteErrorPolicy.CreateNewFile
                              };

            // The proxy is resolved here, before the update service is created, because update
            // checks use whatever proxy is selected at this point.
            IProxyHelper proxyHelper = new ProxyHelper(preferences);

            Tracer<ApplicationLauncher>.WriteInformation(
                "Initializing application info service. Scanning for NCS applications");
            IApplicationInfoService applicationInfoService =
                new ApplicationInfoService();
            // Applications must be scanned before updates are read, since the update service
            // receives the scanned list.
            applicationInfoService.ScanApplications();
            Tracer<ApplicationLauncher>.WriteInformation("Application scaned.");

            Tracer<ApplicationLauncher>.WriteInformation(
                "Initializing application update service. Scanning for NCS applications updates");
            IApplicationUpdateService applicationUpdateService =
                new ApplicationUpdateService(proxyHelper);
            applicationUpdateService.ReadUpdateInformations(
                applicationInfoService.Applications);
            Tracer<ApplicationLauncher>.WriteInformation("Updates scaned.");

            /* Initialize UI */
            Tracer<ApplicationLauncher>.WriteInformation("Initializing application UI.");
            var preferencesEditorModel = new PreferencesEditorModel();
            preferencesEditorModel.AddPreferencesTab(
                new ProxyPreferencesView(
                    preferences, Properties.Resources.ProxyPreferences));

            // Only the proxy selected at startup is passed in. ProxyHelper later replaces its
            // SelectedProxy when preferences change, and the view does not see that new object.
            var applicationLauncherMainFormView =
                new ApplicationLauncherMainFormView(
                    applicationInfoService,
                    applicationUpdateService,
                    preferencesEditorModel,
                    proxyHelper.SelectedProxy,
                    formHost,
                    applicationInfo,
                    preferences
                    );

            Tracer<ApplicationLauncher>.WriteInformation("Application UI has started initializing.");
            applicationLauncherMainFormView.Initialize();
            Tracer<ApplicationLauncher>.WriteInformation("Application UI has finished initializing.");

            Tracer<ApplicationLauncher>.WriteInformation("Application has finished initializing.");
            Tracer<ApplicationLauncher>.WriteInformation("Displaying application UI.");
            // Blocks until the main form closes; the session mutex is released only after this
            // returns.
            System.Windows.Forms.Application.Run(applicationLauncherMainFormView);
            Tracer<ApplicationLauncher>.WriteInformation("Application UI has finished displaying.");

            Tracer<ApplicationLauncher>.WriteInformation("Disposing the application.");
            Tracer<ApplicationLauncher>.WriteInformation("Application has finished disposing.");
            Tracer<ApplicationLauncher>.WriteInformation("Application has finished running.");
            return 0;
        }
    }
}
