/*
 * Refurbishes a connected device on a worker thread. When online, it first downloads the latest
 * data package and blocks until the download manager reports completion. It then reads device
 * identity for the refurbish log, picks files from the package's packing list, switches the device
 * to flash mode and runs format, program and format again before restarting. Progress from both
 * the download manager and the flash object goes out through OnProgress, tagged with an operation
 * type. OnCompleted is always raised from a finally block, carrying null on success or the
 * failure, and the refurbish log is written after it.
 */
namespace Nokia.CareSuite.MultiTools.Sirrah
{
	using global::Nokia.CareSuite.Connectivity;
	using global::Nokia.CareSuite.DataPackages.DownloadManager;
	using global::Nokia.CareSuite.DataPackages.DownloadManager.Tasks;
	using global::Nokia.CareSuite.Diagnostics;
	using global::Nokia.CareSuite.MultiTools.OnlineAccess;
	using global::Nokia.CareSuite.MultiTools.Primitives;
	using global::Nokia.CareSuite.MultiTools.Sirrah.Properties;
	using global::Nokia.CareSuite.Net;
	using global::Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
	using global::Nokia.CareSuite.Preferences;
	using global::Nokia.Sirrah.Connectivity.At;
	using global::Nokia.Sirrah.Connectivity.Isi;
	using global::Nokia.Sirrah.Flash;
	using global::Nokia.Sirrah.Mode;
	using global::Nokia.Sirrah.Repository.Common;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using System.Xml;

	/// <summary>
	/// <para>This class uses Sirrah components for product refurbish.</para>
	/// </summary>
	public class SirrahRefurbish : IRefurbish
	{
		/// <summary>
		/// Static, so one lock is shared by every instance; ChangDeviceMode holds it for each
		/// attempt, so only one device at a time goes through the mode switch and port detection.
		/// </summary>
		private static readonly object LockObj = new object();
		private readonly ISirrahRefurbishLogPreferences sirrahRefurbishLogPreferences;
		private readonly ISirrahDataPackage sirrahDataPackage;
		private readonly IDownloadManager downloadManager;
		private readonly IPreferences preferences;
		private readonly IOnlineAccess onlineAccess;
		private readonly IConnection connection;
		private readonly ISirrahAtConnectivity connectionIdAtConnectivity;
		private readonly ISirrahComponentsFactory sirrahComponentsFactory;
		private readonly IThreadHelper threadHelper;
		private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
		private readonly ISirrahIsiConnectivity connectionIdIsiConnectivity;
		/// <summary>
		/// Stamped into every flash progress event by HandleRefurbishProgressChanged; download
		/// progress events use Downloading directly instead.
		/// </summary>
		private OperationType typeOfOperation;
		/// <summary>
		/// Held so HandleDownloadCanceled can cancel the running download when the application
		/// network mode changes.
		/// </summary>
		private DownloadTask currentDownloadTask;
		/// <summary>
		/// Stays null if the download or identity collection throws, which is why the failure path
		/// checks it; ChangDeviceMode reads its TypeDesignator, so it must be filled before the
		/// mode change.
		/// </summary>
		private RefurbishLogInformation logInformation;

