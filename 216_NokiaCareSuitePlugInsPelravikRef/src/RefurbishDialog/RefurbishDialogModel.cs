/*
 * Runs a device refurbish for a dialog. It checks the connected device, verifies the data package
 * payload by CRC, switches the device to flash app mode, programs the payload and reboots, and
 * reports progress, action requests and completion through events. RefurbishAsync stores the
 * caller's state and queues Refurbish as a work item through the system context, so the caller
 * returns at once and Refurbish raises its events from that work item. Each device component is
 * created from the factory on the current connection, initialized before use and released in a
 * finally block. Log information gathered before flashing is marked as succeeded or failed and
 * written by TryWriteRefurbishLog when preferences enable it. Other methods download the data
 * package, send FiRe reports, fill report data and check connection and battery level.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    using System;
    using System.ComponentModel;
    using Nokia.Castor.UI;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.Pelravik;
    using Nokia.Pelravik.Connectivity;
    using Nokia.Pelravik.Uefi.BootManager;
    using Nokia.Pelravik.Uefi.FlashApp;
    using Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation;
    using Nokia.Packages.VariantPackage.DataPackage20;
    using Nokia.WindowsPhone8.Definitions.OperatingMode;
    using Nokia.WindowsPhone8.Definitions.Uefi;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// RefurbishDialogModel MVC class.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties.Resources", "PelravikRefurbishPreferences")]
    internal sealed class RefurbishDialogModel : IRefurbishDialogModel
    {
        private readonly ISystemContext systemContext;
        private readonly DataPackageInfo dataPackage;
        private readonly IPelravikNcsd pelravikNcsd;
        private readonly IPelravikUefi pelravikUefi;
        private readonly IPelravikComponentsFactory pelravikComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;     
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IFiReReporting fiReReporting;
        /// <summary>
        /// Built by the public constructor from pelravikNcsd and dataPackage. FillInReportData
        /// passes its work straight to this provider.
        /// </summary>
        private readonly ReportDataProvider reportDataProvider;
        /// <summary>
        /// Reset to null at the start of each Refurbish run and set only after the CRC check
        /// passes. A null value tells TryWriteRefurbishLog that no log should be written.
        /// </summary>
        private RefurbishLogInformation logInformation;
        /// <summary>
        /// Holds the state from the latest RefurbishAsync call. Every RefurbishProgressChanged and
        /// RefurbishCompleted event carries it, including progress that is remapped from the data
        /// package download.
        /// </summary>
        private object userStateObject;
        /// <summary>
        /// Holds the device software version read during log collection. It is null when that read
        /// throws.
        /// </summary>
        private string currentSoftwareVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishDialogModel"/> class.
        /// </summary>
        /// <param name="pelravikNcsd">PelravikNcsd component.</param>
        /// <param name="pelravikUefi">PelravikUefi component.</param>
        /// <param name="dataPackage">Data package info.</param>
        /// <param name="dataPackageDownload">IDataPackageDownload reference.</param>
        /// <param name="pelravikComponentsFactory">IPelravikComponentsFactory component.</param>
        /// <param name="systemContext">ISystemContext component.</param>
        /// <param name="refurbishLoggerWrapper">IRefurbishLoggerWrapper component</param>
        /// <param name="preferences">IPreferences component</param>
        /// <param name="fiReReporting">FiReReporting component.</param>
        /// <param name="softwareUpdatePolicy">ISoftwareUpdatePolicy component.</param>
        public RefurbishDialogModel(
            IPelravikNcsd pelravikNcsd,
            IPelravikUefi pelravikUefi,
            DataPackageInfo dataPackage,
            IDataPackageDownload dataPackageDownload,
            IPelravikComponentsFactory pelravikComponentsFactory,
            ISystemContext systemContext,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy)
            : this(pelravikNcsd,
            pelravikUefi,
            dataPackage,
            dataPackageDownload,
            pelravikComponentsFactory,
            systemContext,
            refurbishLoggerWrapper,
            preferences,
            fiReReporting,
            softwareUpdatePolicy,
            new ReportDataProvider(pelravikNcsd, dataPackage))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishDialogModel"/> class.
        /// </summary>
        /// <param name="pelravikNcsd">PelravikNcsd component.</param>
        /// <param name="pelravikUefi">PelravikUefi component.</param>
        /// <param name="dataPackage">Data package info.</param>
        /// <param name="dataPackageDownload">IDataPackageDownload reference.</param>
        /// <param name="pelravikComponentsFactory">IPelravikComponentsFactory component.</param>
        /// <param name="systemContext">ISystemContext component.</param>
        /// <param name="refurbishLoggerWrapper">IRefurbishLoggerWrapper component</param>
        /// <param name="preferences">IPreferences component</param>
        /// <param name="fiReReporting">FiReReporting component.</param>
        /// <param name="softwareUpdatePolicy">ISoftwareUpdatePolicy component.</param>
        /// <param name="reportDataProvider">Report data provider.</param>
        internal RefurbishDialogModel(
            IPelravikNcsd pelravikNcsd,
            IPelravikUefi pelravikUefi,
            DataPackageInfo dataPackage,
            IDataPackageDownload dataPackageDownload,
            IPelravikComponentsFactory pelravikComponentsFactory,
            ISystemContext systemContext,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy,
            ReportDataProvider reportDataProvider)
        {
            // The internal constructor accepts a ready report data provider. The public
            // constructor reaches this one after building a provider itself. Arguments are stored
            // as given, with no null checks.
            this.dataPackage = dataPackage;
            this.systemContext = systemContext;
            this.pelravikNcsd = pelravikNcsd;
            this.pelravikUefi = pelravikUefi;
            this.pelravikComponentsFactory = pelravikComponentsFactory;
            this.dataPackageDownload = dataPackageDownload;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.reportDataProvider = reportDataProvider;
        }

        #region IRefurbishDialogModel implementation

        /// <summary>
        /// Event raised when progress of the action has changed.
        /// </summary>
        public event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;

        /// <summary>
        /// Event raised when operations has completed.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> RefurbishCompleted;

        /// <summary>
        /// Event raised when operations needs external action.
        /// </summary>
        public event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;

        /// <summary>
        /// Event raised asynchronous download finished.
        /// </summary>
        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        /// <summary>
        /// Event raised asynchronous download mode progress changed.
        /// </summary>
        public event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Event raised when the RefurbishLogger reports a warning.
        /// </summary>
        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        /// <summary>
        /// Starts refurbish asynchronously.
        /// </summary>
        public void RefurbishAsync(object userState)
        {
            // The state is stored before the work item is queued, so Refurbish reads it as soon as
            // it starts.
            this.userStateObject = userState;
            this.systemContext.QueueUserWorkItem(e => Refurbish());
        }

        /// <summary>
        /// Download data package asynchronous.
        /// </summary>
        public void DownloadDataPackageAsync()
        {
            // Both handlers are attached before the download starts, so early events are not
            // missed. The completion handler detaches them again.
            this.dataPackageDownload.ProgressChanged += this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted += this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.dataPackageDownload.DownloadVariantPackageAsync(this.dataPackage);
        }

        /// <summary>
        /// Cancel download data package asynchronous.
        /// </summary>
        /// <param name="continueDownload">Continue download request answer.</param>
        public void CancelDataPackageDownload(bool continueDownload)
        {
            // The answer is passed through unchanged; what it means is left to the download
            // component.
            this.dataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Send FiRe report.
        /// </summary>
        /// <param name="report">FiRe report containing statistic informaion.</param>
        public void SendFiReReportAsync(FiReReport report)
        {
            // A null report is rejected here, on the caller's thread, before anything is handed to
            // the asynchronous send.
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            this.fiReReporting.SendAsync(report);
        }

        /// <summary>
        /// Returns the true if device is connected.
        /// </summary>
        /// <returns>true if device is connected.</returns>
        public bool IsDeviceConnected()
        {
            // Stays false unless creating, initializing and reading the version all finish without
            // throwing. Any exception counts as "not connected" and is only traced.
            bool retVal = false;

            Nokia.Pelravik.Ncsd.IPelravikNcsd productInformationComponent = null;

            try
            {
                productInformationComponent = this.pelravikComponentsFactory.CreateProductInformationComponent(
                    this.pelravikNcsd.GetConnection());
                ((IInitializable)productInformationComponent).Initialize();
                productInformationComponent.ReadNcsdVersion();
                retVal = true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Can't connect with device: " + ex.Message);
            }
            finally
            {
                // Release runs whether the read succeeded or failed. The component is still null
                // when its creation threw, so there is nothing to release.
                if (productInformationComponent != null)
                {
                    ((IReleasable)productInformationComponent).Release();
                }
            }

            return retVal;
        }


        /// <summary>
        /// Fills in the report data.
        /// </summary>
        /// <param name="reportData">Report data to fill.</param>
        public void FillInReportData(ReportData reportData)
        {
            if (reportData == null)
            {
                throw new ArgumentNullException("reportData");
            }

            // The provider fills the object in place; nothing is returned.
            reportDataProvider.FillInReportData(reportData);
        }
        #endregion  

        /// <summary>
        /// Check battery level is enough for refurbish.
        /// </summary>
        /// <remarks>
        /// If battery level is enough to refurbish - return true.
        /// If battery level is not enough to refurbish - return false.
        /// If reset battery level failed - return null.
        /// </remarks>
        /// <returns>result of checking battery level is enough for refurbish.</returns>
        public bool? IsBatteryLevelEnough()
        {
            Nokia.Pelravik.Ncsd.IPelravikNcsd productInformationComponent = null;

            try
            {
                productInformationComponent = this.pelravikComponentsFactory.CreateProductInformationComponent(
                    this.pelravikNcsd.GetConnection());
                ((IInitializable)productInformationComponent).Initialize();
                // The battery reading is treated as a percentage of 100.
                const int MaxBatteryLevel = 100;
                int currentBatteryLevel = productInformationComponent.ReadBatteryLevel();
                const double MinBatteryLevel = 0.25;
                double currentBatteryRation = (double)currentBatteryLevel / MaxBatteryLevel;
                // A ratio at or below 0.25 is too low. For example, a level of 25 gives 0.25 and
                // returns false, while 26 gives 0.26 and goes on to return true.
                if (currentBatteryRation <= MinBatteryLevel)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Unable to check battery level: " + ex.Message);
                // Null separates "could not read the level" from "level too low" (false). The
                // finally block still releases the component.
                return null;
            }
            finally
            {
                if (productInformationComponent != null)
                {
                    ((IReleasable)productInformationComponent).Release();
                }
            }

            // Reached only when the reading succeeded and the ratio was above 0.25. The component
            // has already been released by the finally block.
            return true;
        }

        /// <summary>
        /// Reads phone values to a delegate and silences the exception.
        /// </summary>
        /// <param name="method">To read the value to.</param>
        /// <returns>Value read, or null, if an exception was thrown.</returns>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                // Any exception from the read is traced as a warning and turned into null. One
                // failing field therefore does not stop the others from being read.
                return method.Invoke();      
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(ex);
            }

            return null;
        }

        private RefurbishLogInformation CollectRefurbishLogInformation(Nokia.Pelravik.Ncsd.IPelravikNcsd pelravikNcsdInformation)
        {
            // FirmwareVersion comes from the data package, not the device, so it holds the version
            // being flashed. Each device field is read through TryReadValue and becomes null if
            // its read throws.
            RefurbishLogInformation refurbishLogInformation = new RefurbishLogInformation();
            try
            {
                refurbishLogInformation.FirmwareVersion = this.dataPackage.SoftwareVersion;
                refurbishLogInformation.Imei = TryReadValue(pelravikNcsdInformation.ReadImei);
                refurbishLogInformation.Meid = TryReadValue(pelravikNcsdInformation.ReadMeid);
                refurbishLogInformation.ModelName = TryReadValue(pelravikNcsdInformation.ReadModelName);
                refurbishLogInformation.Psn = TryReadValue(pelravikNcsdInformation.ReadPsn);
                refurbishLogInformation.TypeDesignator = TryReadValue(pelravikNcsdInformation.ReadTypeDesignator);
                currentSoftwareVersion = TryReadValue(pelravikNcsdInformation.ReadSwVersion);

                // A null or empty IMEI is replaced with "Unknown", so the log always has an IMEI
                // value.
                if (string.IsNullOrEmpty(refurbishLogInformation.Imei))
                {
                    refurbishLogInformation.Imei = "Unknown";
                }
            }
            catch (Exception ex)
            {
                // Reached only by exceptions raised outside TryReadValue, such as reading the data
                // package version. Every field is then reset to a fixed value. Psn gets the text
                // "null" rather than a null reference.
                Tracer<RefurbishDialogModel>.WriteError(ex);

                refurbishLogInformation.Esn = null;
                refurbishLogInformation.FirmwareVersion = this.dataPackage.SoftwareVersion;
                refurbishLogInformation.Imei = "Unknown";
                refurbishLogInformation.Meid = null;
                refurbishLogInformation.ModelName = null;
                refurbishLogInformation.Psn = "null";
                refurbishLogInformation.TypeDesignator = null;
            }

            return refurbishLogInformation;
        }

        /// <summary>
        /// Maps the preference text to a log format. Matching is exact and case-sensitive, and any
        /// other text, including null, gives Default.
        /// </summary>
        private EnumLogFileFormat ParseFileFormat(string format)
        {
            switch (format)
            {
                case "Default":
                    return EnumLogFileFormat.Default;
                case "Xml":
                    return EnumLogFileFormat.Xml;
                case "CSV":
                    return EnumLogFileFormat.Csv;
                case "AT&T Xml":
                    return EnumLogFileFormat.AttXml;
                default:
                    return EnumLogFileFormat.Default;
            }
        }

        /// <summary>
        /// Runs as the queued work item. The completed flag makes sure RefurbishCompleted is raised
        /// once: by the user-abort path, or otherwise by the finally block.
        /// </summary>
        private void Refurbish()
        {
            this.logInformation = null;
            Exception refurbishError = null;
            bool refurbishCompletedRaised = false;

            Nokia.Pelravik.Ncsd.IPelravikNcsd productInformationComponent = null;
            IPelravikFlashApp pelravikProgrammerComponent = null;
            IPelravikBootManager
                bootManager = null;

            try
            {
                // Progress starts at 0 before any device access, so the dialog shows activity even
                // if the first check fails.
                this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(0, "Starting.", this.userStateObject));

                // Sanity Checks
                if (this.pelravikNcsd.IsReady == false)
                {
                    // The device must be ready in normal mode before any component is created.
                    // Otherwise the run ends through the catch and finally blocks with this error.
                    throw new InvalidOperationException("Product not in normal mode.");
                }

                // Create instance of product information component to read information before flashing
                productInformationComponent = this.pelravikComponentsFactory.CreateProductInformationComponent(
                    this.pelravikNcsd.GetConnection());
                ((IInitializable)productInformationComponent).Initialize();

                // Now start refurbish process
                Tracer<RefurbishDialogModel>.WriteInformation("Prepare variant package.");

                // The payload is the File node whose FileSubType is WindowsPhone.
                VariantPackage variantPackage = this.pelravikNcsd.GetVariantPackage();

                string portName = variantPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Name").InnerText;
                // The payload's Name is resolved against the folder that holds the package file. A
                // package at dir\pkg with a Name of img gives dir\img.
                string path = Directory.GetParent(variantPackage.PackageFileName).FullName;
                string payloadPathInPackage = Path.Combine(path, portName);

                Tracer<RefurbishDialogModel>.WriteInformation(payloadPathInPackage);
                // The expected CRC is read from the same File node as the payload name.
                string crcInVariant = variantPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Crc").InnerText;

                this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, Properties.Resources.Dialog_SetProgress_Verification, this.userStateObject));

                // Check whether the data package is corrupted
                Tracer<RefurbishDialogModel>.WriteInformation("Starting CRC check.");
                // The CRC is checked before the device is touched, so a corrupted package fails
                // while the device is still in normal mode.
                bool crcChecked = this.dataPackageDownload.DataPackageChecker.IsFileCrcEqual(payloadPathInPackage, crcInVariant);
                Tracer<RefurbishDialogModel>.WriteInformation("Finish CRC check.");
                if (!crcChecked)
                {
                    throw new InvalidOperationException("The file '" + payloadPathInPackage + "' from the data package is corrupted.");
                }

                // Collect refurbish log information.
                this.logInformation = this.CollectRefurbishLogInformation(productInformationComponent);

                // Change mode to flashapp mode
                Tracer<RefurbishDialogModel>.WriteInformation("Setting UEFI mode.");
                this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Changing device mode.", this.userStateObject));
                // Restarts the device with a hardware reset so that it boots into the flash app.
                productInformationComponent.SetDeviceMode(WindowsPhone8UefiStartFlag.FlashApp, WindowsPhone8ResetMethod.ResetHardware);
                // Wait until device is in uefi mode
                int waitToFlashmodeTime = 120;

                // Polls once a second, refreshing the state each time, for about 120 seconds
                // before giving up. If the device is already ready, the loop does not run.
                while (!this.pelravikUefi.IsReady)
                {
                    Thread.Sleep(1000);
                    this.pelravikUefi.UpdateState();

                    waitToFlashmodeTime--;

                    if (waitToFlashmodeTime == 0)
                    {
                        throw new InvalidOperationException("Could not switch to flash app mode.");
                    }
                }
                this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Reboot to flash app.", this.userStateObject));
                // The boot manager uses the UEFI connection. It is needed later to disable
                // timeouts and to reboot the device after programming or after a user abort.
                bootManager = PelravikBootManager.CreateInstance(this.pelravikUefi.GetConnection());
                ((IInitializable)bootManager).Initialize();

                this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Flashing.", this.userStateObject));
                Tracer<RefurbishDialogModel>.WriteInformation("Creating Pelravik Programmer.");       

                // Create flash app component
                pelravikProgrammerComponent = this.pelravikComponentsFactory.CreateFlashAppComponent(this.pelravikUefi.GetConnection());
                ((IInitializable)pelravikProgrammerComponent).Initialize();

                // The request asks the user to remove the memory card. Handlers answer through
                // ContinueAction on this same object.
                RefurbishActionRequestEventArgs refurbishActionRequestEventArgs = new RefurbishActionRequestEventArgs(RefurbishActionRequest.RemoveMemoryCard);
                int sdCardSize = 0;

                try
                {
                    // If this read throws, sdCardSize stays 0. The card is then treated as absent
                    // and flashing goes ahead without asking.
                    sdCardSize = pelravikProgrammerComponent.ReadSdCardSize();
                }
                catch (Exception ex)
                {
                    Tracer<RefurbishDialogModel>.WriteInformation("ReadSdCardSize failed: " + ex.Message);
                }

                // The user is asked only when a card is reported. Timeouts are disabled first so
                // the device keeps waiting while the handler, running synchronously on this
                // thread, waits for an answer.
                if (sdCardSize > 0)
                {
                    //call to disable timeouts
                    bootManager.DisableTimeouts();

                    this.OnRefurbishActionRequest(refurbishActionRequestEventArgs);

                    // When the user aborts, the device is rebooted and completion is raised as
                    // cancelled, carrying a WarningException with an empty message. The flag stops
                    // the finally block from raising completion a second time. The finally block
                    // still writes the log, with RefurbishSucceed not set here, and releases the
                    // components.
                    if (!refurbishActionRequestEventArgs.ContinueAction)
                    {
                        bootManager.Reboot();

                        Tracer<RefurbishDialogModel>.WriteInformation("Refurbish aborted by user");
                        refurbishCompletedRaised = true;
                        this.OnRefurbishCompleted(new AsyncCompletedEventArgs(new WarningException(string.Empty), true, this.userStateObject));
                        return;
                    }
                }

                Tracer<RefurbishDialogModel>.WriteInformation("Start flashing.");             

                // Program data
                pelravikProgrammerComponent.ProgressChanged += this.HandleRefurbishProgressChanged;
                try
                {
                    Tracer<RefurbishDialogModel>.WriteInformation("Programmer Program() call");
                    // Programs the payload file, then reboots through the boot manager. Progress
                    // events from the programmer are forwarded as "Flashing." progress while this
                    // runs.
                    pelravikProgrammerComponent.Program(payloadPathInPackage, false, false, false, false, false, true);                      

                    Tracer<RefurbishDialogModel>.WriteInformation("BootManager Reboot() call");
                    bootManager.Reboot();
                }
                finally
                {
                    // The handler is detached whether Program and Reboot succeed or throw, so
                    // later programmer events do not reach this model.
                    pelravikProgrammerComponent.ProgressChanged -= this.HandleRefurbishProgressChanged;
                }

               
                // Success is recorded only after both Program and Reboot have returned.
                if (this.logInformation != null)
                {
                    this.logInformation.RefurbishSucceed = true;
                    this.logInformation.RefurbishErrorText = null;
                }
            }
            catch (Exception ex)
            {
                // The original exception becomes the completion error unless it is mapped to a
                // richer one below.
                refurbishError = ex;

                // On a programming failure the code first tries to reboot through the programmer.
                // If that reboot throws, the programmer component is released here.
                ProgrammingException progEx = ex as ProgrammingException;
                if (progEx != null)
                {
                    if (pelravikProgrammerComponent != null)
                    {
                        try
                        {
                            pelravikProgrammerComponent.Reboot();
                        }
                        catch
                        {
                            ((IReleasable)pelravikProgrammerComponent).Release();
                        }
                    }

                    // The error code is looked up as a uint. A code missing from the dictionary
                    // leaves progErrorInfo null, and the original exception is kept.
                    uint errorCode = (uint)progEx.ErrorCode;

                    PelravikProgrammingError progErrorInfo = null;
                    this.pelravikComponentsFactory.GetPelravikFlashingErrorDictionary().TryGetValue(errorCode, out progErrorInfo);
                    if (progErrorInfo != null)
                    {
                        string additionalInformation = ex.Message;

                        // When the dictionary entry has no message, the extra text becomes the id
                        // and hex code, for example "Id: code". Otherwise it is the exception
                        // message.
                        if (string.IsNullOrEmpty(progErrorInfo.Message))
                        {
                            additionalInformation = progErrorInfo.IdString + ": " + progErrorInfo.GetHexCode;
                        }

                        // Completion handlers receive this mapped exception with its id and tip,
                        // while the log below still records the original message.
                        refurbishError = new PelravikProgrammingException(progEx.ErrorCode, progErrorInfo.IdString, additionalInformation, progErrorInfo.Tip);
                    }
                }

                Tracer<RefurbishDialogModel>.WriteError(ex);

                // The log text is always the original exception's message, even when the
                // completion error was mapped.
                if (this.logInformation != null)
                {
                    this.logInformation.RefurbishSucceed = false;
                    this.logInformation.RefurbishErrorText = ex.Message;
                }
            }
            finally
            {
                // The log is written first, then completion is raised, then components are
                // released in reverse order of creation. Completion handlers therefore run while
                // the components are still held.
                this.TryWriteRefurbishLog();

                if (!refurbishCompletedRaised)
                {
                    this.OnRefurbishCompleted(new AsyncCompletedEventArgs(refurbishError, false, this.userStateObject));
                }

                if (pelravikProgrammerComponent != null)
                {
                    ((IReleasable)pelravikProgrammerComponent).Release();
                }

                if (bootManager != null)
                {
                    ((IReleasable)bootManager).Release();
                }

                if (productInformationComponent != null)
                {
                    ((IReleasable)productInformationComponent).Release();
                }
            }
        }

        private void TryWriteRefurbishLog()
        {
            try
            {
                // No log information means the run failed before the CRC check passed or before
                // collection, so nothing is written.
                if (this.logInformation == null)
                {
                    return;
                }

                IPreferencesAccessor applicationPreferenceAccessor = this.preferences.GetApplicationPreferenceAccessor();

                // The log path and format are read only when logging is enabled.
                bool logEnabled = applicationPreferenceAccessor.Read<bool>("EnableRefurbishLog");

                if (logEnabled)
                {
                    string logPath = applicationPreferenceAccessor.Read<string>("DiagnosticLogPath");
                    string logFormatString = applicationPreferenceAccessor.Read<string>("RefurbishLogFormat");
                    EnumLogFileFormat logFormat = this.ParseFileFormat(logFormatString);
                    // The placeholder is replaced with the machine-wide common application data
                    // folder.
                    logPath = logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    // The directory and format are set right before each write, because the same
                    // wrapper is reused below with a second folder.
                    this.refurbishLoggerWrapper.SetDiagnosticLogDirectory(logPath, logFormat);
                    this.refurbishLoggerWrapper.WriteLog(this.logInformation);

                    // This comparison ignores case, but ParseFileFormat does not. A differently
                    // cased spelling of the same text therefore parses to Default yet still passes
                    // this check.
                    if (String.Equals(logFormatString, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        // write the log also to the additional configured folder
                        string attRefurbishLogPath = applicationPreferenceAccessor.Read<string>("AttRefurbishLogPath");
                        attRefurbishLogPath = attRefurbishLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                        // Trailing backslashes are trimmed and case is ignored, so "dir\" and
                        // "dir" count as the same folder. In that case the log is not written
                        // twice.
                        string currentLogPath = logPath.TrimEnd(new[] { '\\' });
                        bool sameLogPath = string.Equals(currentLogPath, attRefurbishLogPath.TrimEnd(new[] { '\\' }), StringComparison.InvariantCultureIgnoreCase);

                        if (!sameLogPath)
                        {
                            this.refurbishLoggerWrapper.SetDiagnosticLogDirectory(attRefurbishLogPath, logFormat);
                            this.refurbishLoggerWrapper.WriteLog(this.logInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException ex)
            {
                // Only logger failures are caught, and they are turned into a warning event rather
                // than failing the refurbish. Other exception types are not caught here.
                this.OnWarningAvailable(new RefurbishWarningEventArgs(ex));
            }
        }

        /// <summary>
        /// Handle DataPackageDownload progress changed event.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">ProgressChangedEventArgs.</param>
        private void HandleDataPackageDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            // Raise DownloadProgressChanged event
            this.OnDownloadProgressChanged(e);          

            // remap to be for dialog progress changed event
            this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, this.userStateObject));
        }

        /// <summary>
        /// Handle DataPackageDownload download variant package completed event.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">DownloadVariantPackageCompletedEventArgs.</param>
        private void HandleDataPackageDownloadDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Both handlers are detached before completion is forwarded, so this download's events
            // stop reaching the model. Together with DownloadDataPackageAsync, this pairs each
            // attach with one detach.
            this.dataPackageDownload.ProgressChanged -= this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.OnDownloadDataPackageCompleted(e);
        }

        /// <summary>
        /// Handle refurbish progress change.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">ProgressionEventArgs.</param>
        private void HandleRefurbishProgressChanged(object sender, ProgressionEventArgs e)
        {
            // The programmer's percentage is forwarded with fixed "Flashing." text and the stored
            // user state.
            this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(e.Percentage, "Flashing.", this.userStateObject));
        }

        /// <summary>
        /// OnDownloadProgressChanged.
        /// </summary>
        /// <param name="progressChangedEventArgs">ProgressChangedEventArgs.</param>
        private void OnDownloadProgressChanged(Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs progressChangedEventArgs)
        {
            // Raised only when there are subscribers, synchronously on the thread that fired the
            // download event.
            if (this.DownloadProgressChanged != null)
            {
                this.DownloadProgressChanged(this, progressChangedEventArgs);
            }
        }

        /// <summary>
        /// OnDownloadDataPackageCompleted.
        /// </summary>
        /// <param name="e">DownloadVariantPackageCompletedEventArgs.</param>
        private void OnDownloadDataPackageCompleted(DownloadVariantPackageCompletedEventArgs e)
        {
            // Forwards the download component's completion arguments unchanged to subscribers.
            if (this.DownloadDataPackageCompleted != null)
            {
                this.DownloadDataPackageCompleted(this, e);
            }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            if (this.RefurbishLoggerWarningAvailable != null)
            {
                // Raised synchronously from TryWriteRefurbishLog, inside Refurbish's finally block
                // and before RefurbishCompleted.
                this.RefurbishLoggerWarningAvailable(this, refurbishWarningEventArgs);
            }
        }

     
        private void OnRefurbishProgressChanged(RefurbishProgressChangedEventArgs e)
        {
            if (this.RefurbishProgressChanged != null)
            {
                // Used both by the refurbish work item and by the download progress handler, so
                // subscribers may be called from different threads.
                this.RefurbishProgressChanged(this, e);
            }
        }

        private void OnRefurbishCompleted(AsyncCompletedEventArgs e)
        {
            if (this.RefurbishCompleted != null)
            {
                // Raised from the work item, either by the abort path or by Refurbish's finally
                // block.
                this.RefurbishCompleted(this, e);
            }
        }

        private void OnRefurbishActionRequest(RefurbishActionRequestEventArgs e)
        {
            if (this.RefurbishActionRequested != null)
            {
                // Handlers run synchronously. Refurbish reads ContinueAction right after this
                // returns, so any answer must be set before the handler returns.
                this.RefurbishActionRequested(this, e);
            }
        }
    }
}
