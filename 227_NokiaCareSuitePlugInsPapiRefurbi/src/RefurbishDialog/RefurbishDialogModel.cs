/*
 * Runs a phone refurbish for a dialog: it downloads the variant data package, checks the device's
 * connection, battery and charger, then does the refurbish on a worker item and records the result
 * in a log and a report. Download progress and completion from dataPackageDownload are forwarded
 * as this model's own events. Firmware progress and user-action requests are also turned into
 * events, and the user's answer is sent back to firmwareUpdate. RefurbishAsync fills
 * refurbishLogInformation before the worker item starts. The user-action handler sets
 * recoverWithProgramPhone and UserRequestAbort, which RecoverPhone then reads, and RecoverPhone
 * sets uri to record how recovery ended.
 */
using System;

using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.PapiRefurbish.Properties;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.ProductApi.Firmware;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.PlugIns.PapiRefurbish;
using Nokia.ProductApi.EnergyManagement;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog
{
    internal sealed partial class RefurbishDialogModel : IRefurbishDialogModel
    {
        /// <summary>
        /// The product being refurbished; device details, energy-management queries and connection
        /// checks all go through it.
        /// </summary>
        readonly IProduct product;
        readonly IFiReReporting fiReReporting;
        readonly IDataPackageDownload dataPackageDownload;
        readonly IReportDataProvider reportDataProvider;
        readonly ISystemHelper systemHelper;
        /// <summary>
        /// The data package that is downloaded, and whose SoftwareVersion goes into the refurbish
        /// log as the firmware version.
        /// </summary>
        readonly DataPackageInfo dataPackage;
        /// <summary>
        /// Flash directory read once in the constructor, with at most one trailing separator
        /// removed by ReadAdlSearchPath.
        /// </summary>
        readonly string adlSearchPath;
        readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        readonly IPreferences preferences;
        /// <summary>
        /// Measures only the package download: started in DownloadDataPackageAsync and stopped in
        /// the completion handler. It is never reset here, so a second download adds to the time
        /// already on it.
        /// </summary>
        readonly Stopwatch downloadStopwatch = new Stopwatch();
        /// <summary>
        /// Device details taken on the caller's thread in RefurbishAsync, before the worker item
        /// runs, and written out later by TryWriteRefurbishLog.
        /// </summary>
        RefurbishLogInformation refurbishLogInformation;
        /// <summary>
        /// Firmware-update interface that the user-response, program, recover and stop calls all go
        /// through.
        /// </summary>
        IFirmwareUpdate7 firmwareUpdate;
        /// <summary>
        /// Outcome code set by RecoverPhone: 67 after a successful recovery, 321 or 322 on the two
        /// specific failures, and left unchanged when the retries run out.
        /// </summary>
        int uri;
        /// <summary>
        /// Set by HandleFirmwareUpdateOnUserActionRequest and cleared by RecoverPhone before each
        /// attempt; when true, the next recovery attempt calls ProgramPhone instead of
        /// RecoverPhone.
        /// </summary>
        bool recoverWithProgramPhone;

        /// <summary>
        /// Public entry point; it supplies the default ReportDataProvider and SystemHelper, which
        /// the internal overload accepts as parameters.
        /// </summary>
        public RefurbishDialogModel(DataPackageInfo dataPackage, IProduct product, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences)
            : this(dataPackage, product, fiReReporting, dataPackageDownload, refurbishLoggerWrapper, preferences, new ReportDataProvider(), new SystemHelper())
        {
        }

        internal RefurbishDialogModel(DataPackageInfo dataPackage, IProduct product, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IReportDataProvider reportDataProvider, ISystemHelper systemHelper)
        {
            this.dataPackage = dataPackage;
            this.product = product;
            this.fiReReporting = fiReReporting;
            this.dataPackageDownload = dataPackageDownload;
            this.reportDataProvider = reportDataProvider;
            this.systemHelper = systemHelper;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            // This must come after systemHelper is assigned, because ReadAdlSearchPath can read
            // the path from the registry through systemHelper.
            adlSearchPath = ReadAdlSearchPath(preferences);
            recoverWithProgramPhone = false;
        }

        //---------------------------------------------------------------------
        // Event raising

        public event EventHandler<Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs.ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        public event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Raised once per download, after this model has already detached its handlers from
        /// dataPackageDownload.
        /// </summary>
        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        public event EventHandler<RefurbishCompletedEventArgs> RefurbishCompleted;

        public event EventHandler<RefurbishWarningEventArgs> RefurbishLogWarningAppeared;

        /// <summary>
        /// Set to true when the user declines a user-action request; a failed recovery attempt that
        /// sees it stops the firmware update instead of retrying.
        /// </summary>
        internal bool UserRequestAbort { get; set; }

        /// <summary>
        /// The handlers are attached before the download starts, so no early progress or completion
        /// is missed; the completion handler detaches both again.
        /// </summary>
        public void DownloadDataPackageAsync()
        {
            downloadStopwatch.Start();
            dataPackageDownload.ProgressChanged += HandleDataPackageDownloadProgressChanged;
            dataPackageDownload.DownloadVariantPackageCompleted += HandleDataPackageDownloadDownloadVariantPackageCompleted;
            dataPackageDownload.DownloadVariantPackageAsync(dataPackage);
        }

        public void RefurbishAsync()
        {
            // The device details are read here, before queuing, so the log holds the values from
            // the moment the refurbish was started.
            refurbishLogInformation = CollectRefurbishLogInformation();
            systemHelper.QueueUserWorkItem(RefurbishCallback);
        }

        public void CancelRefurbish(bool continueDownload)
        {
            // Only the package download is cancelled here; continueDownload is passed through
            // unchanged to dataPackageDownload.
            dataPackageDownload.CancelAsync(continueDownload);
        }

        public bool IsDeviceConnected()
        {
            return product.ProductInformation.ProductDetection.ProductDetectionAvailability.IsProductAvailable;
        }

        /// <summary>
        /// Returns null when the level cannot be read. That includes a charging interface without
        /// IEnergyManagementCharging5: the as-cast gives null, the next call throws, and the catch
        /// turns that into null.
        /// </summary>
        public bool? IsBatteryLevelEnough()
        {
            try
            {
                IEnergyManagementCharging5 chargingPAPI = product.EnergyManagement.EnergyManagementCharging as IEnergyManagementCharging5;
                int maximum = chargingPAPI.GetBatteryBar().Maximum;
                int remaining = chargingPAPI.GetBatteryBar().Remaining;

                // The threshold is inclusive. Remaining 2 of maximum 8 gives 0.25 and returns
                // false, while 3 of 8 gives 0.375 and returns true.
                double batteryThreshold = 0.25d;
                // Both values are cast to double first, because integer division would give 0 for
                // any partly charged battery.
                double batteryLevel = (double)remaining / (double)maximum;

                if (batteryLevel <= batteryThreshold)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Unable to check battery level: " + ex.Message);
                return null;
            }
           
            return true;
        }

        /// <summary>
        /// Only the Charging status counts as connected. Unknown, Error or any other status returns
        /// false.
        /// </summary>
        public bool IsChargerConnected()
        {
            IEnergyManagementCharging5 energyChargingPAPI = product.EnergyManagement.EnergyManagementCharging as IEnergyManagementCharging5;
            EnumEnergyManagementChargerStatus chargerStatus = EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusUnknown;

            try
            {
                // If the as-cast above gave null, this call throws inside the try, so the status
                // becomes Error and the method returns false.
                chargerStatus = energyChargingPAPI.GetChargerStatus();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Energy Management Charger Status fails: " + ex.Message);
                chargerStatus = EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusError;
            }

            return chargerStatus == EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusCharging;
        }        

        /// <summary>
        /// A detail the device fails to return with a COMException is left null, and the other
        /// fields are still filled.
        /// </summary>
        RefurbishLogInformation CollectRefurbishLogInformation()
        {
            return new RefurbishLogInformation
            {
                Esn = TryGetValue(PapiProductInformation.GetEsnNumber()),
                FirmwareVersion = dataPackage.SoftwareVersion,
                Imei = TryGetValue(PapiProductInformation.GetImeiNumber()),
                Meid = TryGetValue(PapiProductInformation.GetMeidNumber()),
                ModelName = TryGetValue(PapiProductInformation.GetModelName()),
                Psn = TryGetValue(PapiProductInformation.GetPsn()),
                TypeDesignator = TryGetValue(PapiProductInformation.GetProductType())
            };
        }

        string TryGetValue(GetProductInfo method)
        {
            try
            {
                // Only a COMException is turned into null; any other exception from the getter
                // reaches the caller.
                return method(product);
            }
            catch (COMException)
            {
                return null;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive; null or any unrecognised value gives Default.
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
            }

            return EnumLogFileFormat.Default;
        }

        /// <summary>
        /// Nothing is written while EnableRefurbishLog is false. Logger failures become a
        /// RefurbishLogWarningAppeared event instead of stopping the refurbish, but other
        /// exceptions, such as from reading preferences, still propagate.
        /// </summary>
        void TryWriteRefurbishLog()
        {
            try
            {
                IPreferencesAccessor preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
                bool isEnabled = preferencesAccessor.Read<bool>("EnableRefurbishLog");

                if (isEnabled)
                {
                    string logPath = preferencesAccessor.Read<string>("DiagnosticLogPath");
                    string logFormat = preferencesAccessor.Read<string>("RefurbishLogFormat");
                    EnumLogFileFormat format = ParseFileFormat(logFormat);
                    // The $(CommonApplicationData) placeholder in the stored path is replaced with
                    // the machine's common application data folder.
                    logPath = logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    refurbishLoggerWrapper.SetDiagnosticLogDirectory(logPath, format);
                    refurbishLoggerWrapper.WriteLog(refurbishLogInformation);

                    // With the "AT&T Xml" format (compared ignoring case here), a second copy goes
                    // to AttRefurbishLogPath.
                    if (string.Equals(logFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        string attLogPath = preferencesAccessor.Read<string>("AttRefurbishLogPath");
                        attLogPath = attLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                        string trimmedLogPath = logPath.TrimEnd('\\');
                        // Paths are compared ignoring case and trailing backslashes, so "C:\Logs\"
                        // and "c:\logs" count as the same and the log is written only once.
                        bool isLogPathSame = string.Equals(trimmedLogPath, attLogPath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase);

                        if (!isLogPathSame)
                        {
                            // After this call the logger's directory stays set to the AT&T path.
                            refurbishLoggerWrapper.SetDiagnosticLogDirectory(attLogPath, format);
                            refurbishLoggerWrapper.WriteLog(refurbishLogInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException ex)
            {
                RaiseEvent(RefurbishLogWarningAppeared, new RefurbishWarningEventArgs(ex));
            }
        }

        void SendFiReReport()
        {
            // Every report value comes from reportDataProvider except the operation name, which is
            // the literal "Refurbish".
            var report = new FiReReport(
                reportDataProvider.ProductType,
                reportDataProvider.ProductCode,
                reportDataProvider.BasicProductCode,
                reportDataProvider.HardwareId,
                reportDataProvider.Imei,
                reportDataProvider.Imsi,
                "Refurbish",
                reportDataProvider.FlashDevice,
                reportDataProvider.FlashDeviceInfo,
                reportDataProvider.OperationDuration,
                reportDataProvider.DownloadDuration,
                reportDataProvider.UpdateDuration,
                reportDataProvider.OldFirmwareVersion,
                reportDataProvider.NewFirmwareVersion,
                reportDataProvider.FirmwareGrading,
                reportDataProvider.RDCertificationInfo,
                reportDataProvider.OldProductMode,
                reportDataProvider.OldProductMode,
                reportDataProvider.OldLanguagePackage,
                reportDataProvider.NewLanguagePackage,
                reportDataProvider.Uri,
                reportDataProvider.UriDescription,
                reportDataProvider.ApiError,
                reportDataProvider.ApiErrorMessage,
                reportDataProvider.DebugInformation,
                reportDataProvider.MultiRofsVersions,
                reportDataProvider.SelftestResults,
                reportDataProvider.EnoSoftwareVersion,
                reportDataProvider.UserSiteLanguage,
                reportDataProvider.TimeStamp,
                reportDataProvider.Ip,
                reportDataProvider.ApplicationName,
                reportDataProvider.ApplicationVersion,
                reportDataProvider.ApplicationVendor,
                reportDataProvider.UniqueComputerId,
                reportDataProvider.ServiceLayerInfo,
                reportDataProvider.SystemInfo);

            // The report is handed off with SendAsync and this method does not wait for the send
            // to finish.
            fiReReporting.SendAsync(report);
        }

        void HandleFirmwareUpdateOnUserActionRequest(int userActionType)
        {
            EnumFirmwareUpdateRecoveryUserActionType actionType;

            // Choose actionType based on userActionType
            switch (userActionType)
            {
                // Request types 0, 1, 2, 4, 5, 8 and 9 pass through as the same enum value and
                // mean the next recovery uses RecoverPhone.
                case 0:
                case 1:
                case 2:
                case 4:
                case 5:
                case 8:
                case 9:
                    actionType = (EnumFirmwareUpdateRecoveryUserActionType)userActionType;
                    recoverWithProgramPhone = false;
                    break;
                // Request types 3, 6, 7, 10 and 11 pass through as well, but mean the next
                // recovery attempt calls ProgramPhone.
                case 3:
                case 6:
                case 7:
                case 10:
                case 11:
                    actionType = (EnumFirmwareUpdateRecoveryUserActionType)userActionType;
                    recoverWithProgramPhone = true;
                    break;
                default:
                    // Any other number becomes an OkCancel request, so listeners always receive a
                    // defined action type.
                    actionType = EnumFirmwareUpdateRecoveryUserActionType.EnumFirmwareUpdateRecoveryUserActionTypeOkCancel;
                    recoverWithProgramPhone = false;
                    break;
            }  

            // Trace the Action
            Tracer<RefurbishDialogModel>.WriteInformation("Firmware User Action Request, userActionType: " + userActionType + ", actionType: " + actionType);
            
            // Raise a new Event-UserActionRequest
            UserActionRequestEventArgs eventArgs = new UserActionRequestEventArgs(actionType);
            // Listeners run synchronously and give their answer by setting ContinueAction on the
            // same event-args object, which is read right after this call.
            RaiseEvent(UserActionRequested, eventArgs);

            EnumFirmwareUpdateRecoveryUserResponse response = eventArgs.ContinueAction ?
                        EnumFirmwareUpdateRecoveryUserResponse.PHONE_CONTINUE_OPERATION :
                        EnumFirmwareUpdateRecoveryUserResponse.PHONE_ABORT_OPERATION;

            // RecoverPhone reads this on its next failed attempt to decide whether to give up at
            // once.
            UserRequestAbort = !eventArgs.ContinueAction;

            // Set User Response based Event-UserActionRequest's answer            
            try
            {
                Tracer<RefurbishDialogModel>.WriteInformation("Setting user response for User Action Request - response value: " + response);
                // A COMException here is only logged, so the refurbish goes on; any other
                // exception is rethrown to the caller.
                firmwareUpdate.SetUserResponse(response);
            }
            catch (COMException ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex, "Set User Response error!");
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex, "Set User Response error!");
                throw;
            }
        }

        /// <summary>
        /// Only a COMException starts recovery, with that exception kept for the error message;
        /// other exceptions propagate directly.
        /// </summary>
        void ProgramPhone(IFlashingFiles3 flashingFiles)
        {
           try
            {
                firmwareUpdate.ProgramPhone(flashingFiles);            
            }
            catch (COMException ex)
            {                
                Tracer<RefurbishDialogModel>.WriteError(ex, "Program phone error!");
                RecoverPhone(flashingFiles, ex);
            }
        }

        void RecoverPhone(IFlashingFiles3 flashingFiles, Exception originalException)
        {
            // The counter is checked before it is decremented, so the loop gives up on the 11th
            // failed attempt: the first attempt plus 10 retries.
            int retryAttempts = 10;
            while (true)
            {
                try
                {
                    if (recoverWithProgramPhone)
                    {   
                        Tracer<RefurbishDialogModel>.WriteInformation("Calling Program Phone");                     
                        // The flag is cleared before each call. A later attempt uses ProgramPhone
                        // again only if something, such as a user-action request, sets the flag
                        // during this attempt.
                        recoverWithProgramPhone = false;
                        firmwareUpdate.ProgramPhone(flashingFiles);
                    }
                    else
                    {
                        Tracer<RefurbishDialogModel>.WriteInformation("Calling Recover Phone");
                        recoverWithProgramPhone = false;
                        firmwareUpdate.RecoverPhone(flashingFiles, true);
                    }
                }
                catch (COMException recoverException)
                {
                    Tracer<RefurbishDialogModel>.WriteError(recoverException, "Recovery phone error! ErrorCode: {0}, Recovery exception message: {1}, Original exception message: {2}", recoverException.ErrorCode, recoverException.Message, originalException.Message);
                    // The combined message keeps both the recovery error and the original
                    // programming error.
                    var e = new Exception(string.Format("{0}, after {1}", recoverException.Message, originalException.Message));
                    
                    // This check comes before the others, so a user abort ends recovery at once
                    // with uri 321, whatever error code the attempt returned.
                    if (recoverException.ErrorCode == -2080247496 || UserRequestAbort)
                    {
                        Tracer<RefurbishDialogModel>.WriteInformation("Stop Firmware Update");
                        StopFirmwareUpdate();
                        uri = 321;  // ErrOperationCancelledbyUser
                        throw new InvalidOperationException(Resources.FlashingAborted, e);
                    }

                    if (recoverException.ErrorCode == -2080247486)  // Unable to Recover Phone
                    {
                        Tracer<RefurbishDialogModel>.WriteInformation("Stop Firmware Update");
                        StopFirmwareUpdate();
                        uri = 322;   //UriLibError
                        throw new InvalidOperationException(Resources.RecoverProductError, e);
                    }

                    // Any other error code is retried until the attempts run out; in that case uri
                    // is not changed.
                    if (retryAttempts-- <= 0)
                    {
                        Tracer<RefurbishDialogModel>.WriteInformation("Stop Firmware Update");
                        StopFirmwareUpdate();
                        throw new InvalidOperationException(Resources.RecoverProductError, e);
                    }

                    continue;
                }

                // Reached only when the attempt returned without a COMException, so uri 67 is set
                // only after a successful recovery.
                break;
            }

            uri = 67;
        }

        void StopFirmwareUpdate()
        {
            try
            {
                // A COMException from Stop is logged and ignored, so the InvalidOperationException
                // that RecoverPhone throws next is the one the caller sees.
                firmwareUpdate.Stop();
            }
            catch (COMException ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex);
            }
        }

        //---------------------------------------------------------------------
        // Event handling

        void HandleFirmwareUpdateOnProgressEvent(string message, int currentProgress, int totalProgress)
        {
            // Only the message and currentProgress are passed on; every firmware update step is
            // reported as Normal progress.
            Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs.ProgressChangedEventArgs e = new Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs.ProgressChangedEventArgs(currentProgress, message, ProgressType.Normal);
            RaiseEvent(ProgressChanged, e);
        }

        void HandleDataPackageDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            // The download progress is raised twice: unchanged for download listeners, and
            // converted for listeners of the general ProgressChanged event.
            RaiseEvent(DownloadProgressChanged, e);
            RaiseEvent(ProgressChanged, new Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs.ProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal));
        }

        void HandleDataPackageDownloadDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // The stopwatch is stopped before the handlers are detached and before completion is
            // announced, so the time it holds is final by the time listeners run.
            downloadStopwatch.Stop();

            dataPackageDownload.ProgressChanged -= HandleDataPackageDownloadProgressChanged;
            dataPackageDownload.DownloadVariantPackageCompleted -= HandleDataPackageDownloadDownloadVariantPackageCompleted;

            RaiseEvent(DownloadDataPackageCompleted, e);
        }

        /// <summary>
        /// The handler is passed in as a parameter, so it is already a fixed copy; a subscriber
        /// leaving between the null check and the call cannot make it null. Listeners run on the
        /// thread that raised the event.
        /// </summary>
        void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs eventArgs) where TEventArgs : System.EventArgs
        {
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        
        string ReadAdlSearchPath(IPreferences preferences)
        {
            string path;            

            // The accessor is fetched again for each read; the flag decides whether the path comes
            // from a registry key and value or straight from the UserFlashDirectory preference.
            if (preferences.GetApplicationPreferenceAccessor().Read<bool>("IsFlashDirectoryReadFromRegistry"))
            {
                // Read Flash directory from Registry
                string key = preferences.GetApplicationPreferenceAccessor().Read<string>("FlashDirectoryRegistryKey");
                string value = preferences.GetApplicationPreferenceAccessor().Read<string>("FlashDirectoryRegistryValue");
                path = systemHelper.GetRegistryValue(key, value);
            }
            else
            {
                // Read Flash directory from Preference
                path = preferences.GetApplicationPreferenceAccessor().Read<string>("UserFlashDirectory");
            }

            // Only one trailing separator of either kind is removed: "C:\Flash\" becomes
            // "C:\Flash", and "C:\Flash\\" becomes "C:\Flash\". A null path throws here, and that
            // fails the constructor.
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) ||
                path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                path = path.Remove(path.Length - 1);
            }

            return path;
        }        
    }
}