		/// <summary>
		/// Initializes a new instance of the <see cref="SirrahRefurbish"/>.
		/// </summary>
		/// <param name="connection">Instance of connection.</param>
		/// <param name="connectionIdIsiConnectivity">ISI connection id.</param>
		/// <param name="connectionIdAtConnectivity">Instance of ISI connectivity for AT commander.</param>
		/// <param name="sirrahDataPackage">Instance of sirrah data package.</param>
		/// <param name="sirrahRefurbishLogPreferences">Instance of  sirrah refurbish log preferences.</param>
		/// <param name="downloadManager">Sirrah download manager.</param>
		/// <param name="preferences">Instance of current preferences.</param>
		/// <param name="onlineAccess">Instance of online access object.</param>
		internal SirrahRefurbish(IConnection connection, ISirrahIsiConnectivity connectionIdIsiConnectivity, ISirrahAtConnectivity connectionIdAtConnectivity, ISirrahDataPackage sirrahDataPackage, ISirrahRefurbishLogPreferences sirrahRefurbishLogPreferences, IDownloadManager downloadManager, IPreferences preferences, IOnlineAccess onlineAccess)
			: this(connection, connectionIdIsiConnectivity, connectionIdAtConnectivity, sirrahRefurbishLogPreferences, sirrahDataPackage, downloadManager, preferences, onlineAccess, new SirrahComponentsFactory(), new RefurbishLoggerWrapper(), new ThreadHelper())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SirrahRefurbish"/>.
		/// </summary>
		/// <param name="connection">Instance of connection.</param>
		/// <param name="connectionIdIsiConnectivity">ISI connection id.</param>
		/// <param name="connectionIdAtConnectivity">Instance of ISI connectivity for AT commander.</param>
		/// <param name="sirrahRefurbishLogPreferences">Sirrah refurbish log preferences.</param>
		/// <param name="sirrahDataPackage">Instance of sirrah data package.</param>
		/// <param name="downloadManager">Sirrah download manager.</param>
		/// <param name="preferences">Instance of current preferences.</param>
		/// <param name="onlineAccess">Instance of online access object.</param>
		/// <param name="sirrahComponentsFactory">Sirrah components factory. Allows to override creation of sirrah components.</param>
		/// <param name="refurbishLoggerWrapper">Used for write off line logs.</param>
		/// <param name="threadHelper">Thread helper.</param>
		internal SirrahRefurbish(
										IConnection connection,
										ISirrahIsiConnectivity connectionIdIsiConnectivity,
										ISirrahAtConnectivity connectionIdAtConnectivity,
										ISirrahRefurbishLogPreferences sirrahRefurbishLogPreferences,
										ISirrahDataPackage sirrahDataPackage,
										IDownloadManager downloadManager,
										IPreferences preferences,
										IOnlineAccess onlineAccess,
										ISirrahComponentsFactory sirrahComponentsFactory,
										IRefurbishLoggerWrapper refurbishLoggerWrapper,
										IThreadHelper threadHelper)
		{
			this.connection = connection;
			this.connectionIdIsiConnectivity = connectionIdIsiConnectivity;
			this.connectionIdAtConnectivity = connectionIdAtConnectivity;
			this.sirrahRefurbishLogPreferences = sirrahRefurbishLogPreferences;
			this.sirrahDataPackage = sirrahDataPackage;
			this.downloadManager = downloadManager;
			this.preferences = preferences;
			this.onlineAccess = onlineAccess;
			this.sirrahComponentsFactory = sirrahComponentsFactory;
			this.threadHelper = threadHelper;
			this.refurbishLoggerWrapper = refurbishLoggerWrapper;
		}

		/// <summary>
		/// Underlying download task id.
		/// </summary>
		internal object DownloadTaskId
		{
			// Set by StartDownloadDataPackage before the download starts; both download handlers
			// use Equals against it to ignore events for other tasks.
			get;
			set;
		}

		/// <summary>
		/// Gets the encountered download error
		/// </summary>
		internal Exception DownloadTaskError
		{
			// Written by HandleDownloadCompleted before it signals the waiting thread, and read by
			// StartDownloadDataPackage after the wait returns.
			get;
			set;
		}

		/// <summary>
		/// <para>The progress is signaled through this event.</para>
		/// </summary>
		public event EventHandler<FlashingProgressEventArgs> OnProgress;

		/// <summary>
		/// <para>The completion is signaled through this event.</para>
		/// </summary>
		public event EventHandler<FlashingCompletedEventArgs> OnCompleted;

		/// <summary>
		/// No code in this class raises this event, and SetUserInteraction below does not take part
		/// in the flow.
		/// </summary>
		public event EventHandler<UserInteractionEventArgs> OnUserInteraction;

