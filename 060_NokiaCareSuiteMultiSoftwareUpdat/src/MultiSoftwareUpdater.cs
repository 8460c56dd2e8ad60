/*
 * Starts the updater as a single instance per install directory, builds its services, runs the
 * main form and returns an exit code. A named session mutex guards startup. A second launch brings
 * the window of the instance running from the same directory to the front and returns -1.
 * Otherwise Main reads the stored preferences to choose a proxy and may send the diagnostic
 * tracing of three trace managers to one log file. It then builds the connectivity, PAPI, Wezen
 * and Pelravik layers while a splash screen shows the current stage, and registers three refurbish
 * plug-ins on one view, the only feature handed to the main form. When the message loop ends, the
 * PAPI instance and the connection manager are disposed and 0 is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.CareSuite.MultiTools.Pelravik;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Papi;
using Nokia.CareSuite.PlugIns.SplashScreen;
using Nokia.CareSuite.MultiTools.Wezen;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.CareSuite.PlugIns.MultiRefurbish;
using Nokia.CareSuite.PlugIns.PreferencesWorkflow;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.SignInWorkflow;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
	/// <summary>
	/// Application entry class; any exception that escapes Main is traced and shown to the user by
	/// the domain-wide handler below.
	/// </summary>
	internal class MultiSoftwareUpdater
	{
        /// <summary>
        /// Preference keys for the stored proxy settings; Main reads them only when the stored
        /// proxy type is Manual.
        /// </summary>
        private const string PreferenceProxyType = "ProxyType";
        private const string PreferenceProxyAddress = "ProxyAddress";
        private const string PreferenceProxyPort = "ProxyPort";
        private const string PreferenceProxyUserName = "ProxyUserName";
        private const string PreferenceProxyPassword = "ProxyPassword";
        /// <summary>
        /// Fixed identifier that names the session mutex and is also handed to the sign-in
        /// workflow.
        /// </summary>
        private const string ApplicationUniqueId = "0E3E58AF-C1ED-4A89-B283-CECA7202188D";

		[STAThread]
		internal static int Main()
		{
			// Subscribed before anything else, so a startup failure that the catch below traces
			// and rethrows still reaches the exception dialog.
			AppDomain.CurrentDomain.UnhandledException += HandleCurrentDomainUnhandledException;

			// Disposing the mutex at the end of the using block releases it, so a later launch can
			// start normally.
			using (var sessionMutex = new SessionMutex(ApplicationUniqueId))
			{
				// A mutex that was not newly created means another instance already holds it.
				if (!sessionMutex.Created)
				{
					var currentProcess = Process.GetCurrentProcess();
					var processList = new List<Process>(Process.GetProcessesByName(currentProcess.ProcessName));
					var currentDirectory = GetProcessDirectory(currentProcess);
					// Keeps only same-named processes whose executable lies in this directory,
					// compared ignoring case, and drops this process; if neither directory can be
					// read, both are null, which compare as equal, so such a process is kept.
					processList.RemoveAll(p => !string.Equals(GetProcessDirectory(p), currentDirectory, StringComparison.OrdinalIgnoreCase) ||
						p.Id == currentProcess.Id);
					// Only the first match is raised, and only if it already has a main window; a
					// zero handle skips it, but the launch still ends.
					if (processList.Count > 0 && processList[0].MainWindowHandle != IntPtr.Zero)
					{
						SystemHelper.BringToFront(processList[0].MainWindowHandle);
					}					
					return -1;
				}
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

                // Declared outside the try so the finally block can dispose whichever of the two
                // was created; null means that step was never reached.
                ConnectionManager connectionManager = null;
                MultiPapi papi = null;
                try
                {
                    // Raises the pool minimum to 32 worker and 32 I/O threads, so bursts of
                    // background work start at once instead of waiting for the pool to add threads
                    // gradually.
                    ThreadPool.SetMinThreads(32, 32);
                    var fireManager = new FiReManager();
                    var applicationInfo = ApplicationInfo.CurrentApplicationInfo;

                    var preferences = new Preferences.Preferences(applicationInfo)
                    {
                        ReadErrorPolicy = ReadErrorPolicy.ReadDefault,
                        WriteErrorPolicy = WriteErrorPolicy.CreateNewFile
                    };

                    IPreferencesAccessor preferenceAccessor =
                        preferences.GetApplicationPreferenceAccessor();

                    var selectedProxy = new SelectedProxy();
                    var type = preferenceAccessor.Read<ProxyType>(PreferenceProxyType);
                    // A stored type outside these three cases leaves selectedProxy.Proxy unset by
                    // this switch.
                    switch (type)
                    {
                        case ProxyType.Manual:
                            string address = preferenceAccessor.Read<string>(PreferenceProxyAddress);
                            var port = preferenceAccessor.Read<int>(PreferenceProxyPort);
                            string userName = preferenceAccessor.Read<string>(PreferenceProxyUserName);
                            string password = preferenceAccessor.Read<string>(PreferenceProxyPassword);
                            selectedProxy.Proxy = new ManualProxy(address, port, userName, password);
                            break;

                        case ProxyType.None:
                            selectedProxy.Proxy = Proxies.None;
                            break;

                        case ProxyType.System:
                            selectedProxy.Proxy = Proxies.System;
                            break;
                    }

                    // One shared network-mode object is given to online access, sign-in, the
                    // refurbish view and the main form, so a mode change made by any of them is
                    // seen by all.
                    var applicationNetworkMode = new ApplicationNetworkMode();

                    var fiReConverter = new FiReConverter();
                    var fiRe = new PlugIns.FiRe.FiRe(fireManager, fiReConverter);
                    var onlineAccess = new OnlineAccess(fiRe, applicationNetworkMode);

                    var signinWorkflow = new SignInWorkflow(
                        applicationNetworkMode,
                        fireManager,
                        preferences,
                        selectedProxy,
                        applicationInfo,
                        ApplicationUniqueId,
                        Properties.Resources.ApplicationIcon);

                    bool enableTraceLog = preferenceAccessor
                        .Read<bool>(Properties.Resources.Preferences_DiagnosticLogEnabled);
                    if (enableTraceLog)
                    {
                        string path = preferenceAccessor
                            .Read<string>(Properties.Resources.Preferences_DiagnosticLogPath);
                        // Expands the placeholder, so a stored path of
                        // "$(CommonApplicationData)\Logs" becomes the machine's common application
                        // data folder followed by "\Logs".
                        path = path.Replace("$(CommonApplicationData)",
                            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                        var diagnosticLogTextWriter = new DiagnosticLogTextWriter(path,
                            Properties.Resources.ApplicationName);
                        TraceManager.Instance.RegisterDiagnosticTraceWriter(diagnosticLogTextWriter);
                        // The adapter wraps the same writer, so the Wezen and Pelravik trace
                        // managers write into the same log file as the main trace manager.
                        var transferWriter = new TraceWriterAdapter(diagnosticLogTextWriter);
                        Nokia.Wezen.Diagnostics.TraceManager.Instance.RegisterDiagnosticTraceWriter(transferWriter);
                        Nokia.Wezen.Diagnostics.TraceManager.Instance.EnableDiagnosticLogs();
                        Nokia.Pelravik.Diagnostics.TraceManager.Instance.RegisterDiagnosticTraceWriter(transferWriter);
                        Nokia.Pelravik.Diagnostics.TraceManager.Instance.EnableDiagnosticLogs();
                    }

                    var splashScreen = new SplashScreenHelper();
                    // The splash screen is started before the slow steps; the form's Load handler
                    // below closes it.
                    splashScreen.Start();

                    splashScreen.SetMessage(Properties.Resources.SplashScreenFuseMessage);
                    var fuseConnectivity = new FuseConnectivity();
                    // Fuse is loaded before the three connectivity objects that wrap it are
                    // created and initialized.
                    fuseConnectivity.LoadFuse();

                    var nccdFilter = new DefaultNccdConnectivityFilter();
                    var wp7Filter = new CustomWp7ConnectivityFilter();
                    var wp8Filter = new DefaultWp8ConnectivityFilter();

                    var nccdConnectivity = new NccdConnectivity(fuseConnectivity, nccdFilter);
                    var wp7Connectivity = new Wp7Connectivity(fuseConnectivity, wp7Filter);
                    var wp8Connectivity = new Wp8Connectivity(fuseConnectivity, wp8Filter);
                    
                    nccdConnectivity.Initialize();
                    wp7Connectivity.Initialize();
                    wp8Connectivity.Initialize();

                    var applicationConfiguration = new ApplicationConfiguration(applicationInfo);
                    applicationConfiguration.SetProperties(new ApplicationConfigurationProperties(false, false));

                    // Assigned to the outer variable before Initialize, so the finally block
                    // disposes it even if initialization throws.
                    connectionManager = new ConnectionManager();
                    connectionManager.Initialize(new List<IConnectivity>
		            {
		                nccdConnectivity, 
                        wp7Connectivity, 
                        wp8Connectivity
		            });

		            var fuseConnectionManager = new FuseConnectionManager();

                    splashScreen.SetMessage(Properties.Resources.SplashScreenPapiInitialization);

                    papi = new MultiPapi(fuseConnectionManager);
                    // Sets where PAPI looks up its path, as a key path and a value name; this must
                    // come before Initialize.
                    papi.SetPapiPath(@"Software\Nokia\NokiaCareSuite\Multi Software Updater", "PapiPath");
                    papi.Initialize();

                    var multiWezen = new MultiWezen(fuseConnectionManager);
                    var multiPelravik = new MultiPelravik(fuseConnectionManager);
                    var productSupportConfigurationReader = new ProductSupportConfigurationReader();

                    splashScreen.SetMessage(Properties.Resources.SplashScreenProductConfiguration);
                    var applicationFeaturesConfiguration = new ApplicationFeaturesConfiguration(
                        applicationConfiguration, productSupportConfigurationReader);

                    var reservationManager = new ConnectionReservationManager();

                    var actionReporting = new ActionReporting();
                    var localDataPackageAccess = new LocalDataPackageAccess();
                    var downloadManager = new DownloadManager(fireManager, applicationInfo);

                    splashScreen.SetMessage(Properties.Resources.SplashScreenPluginsInitialization);

                    // The three refurbish plug-ins share the same download manager, preferences,
                    // local data package access and online access; the Pelravik one also takes the
                    // WP8 connectivity.
                    var multiTheta = new MultiPapiRefurbish(papi, downloadManager, preferences, localDataPackageAccess,
                        onlineAccess);
                    var multiBeta = new MultiWezenRefurbish(multiWezen, localDataPackageAccess, preferences,
                        downloadManager, onlineAccess);
                    var multiArcadia = new MultiPelravikRefurbish(multiPelravik, wp8Connectivity, localDataPackageAccess,
                        preferences, downloadManager, onlineAccess);

                    var multiRefurbishView = new MultiRefurbishView(
                        connectionManager,
                        applicationFeaturesConfiguration,
                        actionReporting,
                        applicationNetworkMode,
                        reservationManager);

                    // Each plug-in is passed as both arguments, so one object fills both roles
                    // that AddSupport takes.
                    multiRefurbishView.AddSupport(multiTheta, multiTheta);
                    multiRefurbishView.AddSupport(multiBeta, multiBeta);
                    multiRefurbishView.AddSupport(multiArcadia, multiArcadia);

                    var features = new MultiTools.FeatureHost.Features();
                    features.AddFeature(multiRefurbishView);

                    var featureManager = new FeatureManager();
                    featureManager.SetPolicy(features);

                    var multiSoftwareUpdaterMainFormView = new MultiSoftwareUpdaterMainFormView(
                        actionReporting,
                        applicationFeaturesConfiguration,
                        applicationNetworkMode,
                        downloadManager,
                        preferences,
                        reservationManager,
                        featureManager,
                        features);

		            splashScreen.SetMessage(Properties.Resources.SplashScreenUiMessage);
                    multiSoftwareUpdaterMainFormView.Initialize();

                    // On first display, a restored sign-on state wins; only when it cannot be
                    // restored does the stored network-mode preference apply, and it only switches
                    // to online, so false leaves the current mode unchanged.
                    multiSoftwareUpdaterMainFormView.Shown += (sender, args) =>
                    {
                        if (signinWorkflow.TryRestoreSignOnState())
                            return;

                        bool onlineMode = preferenceAccessor
                            .Read<bool>(Properties.Resources.Preferences_NetworkMode);
                        if (onlineMode)
                        {
                            applicationNetworkMode.SetOnlineMode(true);
                        }
                    };

                    // Activating the form and closing the splash screen here gives the main window
                    // focus once the splash screen is gone.
                    multiSoftwareUpdaterMainFormView.Load += (sender, args) =>
                    {
                        ((Form) sender).Activate();
                        splashScreen.Close();
                    };

                    new PreferencesWorkflow(preferences, selectedProxy, fireManager);
                    // Blocks until the main form closes, for example through the model's
                    // ApplicationExit.
                    Application.Run(multiSoftwareUpdaterMainFormView);
                     
                    // Keeps the sign-in workflow reachable until the message loop has returned, so
                    // the garbage collector cannot collect it earlier.
                    GC.KeepAlive(signinWorkflow);
                }
                catch (Exception exception)
                {
                    // Only the message is traced here; the bare rethrow keeps the original stack
                    // trace for the domain handler.
                    Tracer<MultiSoftwareUpdater>.WriteInformation(exception.Message);
                    throw;
                }
                finally
                {
                    // PAPI is disposed before the connection manager; each is skipped if startup
                    // failed before it was created.
                    if (papi != null) papi.Dispose();
                    if (connectionManager != null) connectionManager.Dispose();
                }
			    // Normal exit code after the main form has closed.
			    return 0;
			}
		}

		/// <summary>
		/// Returns null instead of throwing when the main module cannot be read, for example when
		/// access is denied (Win32Exception) or the process has already exited
		/// (InvalidOperationException).
		/// </summary>
		private static string GetProcessDirectory(Process process)
		{
			try
			{
				return Path.GetDirectoryName(process.MainModule.FileName);
			}
			catch (Win32Exception)
			{
				return null;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		/// <summary>
		/// Traces the exception first and then shows it in a modal dialog, so the trace is written
		/// even if the dialog itself fails.
		/// </summary>
		private static void HandleCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
            Tracer<MultiSoftwareUpdater>.WriteError((Exception)args.ExceptionObject);

			using (var exceptionDialog = new ExceptionDialog((Exception)args.ExceptionObject))
			{
				exceptionDialog.ShowDialog();
			}
		}
	}
}
