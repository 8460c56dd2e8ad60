/*
 * Starts the store support desktop application and runs it until its main window closes. Main
 * creates an instance, and Run allows only one instance per ApplicationUniqueId through a session
 * mutex; when the mutex is already taken, Run tries to bring the existing instance's window
 * forward and returns -1. RunInternal builds the object graph by hand: preferences, proxy,
 * diagnostic logging, device connectivities, connections, product adaptations, and download and
 * data-package services. It exports those objects into a MEF container that discovers feature
 * plug-ins in four subdirectories, groups the plug-ins into FeatureHostModules and builds the main
 * form over them. Plug-ins are created lazily and, once the main form exists, on its UI thread;
 * after the UI closes, a finally block disposes the container, connection manager and logger
 * wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Nokia.CareSuite.Applications.ProductSupportToolForStore.Properties;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Connectivity.Generic;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Generic;
using Nokia.CareSuite.Generic.Adapters;
using Nokia.CareSuite.Generic.Primitives;
using Nokia.CareSuite.FiRe.Integration.Enterprise;
using Nokia.CareSuite.FiRe.FiReIntegration;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.CareSuite.PlugIns.CrashFilesUpload;
using Nokia.CareSuite.PlugIns.CrashFilesWorkflow;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.DataPackageSelection;
using Nokia.CareSuite.PlugIns.PolicyForExternal;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.FeatureLayout;
using Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.FiRe;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.MandatoryFileUpdater;
using Nokia.CareSuite.PlugIns.PelravikProductModeConstraintExtension;
using Nokia.CareSuite.PlugIns.PreferencesEditor;
using Nokia.CareSuite.PlugIns.PreferencesEditor.DataPackagePreferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.LogPreferences;
using Nokia.CareSuite.PlugIns.PreferencesWorkflow;
using Nokia.CareSuite.PlugIns.ProductInformation;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.SignInWorkflow;
using Nokia.CareSuite.PlugIns.SplashScreen;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductAdaptation.Generic;
 using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;
using TraceManager = Nokia.CareSuite.Diagnostics.TraceManager;
using ITraceWriter = Nokia.CareSuite.Diagnostics.ITraceWriter;
using DataPackage = Nokia.CareSuite.DataPackages.DataPackage;

namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
  /// <summary>
  /// Entry-point class. Its one instance owns the form host that both runs the main form and shows
  /// the crash dialog.
  /// </summary>
  internal sealed class ProductSupportToolForStore
  {
    /// <summary>
    /// Identifier of this software.
    /// </summary>
    public const string ApplicationUniqueId = "7987F0A6-5483-4A7A-B161-CFF99A92168C";

    private const string ApplicationRunPerformanceTraceName = "Application run";
    private const string ApplicationInitializationPerformanceTraceName = "Application initialization";
    private const string FuseConnectivityInitializationPerformanceTraceName = "Fuse connectivity initialization";
    private const string FrameworkPlugInsInitializationPerformanceTraceName = "Framework plug-ins initialization";
    private const string FeatureHostInitializationPerformanceTraceName = "Feature host initialization";
    private const string FeaturesInitializationPerformanceTraceName = "FeatureManager initialization";
    private const string PlugInManagerInitializationPerformanceTraceName = "Plug-in manager initialization";
    private const string PlugInDiscoveryPerformanceTraceName = "Plug-in discovery";
    private const string ProductConfigurationLoadPerformanceTraceName = "Product configuration load";
    private const string ApplicationUiInitializationPerformanceTraceName = "Application UI initialization";
    private const string ApplicationDisposalPerformanceTraceName = "Application disposal";

    /// <summary>
    /// Created once per instance with the application icon. RunInternal runs the main form through
    /// it, and HandleCurrentDomainUnhandledException shows the exception dialog through it, so both
    /// share this host.
    /// </summary>
    private readonly IFormHost formHost = new FormHost
    {
      Icon = Resources.ApplicationIcon
    };

    public ProductSupportToolForStore()
    {

      AppDomain.CurrentDomain.ProcessExit += delegate
        {
        };
    }

    /// <summary>
    /// A static constructor runs before the type is first used, so SystemHelper holds a default
    /// instance by the time Main runs.
    /// </summary>
    static ProductSupportToolForStore()
    {

      SystemHelper = new SystemHelper();
    }

    /// <summary>
    /// Used by Run to bring an existing instance's window to the front and by RunInternal to read a
    /// registry value for Papi; the public setter allows the default instance to be replaced.
    /// </summary>
    public static ISystemHelper SystemHelper { get; set; }

    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread. The return value becomes
    /// the process exit code: -1 when another instance holds the session and 0 after a normal run.
    /// </summary>
    [STAThread]
    public static int Main()
    {
      ProductSupportToolForStore application = new ProductSupportToolForStore();
      return application.Run();
    }

    /// <summary>
    /// Returns the folder of the process's main executable, or null when the main module can't be
    /// read. A Win32Exception is thrown when the other process can't be inspected, and an
    /// InvalidOperationException when it has exited. In Run a null result compares unequal to a
    /// non-null current directory, so those processes are dropped from the candidate list.
    /// </summary>
    private static string GetProcessDirectory(Process process)
    {
      try
      {
        return Path.GetDirectoryName(process.MainModule.FileName);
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
    /// Subscribed in Run, so it logs every assembly loaded into the domain after that point,
    /// including those pulled in when plug-ins are discovered.
    /// </summary>
    private static void HandleCurrentDomainAssemblyLoad(object sender, AssemblyLoadEventArgs args)
    {
      Tracer<ProductSupportToolForStore>.WriteInformation("Assembly '{0}' has been loaded.", args.LoadedAssembly.FullName);
    }

    /// <summary>
    /// Builds the proxy from the ProxyType preference. Manual reads four more preferences; None and
    /// System map to the shared Proxies values. For any other enum value the switch assigns
    /// nothing, and Proxy keeps whatever SelectedProxy's constructor set.
    /// </summary>
    private static SelectedProxy GetSelectedProxy(
      IPreferencesAccessor applicationPreferenceAccessor)
    {
      SelectedProxy proxy = new SelectedProxy();

      // A failed read, such as a missing or mistyped preference, must not stop startup, so any
      // exception lands in the catch below.
      try
      {
        ProxyType proxyType = applicationPreferenceAccessor.Read<ProxyType>(Resources.Preferences_ProxyType);
        switch (proxyType)
        {
          case ProxyType.Manual:
            {
              var address = applicationPreferenceAccessor.Read<string>(Resources.Preferences_ProxyAddress);
              var port = applicationPreferenceAccessor.Read<int>(Resources.Preferences_ProxyPort);
              var username = applicationPreferenceAccessor.Read<string>(Resources.Preferences_ProxyUserName);
              var password = applicationPreferenceAccessor.Read<string>(Resources.Preferences_ProxyPassword);
              proxy.Proxy = new ManualProxy(address, port, username, password);
              break;
            }
          case ProxyType.None:
            proxy.Proxy = Proxies.None;
            break;
          case ProxyType.System:
            proxy.Proxy = Proxies.System;
            break;
        }
      }
      catch (Exception e)
      {
        // Falls back to a direct connection and logs the cause. For example, a port stored as text
        // makes Read<int> throw, and the application still starts with no proxy.
        proxy.Proxy = Proxies.None;
        Tracer<ProductSupportToolForStore>.WriteError("Unable to get proxy settings. " + e);
      }

      // The same SelectedProxy object is handed to SignInWorkflow, PreferencesWorkflow and
      // CrashFilesUpload, so they all see one proxy choice.
      return proxy;
    }

    /// <summary>
    /// Raised for exceptions no handler catches, including UI-thread exceptions, because
    /// RunInternal sets UnhandledExceptionMode.ThrowException. For an AggregateException only the
    /// first inner exception is added to the log, since InnerException returns just that one.
    /// </summary>
    private void HandleCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs args)
    {
      if (args.ExceptionObject is AggregateException)
      {
        Tracer<ProductSupportToolForStore>.WriteError("AggregateException: One or more errors occurred. " +
                                                      (args.ExceptionObject as AggregateException).InnerException);
      }
      // The dialog is modal, so the termination entry below is written only after the user closes
      // it.
      using (ExceptionDialog exceptionDlg = new ExceptionDialog((Exception)args.ExceptionObject))
      {
        formHost.ShowDialog(exceptionDlg);
      }
      Tracer<ProductSupportToolForStore>.WriteError((Exception)args.ExceptionObject,
        "Application is being terminated due to unhandled exception.");
    }

    /// <summary>
    /// The two domain handlers are subscribed before anything else, so failures and assembly loads
    /// during the rest of startup are covered.
    /// </summary>
    private int Run()
    {
      Tracer<ProductSupportToolForStore>.WriteInformation("Initializing application.");
      AppDomain.CurrentDomain.UnhandledException += HandleCurrentDomainUnhandledException;
      AppDomain.CurrentDomain.AssemblyLoad += HandleCurrentDomainAssemblyLoad;


      // The session mutex is used to guarantee that only one instance of a CareSuite software is run.
      using (SessionMutex sessionMutex = new SessionMutex(ApplicationUniqueId))
      {
        // If session has been already taken by another process, activate her and exit.
        if (!sessionMutex.Created)
        {
          // Looks for the instance that holds the mutex by matching the process name of this
          // executable.
          Process process = Process.GetCurrentProcess();
          List<Process> processesWithSameName =
                        new List<Process>(Process.GetProcessesByName(process.ProcessName));

          // Remove because it is the current management console or other instances from a different location
          string currentDirectory = GetProcessDirectory(process);
          // Keeps only processes started from the same folder, compared without regard to case,
          // and removes this process itself. For example, with copies in two folders where the
          // other folder's copy is running, the list ends up empty, no window is raised, and -1 is
          // still returned.
          processesWithSameName.RemoveAll(p => !string.Equals(GetProcessDirectory(p), currentDirectory, StringComparison.OrdinalIgnoreCase)
                      || p.Id == process.Id);

          // Only the first match is considered. A zero MainWindowHandle means that process has no
          // main window to activate, so nothing is brought forward.
          if (processesWithSameName.Count > 0 && processesWithSameName[0].MainWindowHandle != IntPtr.Zero)
          {
            SystemHelper.BringToFront(processesWithSameName[0].MainWindowHandle);
          }

          // Exit code that tells the caller this launch did not start a new session.
          return -1;
        }

        // Running inside the using block keeps the mutex held for the whole application run and
        // releases it when RunInternal returns or throws.
        return RunInternal();
      }
    }

    /// <summary>
    /// Keeping RunInternal out of Run means it is JIT-compiled only when called. The assemblies its
    /// body references therefore load after Run has subscribed the AssemblyLoad and
    /// UnhandledException handlers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int RunInternal()
    {
      // Retrieve the application information.
      Tracer<ProductSupportToolForStore>.WriteInformation("Retrieving application information.");
      // The entry assembly supplies the display name, version and paths.
      // ApplicationAssemblyDirectoryPath later roots the plug-in folders.
      ApplicationInfo application = ApplicationInfo.FromAssembly(Assembly.GetEntryAssembly());
      Tracer<ProductSupportToolForStore>.WriteInformation("Application information have been retrieved.");
      Tracer<ProductSupportToolForStore>.WriteInformation("Application is '{0}', version {1}, startup path '{2}'.",
                   application.ApplicationDisplayName, application.ApplicationVersion,
                   application.ApplicationAssemblyFilePath);


      //CareSuite initialization 

      System.Windows.Forms.Application.EnableVisualStyles();
      // This call must come before the first window is created, which is why it precedes the
      // splash screen; Windows Forms throws InvalidOperationException if it is called later.
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
      // UI-thread exceptions then propagate instead of going to the Windows Forms thread-exception
      // dialog. They reach the catch at the end of this method and the domain's UnhandledException
      // handler.
      System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

      // These four are declared outside the try so the finally can reach them. Each stays null if
      // startup fails before it is assigned, which the null checks in the finally rely on.
      ConnectionManager connectionManager = null;
      IRefurbishLoggerWrapper refurbishLoggerWrapper = null;
      CompositionContainer compositionContainer = null;
      FeatureHost featureHost = null;
      try
      {
        IFiReManager fireManager = new FiReManager();
        IFiReConverter fireConverter = new FiReConverter();

        // Controls the access to Preferences.
        Preferences.Preferences preferences = new Preferences.Preferences(application)
        {
          ReadErrorPolicy = ReadErrorPolicy.ReadDefault,
          WriteErrorPolicy = WriteErrorPolicy.CreateNewFile
        };

        // The application-level accessor serves the diagnostic-log settings, the proxy settings
        // and the StartsInOnlineMode flag read when the form is shown.
        IPreferencesAccessor applicationPreferenceAccessor =
            preferences.GetApplicationPreferenceAccessor();

        // Read once at startup, so changing the preference only takes effect on the next launch.
        bool isDiagnosticLogEnabled =
            applicationPreferenceAccessor.Read<bool>(Resources.Preferences_DiagnosticLogEnabled);


        // Used throughout the application to share lifecycle
        ApplicationNetworkMode applicationNetworkMode = new ApplicationNetworkMode();

        SelectedProxy selectedProxy = GetSelectedProxy(applicationPreferenceAccessor);

        // Created before the splash screen. Its only later use is TryRestoreSignOnState in the
        // Shown handler.
        SignInWorkflow signInWorkflow = new SignInWorkflow(
          applicationNetworkMode,
          fireManager,
          preferences,
          selectedProxy,
          application,
          ApplicationUniqueId,
          Resources.ApplicationIcon);

        // With logging disabled, no file writer is registered with any of the three trace
        // managers.
        if (isDiagnosticLogEnabled)
        {
          string diagnosticLogPathFormat = applicationPreferenceAccessor.Read<string>(Resources.Preferences_DiagnosticLogPath);
          // Expands the literal token into the machine-wide application data folder, typically
          // C:\ProgramData on Windows. The replacement is case-sensitive, so a token written in
          // another case stays as written.
          diagnosticLogPathFormat = diagnosticLogPathFormat.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

          // Create file writer instance, and register it as diagnostic trace writer
          DiagnosticLogTextWriter diagnosticLog = new DiagnosticLogTextWriter(diagnosticLogPathFormat, Resources.ApplicationName);
          // The same file writer also serves the Wezen and Pelravik trace managers through
          // TraceWriterAdapter, so all three write into one log.
          TraceManager.Instance.RegisterDiagnosticTraceWriter(diagnosticLog);

          TraceWriterAdapter adapter = new TraceWriterAdapter(diagnosticLog);

          // Register our own trace writer to TraceManager
          Wezen.Diagnostics.TraceManager.Instance.RegisterDiagnosticTraceWriter(adapter);
          // The Wezen and Pelravik managers must be enabled explicitly after registration before
          // they emit diagnostic output.
          Wezen.Diagnostics.TraceManager.Instance.EnableDiagnosticLogs();

          Pelravik.Diagnostics.TraceManager.Instance.RegisterDiagnosticTraceWriter(adapter);
          Pelravik.Diagnostics.TraceManager.Instance.EnableDiagnosticLogs();
        }

        SplashScreenHelper splashScreen = new SplashScreenHelper();

        // Shown before the slow initialization steps, updated per stage through SetMessage, and
        // closed in the main form's Load handler.
        splashScreen.Start();

        Tracer<ProductSupportToolForStore>.WriteInformation("Initializing Fuse connectivity.");
        splashScreen.SetMessage(Resources.SplashScreenFuseMessage);
        FuseConnectivity fuseConnectivity = new FuseConnectivity();
        // The Nccd, Wp7 and Wp8 connectivities and the device interface catalog are all built on
        // this FuseConnectivity, so the load must come first.
        fuseConnectivity.LoadFuse();


        // Initialize connectivity
        // Determine default filters for different device boot modes. External compilations may set their own custom filters.
        INccdConnectivityFilter nccdConnectivityFilter = new DefaultNccdConnectivityFilter();
        // The Wp7 filter is the custom one, while Nccd and Wp8 use their defaults.
        IWp7ConnectivityFilter wp7ConnectivityFilter = new CustomWp7ConnectivityFilter();
        IWp8ConnectivityFilter wp8ConnectivityFilter = new DefaultWp8ConnectivityFilter();

        // Create instances of connectivities.
        NccdConnectivity nccdConnectivity = new NccdConnectivity(fuseConnectivity, nccdConnectivityFilter);
        Wp7Connectivity wp7Connectivity = new Wp7Connectivity(fuseConnectivity, wp7ConnectivityFilter);
        Wp8Connectivity wp8Connectivity = new Wp8Connectivity(fuseConnectivity, wp8ConnectivityFilter);

        Wezen.Diagnostics.Tracer<ProductSupportToolForStore>.WriteInformation("Fuse connectivity has finished initializing.");


        // Framework plug-ins: connectivities, service request reporters, configuration reader etc...
        Tracer<ProductSupportToolForStore>.WriteInformation("Initializing framework plug-ins.");
        splashScreen.SetMessage(Resources.SplashScreenFrameworkMessage);
        // Each connectivity is initialized before it goes into the ConnectionManager list.
        nccdConnectivity.Initialize();
        wp7Connectivity.Initialize();
        wp8Connectivity.Initialize();

        // Assigned to the outer variable so the finally block disposes it.
        connectionManager = new ConnectionManager();
        connectionManager.Initialize(new List<IConnectivity>
          {
            nccdConnectivity,
            wp7Connectivity,
            wp8Connectivity
          });

        ActionReporting actionReporting = new ActionReporting();
        IEnterpriseConverter enterpriseConverter = new EnterpriseConverter(application);

        FiReReporting fireReporting = new FiReReporting(fireManager, enterpriseConverter);

        LocalDataPackageAccess localDataPackageAccess = new LocalDataPackageAccess();
        DataPackage dataPackage = new DataPackage();

        DownloadManager downloadManager = new DownloadManager(fireManager, application);
        Nokia.CareSuite.Downloads.IFileDownloadTaskFactory fileDownloadTaskFactory = new Nokia.CareSuite.Downloads.FileDownloadTaskFactory();
        Nokia.CareSuite.Downloads.IDownloadManager fileDownloadManager = new Nokia.CareSuite.Downloads.DownloadManager(fileDownloadTaskFactory);

        ApplicationConfiguration configuration = new ApplicationConfiguration(application);

        // One SelectedConnection is shared by every connection wrapper below, the endpoint
        // adapters, SelectedProduct, FeatureHost and the main form, so they all follow the same
        // chosen device.
        SelectedConnection selectedConnection = new SelectedConnection();

        // Each connection is created and initialized before the adaptation that wraps it is built.
        PapiConnection papiConnection = new PapiConnection(selectedConnection);
        papiConnection.Initialize();

        DracoConnection dracoConnection = new DracoConnection(selectedConnection);
        dracoConnection.Initialize();

        WezenConnection wezenConnection = new WezenConnection(selectedConnection);
        wezenConnection.Initialize();

        PelravikNcsdConnection pelravikNcsdConnection = new PelravikNcsdConnection(selectedConnection);
        pelravikNcsdConnection.Initialize();

        PelravikLabelConnection pelravikLabelConnection = new PelravikLabelConnection(selectedConnection);
        pelravikLabelConnection.Initialize();

        PelravikUefiConnection pelravikUefiConnection = new PelravikUefiConnection(selectedConnection);
        pelravikUefiConnection.Initialize();

        ChiTestConnection chiTestConnection = new ChiTestConnection(selectedConnection);
        chiTestConnection.Initialize();

        Papi papi = new Papi(papiConnection, dataPackage);
        // The path passed to Papi comes from the registry value "PapiPath" through SystemHelper,
        // so it can be replaced along with SystemHelper.
        papi.Initialize(SystemHelper.GetRegistryValue(@"Software\Nokia\NokiaCareSuite\Product Support Tool For Store", "PapiPath"));

        ProductAdaptation.Draco draco = new ProductAdaptation.Draco(dracoConnection);
        draco.Initialize();

        IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog = new FuseConnectivityToDeviceInterfaceInfoCatalogAdapter(fuseConnectivity);
        // Composes the Draco endpoint from adapters over selectedConnection and the catalog built
        // from fuseConnectivity. It is not initialized here; it is only exported to plug-ins.
        IDeviceEndpoint<Nokia.Draco.Connectivity.IDracoConnection> dracoEndpoint = new DeviceEndpoint<Nokia.Draco.Connectivity.IDracoConnection>(
          new SelectedConnectionToPhysicalDeviceContextAdapter(selectedConnection, new[] { new DracoPhysicalDeviceImplementationFactory(deviceInterfaceInfoCatalog) }),
          deviceInterfaceInfoCatalog,
          new SelectedConnectionToDeviceEndpointEventsControlAdapter(selectedConnection),
          new DracoFuseConnectionDeviceEndpointInternalFactory(),
          new CustomS40IsiFilter());

        ProductAdaptation.Wezen wezen = new ProductAdaptation.Wezen(wezenConnection, dataPackage);
        wezen.Initialize();

        PelravikNcsd pelravikNcsd = new PelravikNcsd(pelravikNcsdConnection, dataPackage);
        pelravikNcsd.Initialize();

        PelravikLabel pelravikLabel = new PelravikLabel(pelravikLabelConnection, dataPackage);
        pelravikLabel.Initialize();

        PelravikUefi pelravikUefi = new PelravikUefi(pelravikUefiConnection, dataPackage);
        pelravikUefi.Initialize();

        ChiTest chiTest = new ChiTest(chiTestConnection, dataPackage);
        chiTest.Initialize();

        // Built over papi, configuration and selectedConnection, and initialized like the other
        // components.
        PapiConnectionModelNameReader papiProductInformationReader =
                new PapiConnectionModelNameReader(papi, configuration, selectedConnection);
        papiProductInformationReader.Initialize();

        // Links the chosen connection to the product configuration. FeatureHost, FeatureLayout and
        // the Pelravik constraint all take this same instance.
        SelectedProduct selectedProduct = new SelectedProduct(
          selectedConnection,
          configuration);
        selectedProduct.Initialize();

        ProductSupportConfigurationReader productSupportConfigurationReader =
        new ProductSupportConfigurationReader();

        FeatureSupportConfigurationReader featureSupportConfigurationReader =
            new FeatureSupportConfigurationReader();
        // The two extension readers are registered before FeatureHost uses this reader. They match
        // the two constraints set on the feature host further down.
        featureSupportConfigurationReader.AddExtensionReader(ConnectivityMediaConstraintReader.Instance.TryRead);
        featureSupportConfigurationReader.AddExtensionReader(PelravikProductModeConstraintReader.Instance.TryRead);

        // Assigned to the outer variable for disposal in the finally block.
        refurbishLoggerWrapper = new RefurbishLoggerWrapper();

        Tracer<ProductSupportToolForStore>.WriteInformation("Loading product configuration.");

        Tracer<ProductSupportToolForStore>.WriteInformation("Product configuration has finished loading.");

        ProductInformation productInformation = new ProductInformation();

        IFiRe fire = new PlugIns.FiRe.FiRe(fireManager, fireConverter);

        DeviceOperationScheduler deviceOperationScheduler = new DeviceOperationScheduler();

        // Shared by DataPackageAccess and DataPackageSelection, so both use one updater over the
        // same fire and downloadManager.
        MandatoryFileUpdater mandatoryFileUpdater = new MandatoryFileUpdater(fire, downloadManager, preferences);

        DataPackageAccess dataPackageAccess = new DataPackageAccess(fire, applicationNetworkMode,
          preferences,
          localDataPackageAccess,
          downloadManager,
          mandatoryFileUpdater);

        IDisplayPolicy displayPolicy = new DisplayPolicy();
        IDataPackagesPolicy dataPackagesPolicy = new DataPackagesPolicy();

        // Wires scheduling, the connection, product info, local and remote package access and the
        // policy into one selection object, which only the main form receives.
        DataPackageSelection dataPackageSelection = new DataPackageSelection(deviceOperationScheduler,
          selectedConnection,
          productInformation,
          localDataPackageAccess,
          preferences,
          dataPackage,
          applicationNetworkMode,
          mandatoryFileUpdater,
          dataPackageAccess,
          dataPackagesPolicy);

        Tracer<ProductSupportToolForStore>.WriteInformation("Framework plug-ins have finished initializing.");

        Tracer<ProductSupportToolForStore>.WriteInformation("Initializing feature host.");

        // Exported below under its declared interface IPapiProductModeManager.
        IPapiProductModeManager productModeManager =
            new PapiProductModeManager(papi);
        IProductSoftwareStatus productSoftwareStatus = new ProductSoftwareStatus(
          deviceOperationScheduler,
          dataPackage,
          productInformation,
          selectedConnection
        );

        ISoftwareUpdatePolicy softwareUpdatePolicy = new SoftwareUpdatePolicy(productInformation);

        DataPackageDownload dataPackageDownload = new DataPackageDownload(downloadManager, preferences, fire);

        Tracer<ProductSupportToolForStore>.WriteInformation("Feature host have finished initializing.");

        Tracer<ProductSupportToolForStore>.WriteInformation("Initializing plug-in manager.");

        // Initialize composition container and export plug-ins.
        CompositionBatch plugInsWithMetadataCompositionBatch = new CompositionBatch();

        // The generic AddExportedValue registers each object under the contract of its type
        // argument. Calls with no explicit argument take the variable's declared type: formHost is
        // exported as IFormHost, productModeManager as IPapiProductModeManager and fire as IFiRe.
        // Plug-ins that import these contracts receive these same instances.
        plugInsWithMetadataCompositionBatch.AddExportedValue(formHost);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IDeviceOperationScheduler>(deviceOperationScheduler);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IApplicationInfo>(application);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IDataPackageDownload>(dataPackageDownload);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IConnectionManager>(connectionManager);
        plugInsWithMetadataCompositionBatch.AddExportedValue<ISelectedConnection>(selectedConnection);
        plugInsWithMetadataCompositionBatch.AddExportedValue<ISelectedProduct>(selectedProduct);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IActionReporting>(actionReporting);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IFiReReporting>(fireReporting);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IPreferences>(preferences);
        plugInsWithMetadataCompositionBatch.AddExportedValue<ILocalDataPackageAccess>(localDataPackageAccess);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IDataPackage>(dataPackage);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IPapiConnection>(papiConnection);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IWezenConnection>(wezenConnection);
        plugInsWithMetadataCompositionBatch.AddExportedValue(productModeManager);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IApplicationNetworkMode>(applicationNetworkMode);
        plugInsWithMetadataCompositionBatch.AddExportedValue(fireManager);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IDownloadManager>(downloadManager);
        plugInsWithMetadataCompositionBatch.AddExportedValue(fileDownloadManager);
        plugInsWithMetadataCompositionBatch.AddExportedValue(fileDownloadTaskFactory);
        plugInsWithMetadataCompositionBatch.AddExportedValue(fire);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IPapi>(papi);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IDraco>(draco);
        plugInsWithMetadataCompositionBatch.AddExportedValue(dracoEndpoint);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IWezen>(wezen);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IPelravikNcsd>(pelravikNcsd);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IPelravikLabel>(pelravikLabel);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IPelravikUefi>(pelravikUefi);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IChiTest>(chiTest);
        plugInsWithMetadataCompositionBatch.AddExportedValue(productSoftwareStatus);
        plugInsWithMetadataCompositionBatch.AddExportedValue(softwareUpdatePolicy);
        plugInsWithMetadataCompositionBatch.AddExportedValue(displayPolicy);
        plugInsWithMetadataCompositionBatch.AddExportedValue(dataPackagesPolicy);
        plugInsWithMetadataCompositionBatch.AddExportedValue(refurbishLoggerWrapper);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IApplicationConfiguration>(configuration);
        plugInsWithMetadataCompositionBatch.AddExportedValue<IDataPackageAccess>(dataPackageAccess);

        // These four folders are searched for plug-ins. Their last names must match the names
        // passed to WhereDirectoryName when the modules are built.
        string[] PluginDirectoryList = new[] {
                    Path.Combine(application.ApplicationAssemblyDirectoryPath, "PlugIns"),
                    Path.Combine(application.ApplicationAssemblyDirectoryPath, "ProductInfoPlugIns"),
                    Path.Combine(application.ApplicationAssemblyDirectoryPath, "ProductModePlugIns"),
                    Path.Combine(application.ApplicationAssemblyDirectoryPath, "WorkerPlugIns")};


        // The true argument makes the container thread-safe. Exports may be resolved off the
        // composing thread, because the lazy wrappers below can create plug-ins on the UI thread.
        compositionContainer = new CompositionContainer(new RDInteropFeatureCatalog(PluginDirectoryList), true);

        // Discover plug-ins and add them as an exports of the file.
        compositionContainer.Compose(plugInsWithMetadataCompositionBatch);

        PreferencesWorkflow preferencesSaver = new PreferencesWorkflow(
          preferences,
          selectedProxy,
          fireManager);

        splashScreen.SetMessage(Resources.SplashScreenDiscoverPluginMessage);

        Tracer<ProductSupportToolForStore>.WriteInformation("Discovering plug-ins.");


        Tracer<ProductSupportToolForStore>.WriteInformation("Plug-ins have finished being discovered.");

        Tracer<ProductSupportToolForStore>.WriteInformation("Plug-in manager has finished initializing.");

        // Prepare features and their dependencies with FeatureHost.
        Tracer<ProductSupportToolForStore>.WriteInformation("Initializing features.");
        // FeatureHost receives the same reader instances and selection objects as the rest of the
        // graph.
        featureHost = new FeatureHost(
          configuration,
          productSupportConfigurationReader,
          featureSupportConfigurationReader,
          selectedProduct,
          selectedConnection);

        // Both constraints are combined so a feature must satisfy the connectivity-media check and
        // the Pelravik product-mode check.
        featureHost.SetFeatureSupportConstraint(
          new CompositeFeatureSupportConstraint(
            new ConnectivityMediaFeatureSupportConstraint(selectedConnection),
            new PelravikProductModeFeatureSupportConstraint(selectedConnection, selectedProduct)));

        // Declared before the lambdas that capture it. They capture the variable, not its value,
        // so they see the form once it is assigned further down.
        ProductSupportToolForStoreMainFormView mainFormView = null;

        // Plug-in instances are created on the UI thread and grouped by their containing directory.
        var features = compositionContainer.GetExports<object, IFeatureMetadata>("Feature")
          .Select(p => new Lazy<object, IFeatureMetadata>(() =>
            {
              // Reading p.Value creates the plug-in. For a Control, CreateControl creates its
              // window handle on the current thread, which ties the control to that thread. A
              // non-Control plug-in is still returned, but a warning is logged.
              Func<object> createPlugIn = () =>
                {
                  Control control = p.Value as Control;
                  if (control != null)
                  {
                    control.CreateControl();
                  }
                  else
                  {
                    Tracer<ProductSupportToolForStore>.WriteWarning("Plug-in does not derive from {0}.{1}Plug-in type: {2}",
                      typeof(Control), Environment.NewLine, p.Metadata.ImplementingType);
                  }
                  return p.Value;
                };

              // A worker thread that touches an uncreated plug-in after the main form exists gets
              // the creation marshalled synchronously to the UI thread. For example, with
              // mainFormView set and InvokeRequired true, Invoke runs createPlugIn on the UI
              // thread and returns its value.
              if (!p.IsValueCreated && mainFormView != null && mainFormView.InvokeRequired)
              {
                return mainFormView.Invoke(createPlugIn);
              }

              // Before the main form exists there is no control to marshal through, so the plug-in
              // is created on the calling thread and a warning is logged.
              if (!p.IsValueCreated && mainFormView == null)
              {
                Tracer<ProductSupportToolForStore>.WriteWarning("Instance of a plug-in accessed before the UI synchronization context is created.{0}Plug-in type: {1}",
                  Environment.NewLine, p.Metadata.ImplementingType);
              }

              return createPlugIn();
            }, p.Metadata, true))
          .GroupBy(p => Path.GetDirectoryName(p.Metadata.ImplementingType.Assembly.Location))
          .ToArray();

        // Each module is built from the group for one plug-in folder and initialized before it is
        // handed to the feature host.
        FeatureHostModule plugInsModule = new FeatureHostModule(
          new CompositionFeatureCatalog(PlugInsByContainingDirectoryExtensions.WhereDirectoryName(features, "PlugIns")));
        plugInsModule.Initialize();

        FeatureHostModule productModeModule = new FeatureHostModule(
          new CompositionFeatureCatalog(PlugInsByContainingDirectoryExtensions.WhereDirectoryName(features, "ProductModePlugIns")));
        productModeModule.Initialize();

        FeatureHostModule productInfoModule = new FeatureHostModule(
          new CompositionFeatureCatalog(PlugInsByContainingDirectoryExtensions.WhereDirectoryName(features, "ProductInfoPlugIns")));
        productInfoModule.Initialize();

        FeatureHostModule workerModule = new FeatureHostModule(
          new CompositionFeatureCatalog(PlugInsByContainingDirectoryExtensions.WhereDirectoryName(features, "WorkerPlugIns")));
        workerModule.Initialize();

        // The modules must be set before featureHost.Initialize, which runs next.
        featureHost.SetModules(new[] { plugInsModule, productModeModule, productInfoModule, workerModule });
        featureHost.Initialize();

        CrashFilesUpload crashFilesUpload = new CrashFilesUpload(preferences, application, selectedProxy);
        // CrashFilesWorkflow is given workerModule, the module built from the WorkerPlugIns
        // folder.
        CrashFilesWorkflow crashFilesWorkflow = new CrashFilesWorkflow(deviceOperationScheduler, selectedConnection, applicationNetworkMode, workerModule, crashFilesUpload);

        // Built over plugInsModule only, with AddFeaturesWithoutLayout turned off.
        FeatureLayout featureLayout = new FeatureLayout(
          plugInsModule,
          selectedProduct,
          configuration,
          new FeatureLayoutConfigurationReader())
        {
          AddFeaturesWithoutLayout = false
        };


        // Read feature support overrides and apply them to the feature host.
        FeatureSupportOverridesReader featureSupportOverridesReader =
            new FeatureSupportOverridesReader(application);
        // featureHost is passed for both parameters, so it serves both roles; the same happens in
        // the main form's constructor.
        featureSupportOverridesReader.Read(featureHost, featureHost);

        // The main form receives the writer that matches the reader just applied.
        IFeatureSupportOverridesWriter featureSupportOverridesWriter =
            new FeatureSupportOverridesWriter(application);

        Tracer<ProductSupportToolForStore>.WriteInformation("Features have finished initializing.");

        splashScreen.SetMessage(Resources.SplashScreenSharedPluginMessage);

        Tracer<ProductSupportToolForStore>.WriteInformation("Initializing application UI.");


        // Create the preferences tab views.
        var dataPackagePreferences = new DataPackagePreferencesView(preferences, Resources.DataPackagePreferences);

        NetworkPreferencesView networkPreferencesView = new NetworkPreferencesView(preferences, Resources.NetworkPreferences);

        LogPreferencesView logPreferencesView = new LogPreferencesView(preferences, Resources.LogPreferences);

        var proxyPreferencesView = new ProxyPreferencesView(preferences, Resources.ProxyPreferences);

        // Create the preferences form.
        IPreferencesEditorModel preferencesEditorModel = new PreferencesEditorModel();
        preferencesEditorModel.AddPreferencesTab(networkPreferencesView);
        preferencesEditorModel.AddPreferencesTab(dataPackagePreferences);
        preferencesEditorModel.AddPreferencesTab(logPreferencesView);
        preferencesEditorModel.AddPreferencesTab(proxyPreferencesView);

        splashScreen.SetMessage(Resources.SplashScreenUiMessage);

        // Create the main form.
        mainFormView = new ProductSupportToolForStoreMainFormView(
          connectionManager,
          selectedConnection,
          deviceOperationScheduler,
          actionReporting,
          preferences,
          configuration,
          selectedProduct,
          featureLayout,
          featureHost,
          featureHost,
          featureSupportOverridesWriter,
          plugInsModule,
          productInfoModule,
          productModeModule,
          productInformation,
          applicationNetworkMode,
          downloadManager,
          preferencesEditorModel, dataPackageSelection, application, productSupportConfigurationReader, fire);

        mainFormView.Initialize();

        Tracer<ProductSupportToolForStore>.WriteInformation("Application UI has finished initializing.");

        // productInformation gets workerModule only after the main form has been initialized.
        productInformation.SetFeatureHostModule(workerModule);

        Tracer<ProductSupportToolForStore>.WriteInformation("Application has finished initializing.");

        Tracer<ProductSupportToolForStore>.WriteInformation("Displaying application UI.");

        // Activates the form and closes the splash screen once the main form loads, so the splash
        // stays up until then.
        mainFormView.Load += (sender, args) =>
          {
            var form = (Form)sender;
            form.Activate();
            splashScreen.Close();
          };

        // A restored sign-on state takes precedence. Only when restoring fails is the
        // "StartsInOnlineMode" preference read, at show time under that literal key, to possibly
        // switch the shared network mode online.
        mainFormView.Shown += delegate
          {
            if (signInWorkflow.TryRestoreSignOnState())
            {
              return;
            }
            var startSoftwareOnline = applicationPreferenceAccessor.Read<bool>("StartsInOnlineMode");

            if (startSoftwareOnline)
            {
              applicationNetworkMode.SetOnlineMode(true);
            }
          };

        // Blocks until the main form closes. Everything after it is shutdown.
        formHost.RunApplication(mainFormView);
        // Keeps signInWorkflow reachable until the UI loop has returned, so the collector can't
        // reclaim it while the application runs.
        GC.KeepAlive(signInWorkflow);
        Tracer<ProductSupportToolForStore>.WriteInformation("Application UI has finished displaying.");

        Tracer<ProductSupportToolForStore>.WriteInformation("Disposing the application.");

      }
      catch (Exception exception)
      {
        // Logs only the message through the Wezen tracer. The bare throw keeps the original stack
        // trace as the exception propagates.
        Wezen.Diagnostics.Tracer<ProductSupportToolForStore>.WriteInformation("Exception: " + exception.Message);
        throw;
      }
      finally
      {
        // Disposal runs on both normal and failed exits, in this order: container, then connection
        // manager, then logger wrapper. Each is skipped if startup failed before it was assigned.
        if (compositionContainer != null) compositionContainer.Dispose();
        if (connectionManager != null) connectionManager.Dispose();
        if (refurbishLoggerWrapper != null) refurbishLoggerWrapper.Dispose();
      }

      // Reached only when RunApplication returned without an exception.
      Tracer<ProductSupportToolForStore>.WriteInformation("Application has finished disposing.");
      Tracer<ProductSupportToolForStore>.WriteInformation("Application has finished running.");
      // Exit code for a normal run, in contrast to -1 from Run when the session is already taken.
      return 0;
    }
  }
}