		/// <summary>
		/// <para>Starts the operation.</para>
		/// </summary>
		public void Start(DataPackageDescription versionDataPackageDescription)
		{
			// Returns at once; Refurbish runs on a worker item, so callers learn the outcome only
			// through OnCompleted, and failures inside Refurbish are caught there rather than
			// reaching the caller.
			threadHelper.QueueUserWorkItem(_ => Refurbish(versionDataPackageDescription));
		}

		public void SetUserInteraction(bool continueAction)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Refurbishes phone
		/// </summary>
		private void Refurbish(DataPackageDescription versionDataPackageDescription)
		{
			// Stays null on success; the completion event treats null as success.
			Exception exception = null;
			ISirrahFlash sirrahFlash = null;
			// Connection properties are copied up front so the completion event carries them
			// whichever step fails.
			var fuseConnection = new FuseConnectionInternal();
			fuseConnection.ConnectionId = connection.ConnectionId;
			fuseConnection.ConnectionName = connection.ConnectionName;
			fuseConnection.ProductConnected = connection.ProductConnected;
			fuseConnection.ProductIdentified = connection.ProductIdentified;
			fuseConnection.ProductName = connection.ProductName;
			fuseConnection.ProductType = connection.ProductType;

			try
			{
				// The download must come first so VplPath refers to a complete package before
				// GetItemsForDownload reads it.
				DownloadDataPackage(versionDataPackageDescription);
				logInformation = CollectRefurbishLogInformation(versionDataPackageDescription.SoftwareVersion);
				typeOfOperation = OperationType.Flashing;
				List<string> filesForDownload;
				string mt6250Config = GetItemsForDownload(versionDataPackageDescription, out filesForDownload);
				// Up to three attempts; returns an initialized flash object or throws the first
				// failure seen.
				sirrahFlash = ChangDeviceMode();

				// Subscribed before any flash call so progress from both Format calls and Program
				// reaches OnProgress; the finally block removes it again.
				sirrahFlash.Progress += HandleRefurbishProgressChanged;
				// Configuration, file selection and device mode are set before the first Format;
				// the sequence is then full format, program, full format.
				sirrahFlash.SetConfigFile(mt6250Config, false);
				sirrahFlash.SelectFilesForDownload(filesForDownload);
				sirrahFlash.SetDeviceMode(SirrahFlashDeviceMode.DeviceModeFlash);
				Tracer<SirrahRefurbish>.WriteInformation(this.connection.ConnectionId + ": Pre Format() call");
				sirrahFlash.Format(SirrahFlashFormat.Full, SirrahFlashFormatMode.AutoSwitch);

				typeOfOperation = OperationType.Flashing;
				Tracer<SirrahRefurbish>.WriteInformation(this.connection.ConnectionId + ": Program() call");
				sirrahFlash.Program();

				Tracer<SirrahRefurbish>.WriteInformation(this.connection.ConnectionId + ": Format() call");
				typeOfOperation = OperationType.Flashing;
				sirrahFlash.Format(SirrahFlashFormat.Full, SirrahFlashFormatMode.AutoSwitch);

				// Success is recorded before the restart, and the empty catch below swallows
				// restart failures, so a failed restart does not change the result.
				logInformation.RefurbishSucceed = true;
				Tracer<SirrahRefurbish>.WriteInformation(this.connection.ConnectionId + ": RestartDevice() call");
				try
				{
					sirrahFlash.RestartDevice(SirrahFlashRestartToMode.Default);
				}
				catch
				{
				}
			}
			catch (Exception exceptionInNestedTryBlock)
			{
				// Every failure from the download through the last format ends here; the error
				// text is stored only when identity collection had already succeeded.
				Tracer<SirrahRefurbish>.WriteError(exceptionInNestedTryBlock, "{0}: Flashing failed!", connection.ConnectionId);
				if (logInformation != null)
				{
					logInformation.RefurbishErrorText = exceptionInNestedTryBlock.Message;
				}

				exception = exceptionInNestedTryBlock;
			}
			finally
			{
				// Only a created flash object is cleaned up; ChangDeviceMode itself uninitializes
				// an object whose Initialize failed.
				if (sirrahFlash != null)
				{
					sirrahFlash.Progress -= HandleRefurbishProgressChanged;
					sirrahFlash.UnInitialize();
				}
				// Completion is raised before the log is written, with the exception or null.
				RiseOnCompletedEvent(new FlashingCompletedEventArgs(fuseConnection, exception));
				WriteRefurbishLog();
			}
		}

