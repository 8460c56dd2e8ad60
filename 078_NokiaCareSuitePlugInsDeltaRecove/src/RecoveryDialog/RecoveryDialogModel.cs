/*
 * Runs a device recovery in stages: it downloads a variant package, checks its flash files by CRC,
 * brings the device into a mode where it shows up in a filtered USB enumeration (calling
 * fastboot.exe if needed), and then flashes it through an emergency download component made by the
 * factory. Start subscribes to the download events, and the completion handler unsubscribes them,
 * fills in a missing VPL path and queues Flash on a worker through ISystem. Flash calls
 * CheckDataPackage, then ChangeDeviceMode, then the flashing calls, in that order. Progress,
 * requests for user action and the final outcome reach the dialog only through the three events,
 * and RecoveryCompleted carries the exception in Error when recovery fails or is cancelled.
 */
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.DeltaRecovery.DataPackages;
using Nokia.CareSuite.PlugIns.DeltaRecovery.DeltaFactory;
using Nokia.CareSuite.PlugIns.DeltaRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.DeltaRecovery.Properties;
using Nokia.CareSuite.Preferences;
using Nokia.Delta;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Gemini.EmergencyDownload;
using Nokia.Draco.VariantPackage;
using Nokia.Merak;
using Nokia.Merak.DeviceInformation;
using Nokia.Merak.Primitives;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Nokia.CareSuite.PlugIns.DeltaRecovery.RecoveryDialog
{
    /// <summary>   Model for the Recovery dialog. </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.DeltaRecovery.Properties.Resources", "DeltaRecoveryPreferences")]
    public class RecoveryDialogModel : IRecoveryDialogModel
    {
        #region Fields

        /// <summary>
        /// Read from the "EnableRefurbishLog" application preference when the model is built.
        /// </summary>
        private bool enableRefurbishLog;

        /// <summary>
        /// "DiagnosticLogPath" preference with its "$(CommonApplicationData)" token replaced by the
        /// machine's common application data folder.
        /// </summary>
        private string refurbishLogdirectory;

        #endregion

        /// <summary>
        /// Public entry point that supplies the default SystemHelper and DeltaComponentsFactory;
        /// the internal overload lets both be replaced.
        /// </summary>
        public RecoveryDialogModel(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences)
            : this(dataPackageInfo, dataPackageDownload, new SystemHelper(), new DeltaComponentsFactory(), preferences)
        {
        }
        internal RecoveryDialogModel(DataPackageInfo dataPackageInfo,IDataPackageDownload dataPackageDownload,ISystem systemHelper, IDeltaComponentsFactory deltaComponentsFactory, IPreferences preferences)
        {
            this.DataPackageInfo = dataPackageInfo;
            this.DataPackageDownload = dataPackageDownload;
            this.SystemHelper = systemHelper;
            this.DeltaComponentsFactory = deltaComponentsFactory;
            this.Preferences = preferences;

            // Preferences are read once here, so changes made after construction do not affect
            // these two fields.
            IPreferencesAccessor applicationPreferenceAccessor = preferences.GetApplicationPreferenceAccessor();
            this.enableRefurbishLog = applicationPreferenceAccessor.Read<bool>("EnableRefurbishLog");
            string diagnosticLogPath = applicationPreferenceAccessor.Read<string>("DiagnosticLogPath");
            this.refurbishLogdirectory = diagnosticLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

        }

        /// <summary>
        /// Replaced by UpdateVplInDataPackage when the download finishes without a VPL path, so
        /// later reads see the resolved path.
        /// </summary>
        private DataPackageInfo DataPackageInfo { get; set; }

        private ISystem SystemHelper { get; set; }

        private IDataPackageDownload DataPackageDownload { get; set; }

        private IDeltaComponentsFactory DeltaComponentsFactory { get; set; }

        private IPreferences Preferences { get; set; }

        /// <summary>   Occurs when [progress changed]. </summary>
        public event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

        /// <summary>   Occurs when the user must take action. </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>   Occurs when the Recovery is completed. </summary>
        public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        /// <summary>   Starts the recovery. </summary>
        public void Start()
        {
            try
            {
                // Handlers are attached before the download starts so that progress or completion
                // raised by the call itself is not missed.
                this.DataPackageDownload.DownloadVariantPackageCompleted += this.HandleDownloadVariantPackageCompleted;
                this.DataPackageDownload.ProgressChanged += this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageAsync(this.DataPackageInfo);
            }
            catch (Exception e)
            {
                // If starting the download throws, the handlers are removed and the failure is
                // reported as a completed recovery carrying the exception, so the dialog is never
                // left waiting.
                this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;
                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs() { Error = e });
            }
        }

        /// <summary>   Cancels the recovery. </summary>
        /// <param name="continueDownload"> True to continue download. </param>
        public void CancelRecovery(bool continueDownload)
        {
            // Cancellation goes through the downloader; the outcome comes back in
            // HandleDownloadVariantPackageCompleted with Cancelled set.
            this.DataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Forwards download progress unchanged in percentage and message, always as
        /// ProgressType.Normal.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            RecoveryProgressChangedEventArgs args = new RecoveryProgressChangedEventArgs(
                e.ProgressPercentage,
                e.ProgressMessage,
                ProgressType.Normal);
            this.OnProgressChanged(args);

        }

        /// <summary>
        /// Builds a new package info that copies every other field from the current one and uses
        /// vplPath in place of the old VPL path.
        /// </summary>
        void UpdateVplInDataPackage(string vplPath)
        {
            this.DataPackageInfo =
                new DataPackageInfo(this.DataPackageInfo.ProductType,
                                            this.DataPackageInfo.ProductCode,
                                            this.DataPackageInfo.SoftwareVersion,
                                            this.DataPackageInfo.VariantVersion,
                                            this.DataPackageInfo.VariantDescription,
                                            vplPath,
                                            this.DataPackageInfo.OnlineAvailability);
        }


        /// <summary>
        /// Lists local data packages of the current product type found under the given folders.
        /// </summary>
        IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }

            LocalDataPackageAccessor accessor = new LocalDataPackageAccessor(new Nokia.CareSuite.PlugIns.DataPackageAccess.LocalDataPackageAccess());
            return accessor.GetDataPackages(this.DataPackageInfo.ProductType, paths);
        }

        /// <summary>
        /// Returns the "DataPackagesDownloadPath" preference with "$(CommonApplicationData)"
        /// expanded, the same way the constructor expands the log path.
        /// </summary>
        string GetDownloadPath()
        {
            IPreferencesAccessor accessor = this.Preferences.GetApplicationPreferenceAccessor();
            string downloadPath = accessor.Read<string>("DataPackagesDownloadPath");
            return downloadPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Searches only the download folder for a package that matches on product code, product
        /// type, software version, variant description and variant version; online availability and
        /// the VPL path are not compared.
        /// </summary>
        string GetVplPathFromDownloadPath(DataPackageInfo selectedDataPackage)
        {
            List<string> paths = new List<string>() { this.GetDownloadPath() };

            List<DataPackageInfo> dataPackages = this.GetDataPackages(paths).ToList();
            DataPackageInfo foundDataPackage = dataPackages.FirstOrDefault(d => d.ProductCode == selectedDataPackage.ProductCode &&
                                        d.ProductType == selectedDataPackage.ProductType &&
                                        d.SoftwareVersion == selectedDataPackage.SoftwareVersion &&
                                        d.VariantDescription == selectedDataPackage.VariantDescription &&
                                        d.VariantVersion == selectedDataPackage.VariantVersion);

            // An empty string means no match, which the caller treats as "leave the package info
            // unchanged".
            return foundDataPackage != null ? foundDataPackage.VplPath : string.Empty;
        }

        /// <summary>
        /// Runs on the worker queued by HandleDownloadVariantPackageCompleted, so every progress
        /// event it raises comes from that thread.
        /// </summary>
        void Flash()
        {
            try
            {
                IEmergencyDownload emergencyDownload = null;
                Connection connection = null;

                Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");

                this.OnProgressChanged(new RecoveryProgressChangedEventArgs(0, "Preparing...", ProgressType.Normal));
                // The package is verified before the device mode changes, so a corrupted file
                // stops recovery before fastboot commands are sent to the device.
                List<Tuple<string, string>> flashFiles = this.CheckDataPackage();
                Tracer<RecoveryDialogModel>.WriteInformation("Flash files list: " + string.Join(Environment.NewLine, flashFiles));

                this.OnProgressChanged(new RecoveryProgressChangedEventArgs(1, "Changing device mode.", ProgressType.Normal));

                connection = this.ChangeDeviceMode();

                // Forwards each emergency download progress report as normal recovery progress,
                // using its own percentage and status text.
                EventHandler<EmergencyDownloadProgressEventArgs> downloadProgress = (sender, args) =>
                this.OnProgressChanged(new RecoveryProgressChangedEventArgs(args.ProgressPercentage, args.StatusText, ProgressType.Normal));
                // The inner try makes sure the emergency download object and the connection are
                // disposed whether flashing succeeds or throws.
                try
                {
                    // The emergency download is set up on the connection from ChangeDeviceMode
                    // before files are set and the steps run.
                    emergencyDownload = this.DeltaComponentsFactory.CreateDeltaFlash();
                    emergencyDownload.Initialize(connection);

                    // Flash the phone.
                    emergencyDownload.Progress += downloadProgress;
                    Tracer<RecoveryDialogModel>.WriteInformation("SetFiles({0}) call", flashFiles.Count());
                    // The steps run in a fixed sequence: set files, switch to firehose mode,
                    // download, then restart.
                    emergencyDownload.SetFiles(flashFiles);
                    Tracer<RecoveryDialogModel>.WriteInformation("SetToFirehoseMode() call");
                    emergencyDownload.SetToFirehoseMode();
                    Tracer<RecoveryDialogModel>.WriteInformation("Download() call");

                    emergencyDownload.Download();
                    Tracer<RecoveryDialogModel>.WriteInformation("Restart() call");
                    emergencyDownload.Restart(0);

                    this.OnProgressChanged(new RecoveryProgressChangedEventArgs(100, "Completed.", ProgressType.Completed));
                }
                finally
                {
                    // Either object may still be null if an earlier step threw, so each is checked
                    // before cleanup.
                    if (emergencyDownload != null)
                    {
                        emergencyDownload.Progress -= downloadProgress;
                        emergencyDownload.Dispose();
                    }

                    if (connection != null)
                    {
                        connection.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is logged and rethrown unchanged; the queued work item turns it into a
                // RecoveryCompleted with Error set.
                Tracer<RecoveryDialogModel>.WriteError(exception);
                throw;
            }
        }

        /// <summary>
        /// Runs fastboot.exe from the entry assembly's folder with no window and returns its
        /// standard output; a non-zero exit code throws InvalidOperationException instead.
        /// </summary>
        string RunFastboot(string arguments)
        {
            using (Process extractProcess = new Process
            {
                StartInfo = {
                    FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "fastboot.exe"),
                    WorkingDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    Arguments = arguments
                }
            })
            {
                extractProcess.Start();
                extractProcess.WaitForExit();

                if (extractProcess.ExitCode != 0)
                {
                    throw new InvalidOperationException(string.Format("Process returned fail code - {0}", extractProcess.ExitCode));
                }
                return extractProcess.StandardOutput.ReadToEnd();
            }
        }

        List<Tuple<string, string>> CheckDataPackage()
        {
            // Parses the VPL at the current package path and takes the files of the "CareFlash"
            // flash group as (sub type, file path) pairs.
            VplParser parser = VplParser.ParseVpl(this.DataPackageInfo.VplPath);

            IEnumerable<Nokia.Draco.VariantPackage.File> flashFiles = parser.FlashFiles("CareFlash");

            List<Tuple<string, string>> selectedFiles = flashFiles.Select(file => new Tuple<string, string>(file.FileSubType, parser.FilePath(file.Name))).ToList();

            // Verify the data package.
            RecoveryProgressChangedEventArgs e = new RecoveryProgressChangedEventArgs(0, "Verifying data package in progress...", ProgressType.Normal);
            this.OnProgressChanged(e);

            // Progress is reported per file as (100 * i) / count; with 3 files it goes 33, 66,
            // 100. An empty list skips the loop, so no division by zero happens.
            int i = 0;
            foreach (var flashFile in selectedFiles)
            {
                i++;
                // The file path is combined with the full path of VplPath; if parser.FilePath
                // returns a rooted path, Path.Combine keeps that path as it is.
                string fullPathToFile = Path.Combine(Path.GetFullPath(this.DataPackageInfo.VplPath), flashFile.Item2);
                // The expected CRC comes from the parser's file entry with the same file name and
                // sub type as the pair.
                string expectedCrc = parser.Files.FirstOrDefault(f => f.Name == Path.GetFileName(flashFile.Item2) && f.FileSubType == flashFile.Item1).Crc;
                // The first file whose CRC does not match stops verification with an exception
                // naming that file.
                bool result = this.DataPackageDownload.DataPackageChecker.IsFileCrcEqual(fullPathToFile, expectedCrc);
                if (result == false)
                {
                    throw new InvalidOperationException("The file '" + fullPathToFile + "' from the data package is corrupted.");
                }

                e = new RecoveryProgressChangedEventArgs((100 * i) / selectedFiles.Count, "Verifying data package in progress...", ProgressType.Normal);
                this.OnProgressChanged(e);
            }

            e = new RecoveryProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Normal);
            this.OnProgressChanged(e);

            return selectedFiles;
        }

        /// <summary>
        /// Returns a connection to a device that passes the filter, first bringing it into that
        /// state through fastboot when it only shows up in fastboot mode.
        /// </summary>
        Connection ChangeDeviceMode()
        {
            // Only devices whose identifier passes the Vid/Pid filter are enumerated; the map tags
            // the given interface class as DeviceType.USB.
            DeviceTypeMap deviceTypeMap = new DeviceTypeMap(new Dictionary<Guid, DeviceType> { { new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED"), DeviceType.USB } });
            // Only identifiers that pass both the Vid and Pid checks are enumerated.
            Expression<Func<DeviceIdentifier, bool>> filter = identifier => identifier.Vid("05C6") && identifier.Pid("9008");
            DeviceInfoSet deviceSet = new DeviceInfoSet { DeviceTypeMap = deviceTypeMap, Filter = filter };
            DeviceInfo devInfo = null;

            // The loop ends once fastboot lists a device (case-insensitive "fastboot" in its
            // output) or the filtered set is not empty; a failing fastboot.exe throws instead of
            // looping.
            while (!RunFastboot("devices").ToLower().Contains("fastboot") && !deviceSet.EnumeratePresentDevices().Any())
            {
                // if phone not in fastboot mode ask the user to reconnect the phone.
                UserActionRequestEventArgs e = new UserActionRequestEventArgs(RecoveryActionRequest.ReconnectTheDevice)
                {
                    ActionText = Resources.ReconnectTheDeviceMessage
                };
                // The request is raised synchronously, so the handler must set ContinueAction
                // before returning; a false value aborts the recovery.
                this.OnUserActionRequest(e);

                if (e.ContinueAction == false)
                {
                    throw new InvalidOperationException("Recovery aborted.");
                }
            }

            // If a filtered device is already present, the fastboot steps below are skipped.
            devInfo = deviceSet.EnumeratePresentDevices().FirstOrDefault();
            // device is in fastboot mode
            if (devInfo == null)
            {            
                // Both commands go through RunFastboot, so a non-zero exit code aborts the
                // recovery here.
                RunFastboot("erase sbl1");
                RunFastboot("reboot");
                
                // wait until devices enters qc mode
                for (int retry = 0; retry < 40; retry++)
                {
                    System.Threading.Thread.Sleep(1000);
                    devInfo = deviceSet.EnumeratePresentDevices().FirstOrDefault();
                    if (devInfo != null)
                    {
                        break;
                    }
                }
            }

            // Reached with null only when the polling ran out without finding the device.
            if (devInfo == null)
            {
                throw new InvalidOperationException("Could not find flashing device.");
            }

            // The connection wraps messaging opened on the device path; Flash disposes it after
            // flashing.
            return new Connection(new Messaging(devInfo.Path));
        }

        /// <summary>
        /// Runs once per download; removing both handlers first means a later Start does not attach
        /// them a second time.
        /// </summary>
        void HandleDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
            this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;

            RecoveryProgressChangedEventArgs args =
                new RecoveryProgressChangedEventArgs(
                100,
                "Verifying data package in progress...",
                ProgressType.Completed);

            // Download progress ends with a Completed report even when the download was cancelled.
            this.OnProgressChanged(args);

            if (!e.Cancelled)
            {
                // An empty VPL path is filled from a matching package in the download folder; if
                // none matches, it stays empty.
                if (this.DataPackageInfo.VplPath == string.Empty)
                {
                    string vplpath = this.GetVplPathFromDownloadPath(this.DataPackageInfo);
                    if (vplpath != string.Empty)
                    {
                        this.UpdateVplInDataPackage(vplpath);
                    }
                }

                // Flashing runs on a work item from ISystem, so this handler returns straight away
                // and the outcome arrives later through RecoveryCompleted.
                this.SystemHelper.QueueUserWorkItem(state =>
                {
                    Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");
                    try
                    {
                        this.Flash();
                    }
                    catch (Exception exc)
                    {
                        Tracer<RecoveryDialogModel>.WriteError(exc, "Recovery failed.");
                        this.OnRecoveryCompleted(new RecoveryCompletedEventArgs() { Error = exc });
                        return;
                    }
                    Tracer<RecoveryDialogModel>.WriteInformation("Recovery completed.");
                    this.OnRecoveryCompleted(new RecoveryCompletedEventArgs());
                });
            }
            else
            {
                // A cancelled download is reported as a failed recovery carrying an "Operation
                // aborted by the user." error.
                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs() { Error = new InvalidOperationException("Operation aborted by the user.") });
            }
        }

        void OnProgressChanged(RecoveryProgressChangedEventArgs progressChangedEventArgs)
		{
			// The handler is copied to a local first, so a subscriber removed on another thread
			// between the check and the call cannot cause a null invocation.
			EventHandler<RecoveryProgressChangedEventArgs> progressChanged = this.ProgressChanged;
			
            if (progressChanged != null)
            {
                progressChanged(this, progressChangedEventArgs);
            }
		}

        void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
		{
			// Same local-copy pattern as OnProgressChanged; with no subscriber the event args are
			// not touched and keep their initial ContinueAction.
			EventHandler<UserActionRequestEventArgs> userActionRequested = this.UserActionRequested;
			
            if (userActionRequested != null)
            {
                userActionRequested(this, userActionRequestEventArgs);
            }
		}

        void OnRecoveryCompleted(RecoveryCompletedEventArgs recoveryCompletedEventArgs)
		{
			// Same local-copy pattern; the event is raised from the worker thread or from the
			// download completion callback, depending on the path taken.
			EventHandler<RecoveryCompletedEventArgs> recoveryCompleted = this.RecoveryCompleted;
			
            if (recoveryCompleted != null)
            {
                recoveryCompleted(this, recoveryCompletedEventArgs);
            }
		}
    }
}
