/*
 * Runs a device refurbish flow and a data-package download for a dialog, reporting everything
 * through events. RefurbishAsync stores the caller's state and queues Refurbish. Refurbish
 * collects device identity for the log, checks package CRCs and brings the device into the needed
 * mode. It gets there either through an OSBL update with optional recovery, or through a
 * user-confirmed switch to Ncsd. It then runs the flashing component and writes the log. Every
 * refurbish progress, action-request and completion event carries the stored user state. Device
 * checks create, initialize and release their own component each time.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Xml;
using FuseLib;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.WezenRefurbish.Properties;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Wezen;
using Nokia.Wezen.Product.CdmaInformation;
using Nokia.Wezen.Product.Information;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Product.Programming.FirmwareUpdate;
using Nokia.Wezen.VariantPackage.DataPackage20;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.WindowsPhone7.Definitions.OperatingMode;
using Nokia.Wezen.Connectivity.FuseAdaptation;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish.RefurbishDialog
{
    /// <summary>
    /// Preferences read below through GetPreferenceAccessor(typeof(RefurbishDialogModel)) use keys
    /// such as the upper-cased product type, "Software" plus that type, "Host" and "Core".
    /// </summary>
    [DefaultPreferencesAttribute("Nokia.CareSuite.PlugIns.WezenRefurbish.Properties.Resources", "WezenRefurbishPreferences")]
    internal sealed class RefurbishDialogModel : IRefurbishDialogModel
    {
        private readonly ISystemContext systemContext;
        private readonly DataPackageInfo dataPackage;
        private readonly IWezen wezen;
        private readonly IWezenComponentsFactory wezenComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly ZuneUpdaterFactory zuneUpdaterFactory;
        private readonly IFiReReporting fiReReporting;
        private readonly ReportDataProvider reportDataProvider;
        /// <summary>
        /// Lock file under the common application data folder; it is created only while
        /// UpdateDeviceOsbl runs and is deleted when it finishes.
        /// </summary>
        private readonly string semaphore = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Nokia\Fuse\ncsd.sem");

        /// <summary>
        /// Filled at the start of Refurbish, given the flashing outcome later, and read by
        /// TryWriteRefurbishLog, so it belongs to the most recent run.
        /// </summary>
        private RefurbishLogInformation logInformation;

        /// <summary>
        /// Set by RefurbishAsync and passed into every refurbish progress and completion event, so
        /// the dialog can match events to its request.
        /// </summary>
        private object userStateObject;
        /// <summary>
        /// Written by CollectRefurbishLogInformation and compared in Refurbish against the released
        /// version preference; the catch path in that method leaves it unchanged.
        /// </summary>
        private string currentSoftwareVersion;
        /// <summary>
        /// Builds a new ZuneUpdaterFactory and a ReportDataProvider from the same wezen and
        /// dataPackage, then delegates to the full constructor.
        /// </summary>
        public RefurbishDialogModel(IWezen wezen, DataPackageInfo dataPackage, IDataPackageDownload dataPackageDownload, IWezenComponentsFactory wezenComponentsFactory, ISystemContext systemContext, 
                                        IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting)
            : this(wezen, dataPackage, dataPackageDownload, wezenComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, new ZuneUpdaterFactory(), fiReReporting, new ReportDataProvider(wezen, dataPackage))
        { }

        /// <summary>
        /// Same as above, but takes the report provider from the caller.
        /// </summary>
        public RefurbishDialogModel(IWezen wezen, DataPackageInfo dataPackage, IDataPackageDownload dataPackageDownload, IWezenComponentsFactory wezenComponentsFactory, ISystemContext systemContext, 
            IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting, ReportDataProvider reportDataProvider)
            : this(wezen, dataPackage, dataPackageDownload, wezenComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, new ZuneUpdaterFactory(), fiReReporting, reportDataProvider)
        { }
        
        /// <summary>
        /// All dependencies are stored as given, with no null checks, so a null argument only fails
        /// when the method using it runs.
        /// </summary>
        internal RefurbishDialogModel(IWezen wezen, DataPackageInfo dataPackage, IDataPackageDownload dataPackageDownload, IWezenComponentsFactory wezenComponentsFactory, 
                                        ISystemContext systemContext, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, ZuneUpdaterFactory zuneUpdaterFactory, 
                                        IFiReReporting fiReReporting, ReportDataProvider reportDataProvider)
        {
            this.dataPackage = dataPackage;
            this.systemContext = systemContext;
            this.wezen = wezen;
            this.wezenComponentsFactory = wezenComponentsFactory;
            this.dataPackageDownload = dataPackageDownload;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.zuneUpdaterFactory = zuneUpdaterFactory;
            this.fiReReporting = fiReReporting;
            this.reportDataProvider = reportDataProvider;
        }

        public event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;
        public event EventHandler<AsyncCompletedEventArgs> RefurbishCompleted;
        public event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;
        public event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;
        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;
        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        /// <summary>
        /// The state must be stored before queuing, because the queued Refurbish reads
        /// userStateObject for every event it raises; completion comes only through
        /// RefurbishCompleted.
        /// </summary>
        public void RefurbishAsync(object userState)
        {
            userStateObject = userState;
            systemContext.QueueUserWorkItem(
                                e =>
                                {
                                    Refurbish();
                                });
        }

        /// <summary>
        /// The handlers stay attached until the completion handler removes them. Calling this again
        /// before completion attaches them a second time, and each progress event would then be
        /// forwarded twice.
        /// </summary>
        public void DownloadDataPackageAsync()
        {
            dataPackageDownload.ProgressChanged += HandleDataPackageDownloadProgressChanged;
            dataPackageDownload.DownloadVariantPackageCompleted += HandleDataPackageDownloadDownloadVariantPackageCompleted;
            dataPackageDownload.DownloadVariantPackageAsync(dataPackage);
        }

        /// <summary>
        /// Only forwards the flag to the download component; whether the download is kept or
        /// dropped is decided there.
        /// </summary>
        public void CancelDataPackageDownload(bool continueDownload)
        {
            dataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Null is rejected here rather than passed to the reporting component.
        /// </summary>
        public void SendFiReReportAsync(FiReReport report)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            fiReReporting.SendAsync(report);
        }

        /// <summary>
        /// A connection counts as present when the component initializes and GetNcsdVersion returns
        /// without throwing; the version itself is discarded. Any exception gives false.
        /// </summary>
        public bool IsDeviceConnected()
        {
            var result = false;
            IWezenInformation productInformation = null;
            try
            {
                productInformation = wezenComponentsFactory.CreateProductInformationComponent(wezen.GetConnection());
                productInformation.Initialize();
                productInformation.GetNcsdVersion();
                result = true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Can't connect with device: " + ex.Message);
            }
            finally
            {
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }
            return result;
        }

        /// <summary>
        /// Three outcomes: false for a level at or below 25 percent, true above it, and null when
        /// the level could not be read.
        /// </summary>
        public bool? IsBatteryLevelEnough()
        {
            IWezenInformation productInformation = null;
            try
            {
                productInformation = wezenComponentsFactory.CreateProductInformationComponent(wezen.GetConnection());
                productInformation.Initialize();

                var batteryLevelMaximum = 100;
                var batteryLevelCurrent = productInformation.GetBatteryLevel();
                var batteryMinimumLimit = 0.25;

                // The level is treated as a percentage out of 100. For example, 25 gives 0.25,
                // which equals the limit, so the method returns false; 26 gives 0.26 and returns
                // true.
                var batteryLevelPercent = (double)batteryLevelCurrent / (double)batteryLevelMaximum;

                if (batteryLevelPercent <= batteryMinimumLimit)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Unable to check battery level: " + ex.Message);
                // The finally block still releases the component before the null result reaches
                // the caller; the same holds for the false and true returns.
                return null; 
            }
            finally
            {
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            }
            return true;
        }

        public void FillInReportData(ReportData reportData)
        {
            if (reportData == null)
            {
                throw new ArgumentNullException("reportData");
            }

            this.reportDataProvider.FillInReportData(reportData);
        }

        /// <summary>
        /// Any exception from the reader is traced as a warning and turned into null. This keeps
        /// one unreadable field from stopping the others.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method();
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(ex);
            }
            return null;
        }

        /// <summary>
        /// Both components must initialize before any field is read. Individual read failures give
        /// null through TryReadValue, while creation or initialize failures fall into the catch and
        /// reset the fields.
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation()
        {
            var logInformation = new RefurbishLogInformation();
            IWezenInformation productInformation = null;
            IWezenCdmaInformation cdmaInformation = null;

            try
            {
                productInformation = wezenComponentsFactory.CreateProductInformationComponent(wezen.GetConnection());
                productInformation.Initialize();
                
                cdmaInformation = wezenComponentsFactory.CreateCdmaInformationComponent(wezen.GetConnection());
                cdmaInformation.Initialize();
            
                logInformation.Esn = TryReadValue(cdmaInformation.GetEsn);
                // The firmware version comes from the data package, not from the device, so it is
                // set the same way in both paths.
                logInformation.FirmwareVersion = this.dataPackage.SoftwareVersion;
                logInformation.Imei = TryReadValue(productInformation.GetImei);
                logInformation.Meid = TryReadValue(cdmaInformation.GetMeid);
                logInformation.ModelName = TryReadValue(productInformation.GetModelName);
                logInformation.Psn = TryReadValue(productInformation.GetPsn);
                logInformation.TypeDesignator = TryReadValue(productInformation.GetTypeDesignator);
                this.currentSoftwareVersion = TryReadValue(productInformation.GetSwVersion);
                
                // An IMEI that is null or empty is shown as the localized unknown text, so the log
                // never carries a blank IMEI.
                if (String.IsNullOrEmpty(logInformation.Imei))
                {
                    logInformation.Imei = Resources.Dialog_Unknown;
                }
            }
            catch(Exception ex)
            {
                // Every field is reset here, including any values read before the failure, so a
                // partly read device logs only placeholders.
                Tracer<RefurbishDialogModel>.WriteError(ex);
                logInformation.Esn = null;
                logInformation.FirmwareVersion = dataPackage.SoftwareVersion;
                logInformation.Imei = Resources.Dialog_Unknown;
                logInformation.Meid = null;
                logInformation.ModelName = null;
                logInformation.Psn = Resources.Dialog_Unknown;
                logInformation.TypeDesignator = null;
            }
            finally
            {
                if (productInformation != null)
                {
                    productInformation.Release();
                }
            
                if (cdmaInformation != null)
                {
                    cdmaInformation.Release();
                }
            }
            
            return logInformation;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Null or any unknown text falls back to Default, so
        /// a misspelled setting still produces a log.
        /// </summary>
        private EnumLogFileFormat ParseFileFormat(string format)
        {
            switch (format)
            {
                case "Default":
                    {
                        return EnumLogFileFormat.Default;
                    }
                case "Xml":
                    {
                        return EnumLogFileFormat.Xml;
                    }
                case "CSV":
                    {
                        return EnumLogFileFormat.Csv;
                    }
                
                case "AT&T Xml":
                    {
                        return EnumLogFileFormat.AttXml;
                    }
                default:
                    {
                        return EnumLogFileFormat.Default;
                    }
            }
        }

        /// <summary>
        /// Runs on the queued work item and raises RefurbishCompleted on each path. Failures before
        /// flashing complete early without writing the log. Only the flashing stage always calls
        /// TryWriteRefurbishLog.
        /// </summary>
        private void Refurbish()
        {
            var recoveryNeeded = false;
            Exception refurbishException = null;

            IWezenMode operatingMode = null;
            IWezenFirmwareUpdate refurbishComponent = null;

            logInformation = CollectRefurbishLogInformation();
            
            // A missing type designator becomes an empty key, so GetFlashFileName then reads the
            // empty-string preference.
            var currentProductType = (logInformation.TypeDesignator ?? string.Empty).ToUpper();
            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(0, "Starting.", userStateObject));
            // A null or empty name from the preference lookup selects the simpler mode-check path
            // below, instead of the OSBL update.
            string flashFileName = GetFlashFileName(currentProductType);

            try
            {
                operatingMode = wezenComponentsFactory.CreateOperatingModeComponent(wezen.GetConnection());
                operatingMode.Initialize();
            }
            catch(Exception ex)
            {
                // operatingMode is non-null here only when Initialize threw, so the created
                // component is still released.
                if (operatingMode != null)
                {
                    operatingMode.Release();
                }
                OnRefurbishCompleted(new AsyncCompletedEventArgs(ex, false, userStateObject));
                return;
            }

            try
            {
                OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(0, Resources.Dialog_SetProgress_Verification, userStateObject));
                Tracer<RefurbishDialogModel>.WriteInformation("Starting CRC check.");
                // Every required file listed in the VPL must match its CRC before the device is
                // touched; a mismatch aborts through the catch below.
                if (!IsDataPackageCorrect(dataPackage.VplPath))
                {
                    throw new InvalidOperationException("Data package is corrupted.");
                }
                Tracer<RefurbishDialogModel>.WriteInformation("Finish CRC check.");
                if (!String.IsNullOrEmpty(flashFileName))
                {
                    OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Preparing Nokia flashing.", userStateObject));
                    UpdateDeviceOsbl(operatingMode, flashFileName);
                    SwitchToNcsd(operatingMode);
                    // The released version for this product type is compared with the version the
                    // device reported during log collection. Only a Lower result starts the
                    // recovery loop.
                    var releasedOsblVersion = preferences.GetPreferenceAccessor(typeof(RefurbishDialogModel)).Read<string>("Software" + currentProductType).Trim();
                    var comparsionResult = SwVersionComparer.CompareVersions(currentSoftwareVersion, releasedOsblVersion);
                    if (comparsionResult == SwVersionComparisonResult.Lower)
                    {
                        recoveryNeeded = true;
                        // The same request object is raised on each pass, so ContinueAction
                        // reflects the dialog's latest answer.
                        var recoveryActionRequest = new RefurbishActionRequestEventArgs(RefurbishActionRequest.HoldVolumeUp);
                        OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(0, string.Empty, userStateObject));
                        int count = 0;
                        WindowsPhone7ProductOperatingMode currentMode;
                        do
                        {
                            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Preparing Nokia flashing.", userStateObject));
                            OnRefurbishActionRequest(recoveryActionRequest);
                            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Hold volume up button.", userStateObject));
                            if (!recoveryActionRequest.ContinueAction)
                            {
                                throw new Exception("Operation aborted by user.");
                            }
                            try
                            {
                                // A failed SetMode is only traced, because the GetMode check below
                                // decides whether to retry.
                                operatingMode.SetMode(WindowsPhone7ProductOperatingMode.Charge);

                            }
                            catch (Exception ex)
                            {
                                Tracer<RefurbishDialogModel>.WriteError(ex);
                            }
                            
                            currentMode = operatingMode.GetMode();
                            // The first pass never throws, because count is 0 before the
                            // increment, so the user gets one retry. On the second pass count is
                            // 1, and any mode other than Charge aborts. This allows at most two
                            // attempts.
                            if (count++ >= 1 && currentMode != WindowsPhone7ProductOperatingMode.Charge)
                            {
                                throw new Exception("Cannot change the mode.");
                            }
                        }
                        while (currentMode != WindowsPhone7ProductOperatingMode.Charge);
                    }
                }
                else
                {
                    OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Checking product mode.", userStateObject));
                    // Here the user is asked to confirm only when the device is not already in
                    // Ncsd.
                    CheckAndSwitchToNcsd(operatingMode);
                }               
            }
            catch (Exception ex)
            {
                // Any failure in verification or mode preparation releases the mode component and
                // completes with the error. No refurbish log is written on this path.
                Tracer<RefurbishDialogModel>.WriteError(ex);
                operatingMode.Release();
                OnRefurbishCompleted(new AsyncCompletedEventArgs(ex, false, userStateObject));
                return;
            }

            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Flashing.", userStateObject));
            try
            {
                Tracer<RefurbishDialogModel>.WriteInformation("Mode changing finnished.");
                // The mode component is passed to the flashing component, so it must stay
                // initialized until the finally below releases it.
                refurbishComponent = wezenComponentsFactory.CreateRefurbishComponent(
                    wezen.GetConnection(),
                    wezen.GetVariantConfiguration(),
                    operatingMode);
                refurbishComponent.Initialize();
                Tracer<RefurbishDialogModel>.WriteInformation("Start flashing.");

                refurbishComponent.ProgressChanged += this.HandleRefurbishProgressChanged;
                // The recovery loop above sets recoveryNeeded, which selects Recovery instead of
                // Refurbish.
                if (recoveryNeeded)
                {
                    refurbishComponent.Recovery();
                }
                else
                {
                    refurbishComponent.Refurbish();
                }
                refurbishComponent.ProgressChanged -= this.HandleRefurbishProgressChanged;
                
                // The outcome is recorded in logInformation before the finally writes it, so the
                // log shows either success or the exception message.
                logInformation.RefurbishSucceed = true;
                logInformation.RefurbishErrorText = null;
            }
            catch (Exception ex)
            {
                refurbishException = ex;
                Tracer<RefurbishDialogModel>.WriteError(ex);
                logInformation.RefurbishSucceed = false;
                logInformation.RefurbishErrorText = ex.Message;
            }
            finally
            {
                // Order: the log is written first, then completion is raised (with a null error on
                // success), and only afterwards are the components released.
                TryWriteRefurbishLog();
                OnRefurbishCompleted(new AsyncCompletedEventArgs(refurbishException, false, userStateObject));
                operatingMode.Release();

                if (refurbishComponent != null)
                {
                    refurbishComponent.Release();
                }
            }
        }

        /// <summary>
        /// An empty file list returns true, because there is nothing to compare. The first
        /// mismatching CRC returns false without checking the rest.
        /// </summary>
        private bool IsDataPackageCorrect(string flashFileName)
        {
            Dictionary<string, string> escoFiles = GetEscoFilesFromFromVpl(flashFileName);

            foreach (var escoFile in escoFiles)
            {
                if (!dataPackageDownload.DataPackageChecker.IsFileCrcEqual(escoFile.Key, escoFile.Value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Keys are file paths built from the VPL's directory and each file's Name, and values are
        /// the Crc text. For example, a VPL in C:\pkg listing file.bin gives key C:\pkg\file.bin. A
        /// repeated name makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, string> GetEscoFilesFromFromVpl(string vplPath)
        {
            var escoFiles = new Dictionary<string, string>();

            try
            {
                var doc = systemContext.OpenXmlDocument(vplPath);
                // Selects only File entries whose Optional child is 'false' and whose FileType
                // child is 'Esco'; optional files are not verified.
                var variantNodes = doc.SelectNodes("/VariantPackingList/Variant/FileList/File[Optional='false' and FileType='Esco']");

                foreach (XmlElement variantNode in variantNodes)
                {
                    var crc = variantNode.GetElementsByTagName("Crc")[0].InnerText;
                    var fileName = variantNode.GetElementsByTagName("Name")[0].InnerText;
                    escoFiles.Add(Path.Combine(Path.GetDirectoryName(vplPath), fileName), crc);
                }
            }
            catch (XmlException ex)
            {
                // The XML error is written to the console and rethrown, so Refurbish still fails
                // through its catch.
                Console.WriteLine(ex);
                throw;
            }
            return escoFiles;
        }

        /// <summary>
        /// If the device is already in Ncsd, nothing happens. Otherwise the user must confirm, or
        /// the refurbish is aborted with an exception.
        /// </summary>
        private void CheckAndSwitchToNcsd(IWezenMode operatingMode)
        {
            var deviceOperationMode = operatingMode.GetMode();
            Tracer<RefurbishDialogModel>.WriteInformation("Device operation mode: " + deviceOperationMode);

            if (deviceOperationMode != WindowsPhone7ProductOperatingMode.Ncsd)
            {
                var modeRequest = new RefurbishActionRequestEventArgs(RefurbishActionRequest.ModeChange);
                OnRefurbishActionRequest(modeRequest);
                if (!modeRequest.ContinueAction)
                {
                    throw new Exception("Incorrect device mode");
                }

                operatingMode.SetMode(WindowsPhone7ProductOperatingMode.Ncsd);
            }
        }

        /// <summary>
        /// The one-second gap between disconnect and reconnect comes before WaitForMode polls for
        /// Ncsd.
        /// </summary>
        private void SwitchToNcsd(IWezenMode operatingMode)
        {
            IDtlConnection dtlConnection = ((IWezenFuseConnection)wezen.GetConnection()).GetDtlConnection();
            dtlConnection.DisconnectFromMedia();
            Thread.Sleep(1000);
            dtlConnection.ConnectToMedia();

            WaitForMode(operatingMode, WindowsPhone7ProductOperatingMode.Ncsd);
        }

        /// <summary>
        /// Sleeps before each check, so it always waits at least one second. Trace: the mode is
        /// checked after sleeps 1 to 10. On the 11th sleep, count reaches 11 and the method throws,
        /// after about 11 seconds and 10 checks.
        /// </summary>
        private void WaitForMode(IWezenMode operatingMode, WindowsPhone7ProductOperatingMode modeToWaitFor)
        {
            int count = 0;
            do
            {
                Thread.Sleep(1000);
                count++;
                if (count > 10)
                {
                    throw new Exception("Cannot change the mode");
                }
            }
            while (operatingMode.GetMode() != modeToWaitFor);          
        }
        
        /// <summary>
        /// Any read failure, including a missing key or a null value before Trim, is traced and
        /// gives null. Refurbish takes a null here as the case that needs no OSBL update.
        /// </summary>
        private string GetFlashFileName(string productType)
        {
            try
            {
                return preferences.GetPreferenceAccessor(typeof(RefurbishDialogModel)).Read<string>(productType).Trim();
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex);
            }
            return null;
        }

        private void UpdateDeviceOsbl(IWezenMode operatingMode, string flashFileName)
        {
            IDisposable semaphoreFileStream = null;
            IZuneUpdater zuneUpdater = zuneUpdaterFactory.CreateZuneUpdater();
            // The Host and Core preferences are read before the try, so a failure here leaves
            // without the error trace below.
            var zuneUpdaterTitle = preferences.GetPreferenceAccessor(typeof(RefurbishDialogModel)).Read<string>("Host").Trim();
            var zuneUpdaterMessage = preferences.GetPreferenceAccessor(typeof(RefurbishDialogModel)).Read<string>("Core").Trim();
            try
            {
                // FileMode.Create makes or truncates the lock file, and the stream is held open
                // for the whole update.
                semaphoreFileStream = systemContext.CreateFileStream(semaphore, FileMode.Create, FileAccess.ReadWrite);   
                // Boot mode is set only after the lock file exists, and the updater then runs with
                // the configured title, message and flash file.
                operatingMode.SetMode(WindowsPhone7ProductOperatingMode.Boot);
                
                zuneUpdater.ProgressChanged += HandleZuneUpdaterProgressChanged;
                zuneUpdater.Update(zuneUpdaterTitle, zuneUpdaterMessage, flashFileName);
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex);
                throw;
            }
            finally
            {
                zuneUpdater.ProgressChanged -= HandleZuneUpdaterProgressChanged;
                // The lock file is deleted only if this call created it, so a failed create leaves
                // any existing file in place.
                if (semaphoreFileStream != null)
                {
                    semaphoreFileStream.Dispose();
                    File.Delete(semaphore);
                }
            }
        }

        private void HandleZuneUpdaterProgressChanged(object sender, ZuneUpdaterProgressChangedEventArgs e)
        {
            // Updater progress is shown at a fixed percentage of 1 with the updater's own message.
            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, e.Message, userStateObject));
        }

        /// <summary>
        /// Writes nothing when EnableRefurbishLog is false. Only RefurbishLoggerException becomes a
        /// warning event; other exceptions are not caught here.
        /// </summary>
        private void TryWriteRefurbishLog()
        {
            try
            {
                IPreferencesAccessor appSettingsPreferences = preferences.GetApplicationPreferenceAccessor();
                var enableRefurbishLog = appSettingsPreferences.Read<bool>("EnableRefurbishLog");

                if (enableRefurbishLog)
                {
                    var logPath = appSettingsPreferences.Read<string>("DiagnosticLogPath");
                    var fileFormat = appSettingsPreferences.Read<string>("RefurbishLogFormat");

                    var logFormat = ParseFileFormat(fileFormat);

                    // For example, "$(CommonApplicationData)\Logs" becomes the machine's common
                    // application data folder followed by \Logs.
                    logPath = logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
       
                    refurbishLoggerWrapper.SetDiagnosticLogDirectory(logPath, logFormat);

                    refurbishLoggerWrapper.WriteLog(logInformation);

                    // For the AttXml format, a second copy goes to AttRefurbishLogPath unless that
                    // folder is the same as the main log folder.
                    if (String.Equals(fileFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        string attLogPath = appSettingsPreferences.Read<string>("AttRefurbishLogPath");
                        attLogPath = attLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                        // Trailing backslashes and case are ignored, so "C:\Logs\" and "c:\logs"
                        // count as equal and the log is written only once.
                        bool logPathEqualsToAttLogPath = String.Equals(logPath.TrimEnd('\\'), attLogPath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase);

                        if (!logPathEqualsToAttLogPath)
                        {
                            refurbishLoggerWrapper.SetDiagnosticLogDirectory(attLogPath, logFormat);
                            refurbishLoggerWrapper.WriteLog(logInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException ex)
            {
                OnWarningAvailable(new RefurbishWarningEventArgs(ex));
            }
        }

        /// <summary>
        /// Each download update is raised twice: unchanged as download progress, and converted into
        /// refurbish progress with the stored user state.
        /// </summary>
        private void HandleDataPackageDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(e);
            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, userStateObject));
        }

        /// <summary>
        /// Both handlers are removed before completion is forwarded, so a new
        /// DownloadDataPackageAsync call starts from a clean subscription.
        /// </summary>
        private void HandleDataPackageDownloadDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            this.dataPackageDownload.ProgressChanged -= HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted -= HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.OnDownloadDataPackageCompleted(e);
        }

        /// <summary>
        /// The flashing component's percentage is passed on, but the message is always "Flashing.".
        /// </summary>
        private void HandleRefurbishProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(e.ProgressPercentage, "Flashing.", this.userStateObject));
        }

        /// <summary>
        /// Each On method below copies the delegate into a local first, so a handler removed
        /// between the null check and the call cannot cause a null invocation.
        /// </summary>
        private void OnDownloadProgressChanged(Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs progressChangedEventArgs)
        {
            EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> handler = this.DownloadProgressChanged;
            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        private void OnDownloadDataPackageCompleted(DownloadVariantPackageCompletedEventArgs e)
        {
            EventHandler<DownloadVariantPackageCompletedEventArgs> handler = this.DownloadDataPackageCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            var handler = RefurbishLoggerWarningAvailable;
            if (handler != null)
            {
                handler(this, refurbishWarningEventArgs);
            }
        }

        private void OnRefurbishProgressChanged(RefurbishProgressChangedEventArgs e)
        {
            EventHandler<RefurbishProgressChangedEventArgs> handler = RefurbishProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnRefurbishCompleted(AsyncCompletedEventArgs e)
        {
            EventHandler<AsyncCompletedEventArgs> handler = RefurbishCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handlers run synchronously, so ContinueAction on the arguments holds the dialog's answer
        /// as soon as this call returns.
        /// </summary>
        private void OnRefurbishActionRequest(RefurbishActionRequestEventArgs e)
        {
            EventHandler<RefurbishActionRequestEventArgs> handler = RefurbishActionRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