		private void DownloadDataPackage(DataPackageDescription versionDataPackageDescription)
		{
			// The download runs only when the application is online with a network and the package
			// lies under the data package download folder; any other package is used as it is.
			try
			{
				if (onlineAccess.ApplicationNetworkMode.IsOnlineMode && onlineAccess.ApplicationNetworkMode.IsNetworkAvailable
					&& versionDataPackageDescription.VplPath.StartsWith(sirrahDataPackage.DownloadPath))
				{
					StartDownloadDataPackage(versionDataPackageDescription.ProductCode);
				}
			}
			catch (global::Nokia.FiRe.Repository.Exceptions.VariantPackageNotFoundException variantPackageNotFoundException)
			{
				// A missing variant on the server is only traced, so refurbishing continues with
				// the local package.
				Tracer<SirrahRefurbish>.WriteInformation(variantPackageNotFoundException, this.connection.ConnectionId + ": Download data package faild.");
			}
			catch (Exception exception)
			{
				// Every other failure, including the download error thrown by
				// StartDownloadDataPackage, is wrapped again here and stops the refurbish.
				throw new InvalidOperationException(
					string.Format("{1}: The datapackage is corrupted. Vpl location : '{0}'.",
					versionDataPackageDescription.VplPath,
					connection.ConnectionId)
					, exception);
			}
		}

		private RefurbishLogInformation CollectRefurbishLogInformation(string softwareVersion)
		{
			// IMEI, PSN and type designator are read over the ISI connectivity through an info
			// component from the factory; ESN and MEID stay null and the model name is fixed.
			var productInformationProvider = new SirrahProductInformationProvider(sirrahComponentsFactory.CreateSirrahInfo, connectionIdIsiConnectivity);
			var logInformation = new RefurbishLogInformation
			{
				Esn = null,
				FirmwareVersion = softwareVersion,
				Imei = productInformationProvider.GetImei(),
				ModelName = "Sirrah",
				Meid = null,
				Psn = productInformationProvider.GetPsn(),
				TypeDesignator = productInformationProvider.GetTypeDesignator(),
				RefurbishSucceed = false,
				RefurbishErrorText = null,
			};
			return logInformation;
		}

		private void WriteRefurbishLog()
		{
			try
			{
				// Nothing is written when logging is disabled.
				if (sirrahRefurbishLogPreferences.LogEnabled)
				{
					// An unrecognised format string falls back to Default in ParseFileFormat.
					var format = ParseFileFormat(sirrahRefurbishLogPreferences.LogFormat);

					refurbishLoggerWrapper.SetDiagnosticLogDirectory(sirrahRefurbishLogPreferences.LogPath, format);
					refurbishLoggerWrapper.WriteLog(logInformation);

					if (sirrahRefurbishLogPreferences.IsAttLogFormatSelected())
					{
						// Paths are compared without trailing backslashes and ignoring case, so
						// LogPath "C:\Logs\" and AttLogPath "c:\logs" count as the same and the
						// log is written only once.
						var normalizedDiagnosticLogsPath = sirrahRefurbishLogPreferences.LogPath.TrimEnd('\\');
						var isTheSamePath = string.Equals(
							normalizedDiagnosticLogsPath,
							sirrahRefurbishLogPreferences.AttLogPath.TrimEnd('\\'),
							StringComparison.InvariantCultureIgnoreCase);

						if (!isTheSamePath)
						{
							// A second copy goes to AttLogPath only when it is a different folder
							// from LogPath.
							refurbishLoggerWrapper.SetDiagnosticLogDirectory(sirrahRefurbishLogPreferences.AttLogPath, format);
							refurbishLoggerWrapper.WriteLog(logInformation);
						}
					}
				}
			}
			catch (RefurbishLoggerException refurbishLoggerException)
			{
				// Only logger exceptions are caught and traced; others leave this method.
				Tracer<SirrahRefurbish>.WriteError(refurbishLoggerException);
			}
		}

		/// <summary>
		/// Change connection to sirrah flash mode
		/// </summary>
		/// <returns>sirrah flash</returns>
		private ISirrahFlash ChangDeviceMode()
		{
			Exception compoundException = null;
			// The lock is taken per attempt, so other instances can switch devices between this
			// instance's retries.
			for (int retryNo = 0; retryNo < 3; retryNo++)
			{
				lock (LockObj)
				{
					try
					{
						// Each attempt first waits, with 7000 as the timeout, for the connection
						// to be present.
						threadHelper.WaitForConnectionIsPresent(connection, 7000);
						int comPort;

						// The COM port provider is created before ModeChange is requested and is
						// disposed after GetComPort returns or fails, with 10000 as its timeout.
						using (var comPortProvider = threadHelper.CreateUsbComDeviceProvider(connection.ConnectionId))
						{
							var devicemode = sirrahComponentsFactory.CreateSirrahMode(connectionIdAtConnectivity);

							devicemode.Initialize();
							devicemode.ModeChange(ProductMode.Flash);

							comPort = comPortProvider.GetComPort(10000);
						}

						// A port of zero or below means no port was found; the attempt throws and
						// counts as failed.
						if (comPort > 0)
						{
							Tracer<SirrahRefurbish>.WriteInformation(this.connection.ConnectionId + "{0}: Create Sirrah flash object on COM{1}", this.connection.ConnectionId, comPort);
							var sirrahFlash = sirrahComponentsFactory.CreateSirrahFlash(comPort);

							try
							{
								sirrahFlash.BromDllLoggingPath = sirrahRefurbishLogPreferences.LogPath;
								// The timestamp in the file name is formatted down to tenths of a
								// second, so each attempt gets its own BROM log file.
								sirrahFlash.BromDllLoggingFileName = "MsuSirrahFlashBromDllLog_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-f") + ".log";
								sirrahFlash.BromDllLoggingEnabled = sirrahRefurbishLogPreferences.LogEnabled;
								Tracer<SirrahRefurbish>.WriteInformation(this.connection.ConnectionId + ": Initialize sirrah flash");
								// Initialize needs logInformation from
								// CollectRefurbishLogInformation, which Refurbish has already run.
								sirrahFlash.Initialize(true, logInformation.TypeDesignator);
								return sirrahFlash;
							}
							catch (Exception exception)
							{
								Tracer<SirrahRefurbish>.WriteError(exception, "{0}: Initialize Sirrah error for COM{1}, ", connection.ConnectionId, comPort);
								// The object is uninitialized before rethrowing because Refurbish
								// never receives it and cannot clean it up.
								sirrahFlash.UnInitialize();
								throw;
							}
						}
						else
						{
							Tracer<SirrahRefurbish>.WriteInformation("{0}: A COM port was not detected!", this.connection.ConnectionId);
							throw new Exception("Product mode change failed.");
						}
					}
					catch (Exception exception)
					{
						// Only the first exception is kept; after three failed attempts it is
						// thrown at the end, and later errors are only traced.
						compoundException = compoundException ?? exception;
						Tracer<SirrahRefurbish>.WriteError(exception, "{0}: Change device mode failed!, attempt {1}", this.connection.ConnectionId, retryNo);
						continue;
					}
				}
			}

			throw compoundException;
		}

		/// <summary>
		/// Provides files for download
		/// </summary>
		private string GetItemsForDownload(DataPackageDescription versionDataPackageDescription, out List<string> filesForDownload)
		{
			// The packing list names two files by FileSubType: a product configuration and a flash
			// configuration, both resolved against the package's folder.
			var variantPackage = new global::Nokia.Packages.VariantPackage.DataPackage20.VariantPackage();
			variantPackage.LoadPackage(versionDataPackageDescription.VplPath);

			string productConfiguration = variantPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='ProductConfiguration']/Name").InnerText;
			string mt6250Configuration = variantPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='MT6250Configuration']/Name").InnerText;

			if (productConfiguration == null || mt6250Configuration == null)
			{
				throw new Exception("Data package is corrupted");
			}

			// Get MT6250 configuration file
			mt6250Configuration = Path.Combine(Directory.GetParent(variantPackage.PackageFileName).FullName, mt6250Configuration);

			// Get List of Files to be Downloaded for Refurbish
			string productConfigurationFullName = Path.Combine(Directory.GetParent(variantPackage.PackageFileName).FullName, productConfiguration);
			var docProductConfiguration = new XmlDocument();
			docProductConfiguration.Load(productConfigurationFullName);

			// Only FileSubType entries of the CustomerCareRefurbish use case in the product
			// configuration decide which files are flashed.
			XmlNodeList nodeListFileSubType = docProductConfiguration.SelectNodes("/ProductConfiguration/UseCases/UseCase[Name='CustomerCareRefurbish']/FileList/FileSubType");
			if (nodeListFileSubType == null)
			{
				throw new Exception("Data package is corrupted");
			}

			if (nodeListFileSubType.Count == 0)
			{
				throw new Exception("List of the files to download is empty.\nData package is corrupted");
			}

			// Names are added as the packing list gives them, without the package folder that the
			// two configuration paths get. For example, if the use case lists sub types A, B and C
			// and the packing list has A and C, the list becomes the names for A and C, in that
			// order.
			filesForDownload = new List<string>(nodeListFileSubType.Count);

			string query;
			foreach (XmlNode item in nodeListFileSubType)
			{
				// Each sub type is looked up in the packing list to get the file name, in use case
				// order; a sub type with no match is skipped.
				query = string.Format("/VariantPackingList/Variant/FileList/File[FileSubType='{0}']/Name", item.InnerText);
				XmlNode fileNode = variantPackage.SelectNode(query);
				if (fileNode != null)
				{
					filesForDownload.Add(fileNode.InnerText);
				}
			}

			Tracer<SirrahRefurbish>.WriteInformation(productConfigurationFullName);

			return mt6250Configuration;
		}

		/// <summary>
		/// Flash progress is forwarded only when it carries a percentage; if the percentage is
		/// fractional, the int cast drops the fraction, so 42.9 becomes 42.
		/// </summary>
		private void HandleRefurbishProgressChanged(object sender, SirrahFlashProgressEventArgs e)
		{
			// Copying to a local keeps an unsubscribe between the null check and the call from
			// causing a null call.
			EventHandler<FlashingProgressEventArgs> handler = OnProgress;
			if (handler != null && e.HavePercentage)
			{
				var progressEventArgs = new FlashingProgressEventArgs(connection, (int)e.ProgressPercentage, e.StatusText, typeOfOperation);
				handler(this, progressEventArgs);
			}
		}

		private void RiseOnCompletedEvent(FlashingCompletedEventArgs e)
		{
			EventHandler<FlashingCompletedEventArgs> handler = OnCompleted;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private EnumLogFileFormat ParseFileFormat(string format)
		{
			// Matching is exact and case-sensitive; null or any other value returns Default.
			switch (format)
			{
				case "Default": return EnumLogFileFormat.Default;
				case "Xml": return EnumLogFileFormat.Xml;
				case "CSV": return EnumLogFileFormat.Csv;
				case "AT&T Xml": return EnumLogFileFormat.AttXml;
			}
			return EnumLogFileFormat.Default;
		}

		private void StartDownloadDataPackage(string productCode)
		{
			var downloadTask = new File4BatchDownloadTask(this.onlineAccess.GetLatestVariant(productCode), GetDataPackageDownloadPath());
			// The id and task are recorded before any subscription so the handlers can match the
			// earliest events.
			DownloadTaskId = downloadTask.Id;
			currentDownloadTask = downloadTask;
			try
			{
				downloadManager.DownloadProgressChanged += this.HandleDownloadProgressChanged;
				downloadManager.DownloadCompleted += this.HandleDownloadCompleted;
				onlineAccess.ApplicationNetworkMode.CurrentModeChanged += this.HandleDownloadCanceled;

				downloadManager.StartDownload(downloadTask);

				// Blocks the worker thread until HandleDownloadCompleted calls SetAutoResetEvent
				// for this task.
				this.threadHelper.WaitOne();
			}
			finally
			{
				// Handlers are removed even if StartDownload throws, so this instance receives no
				// later events.
				downloadManager.DownloadProgressChanged -= this.HandleDownloadProgressChanged;
				downloadManager.DownloadCompleted -= this.HandleDownloadCompleted;
				onlineAccess.ApplicationNetworkMode.CurrentModeChanged -= this.HandleDownloadCanceled;
			}

			// A recorded error, including a cancellation, becomes an InvalidOperationException,
			// which DownloadDataPackage then wraps again.
			if (DownloadTaskError != null)
			{
				Tracer<SirrahRefurbish>.WriteError(DownloadTaskError);
				throw new InvalidOperationException(Resources.DownloadError, DownloadTaskError);
			}
		}

		private void HandleDownloadCanceled(object sender, ApplicationNetworkModeChangedEventArgs e)
		{
			// Cancels only when the previous mode was online with a network, which the download
			// needed in order to start.
			if (null != currentDownloadTask && e.OldMode.IsOnlineMode && e.OldMode.IsNetworkAvailable)
			{
				downloadManager.CancelDownload(currentDownloadTask);
			}
		}

		private void HandleDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
		{
			if (e.Task.Id.Equals(DownloadTaskId))
			{
				// The task's own error is taken first; a cancelled task always gets an error, even
				// when its Error is null.
				DownloadTaskError = e.Task.Error;
				if (e.Task.State == DownloadTaskState.Canceled)
				{
					DownloadTaskError = new InvalidOperationException(e.Task.Message);
				}

				// Signalled only for this task, releasing the wait in StartDownloadDataPackage.
				threadHelper.SetAutoResetEvent();
			}
		}

		private void HandleDownloadProgressChanged(object sender, DownloadTaskChangedEventArgs e)
		{
			if (e.Task.Id.Equals(DownloadTaskId))
			{
				// Download progress is traced and forwarded with the Downloading operation type
				// for this task only.
				Tracer<SirrahRefurbish>.WriteInformation(Resources.DownloadDataPackageStringFormat, connection.ConnectionName, e.Task.ProgressPercentage, e.Task.Message);
				EventHandler<FlashingProgressEventArgs> handler = OnProgress;
				if (handler != null)
				{
					var eventArgs = new FlashingProgressEventArgs(connection, e.Task.ProgressPercentage, e.Task.Message, OperationType.Downloading);
					handler(this, eventArgs);
				}
			}
		}

		private string GetDataPackageDownloadPath()
		{
			var applicationPreferencesAccessor = preferences.GetApplicationPreferenceAccessor();
			var downloadPath = applicationPreferencesAccessor.Read<string>(Resources.DataPackagesDownloadPath);
			// "$(CommonApplicationData)" in the configured path is replaced with the machine's
			// common application data folder, so "$(CommonApplicationData)\Packages" becomes that
			// folder followed by "\Packages".
			return downloadPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
		}
	}
}
