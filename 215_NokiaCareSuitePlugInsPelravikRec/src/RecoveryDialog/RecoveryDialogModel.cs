namespace Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Threading;

    using FuseLib;

    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs;
    using Nokia.CareSuite.PlugIns.PelravikRecovery.PelravikFactory;
    using PelravikProgrammingError = Nokia.CareSuite.PlugIns.PelravikRefurbish.PelravikProgrammingError;
    using Nokia.CareSuite.PlugIns.PelravikRecovery.Properties;
    using Nokia.CareSuite.Preferences;
    using Nokia.Pelravik;
    using Nokia.Pelravik.Connectivity;
    using Nokia.Pelravik.Connectivity.FuseAdaptation;
    using Nokia.Pelravik.Ncsd;
    using Nokia.Pelravik.Uefi.BootManager;
    using Nokia.Pelravik.Uefi.FlashApp;
    using Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation;
    using Nokia.Pelravik.Uefi.PhoneInfoApp;
    using Nokia.Packages.VariantPackage.DataPackage20;
    using Nokia.WindowsPhone8.Definitions.Uefi;
    using Nokia.CareSuite.PlugIns.Policy;

    /// <summary>
    /// Model for managing the recovery process using the Pelravik architecture using boot modes.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.PelravikRecovery.Properties.Resources", "PelravikRecoveryPreferences")]
    public class RecoveryDialogModel : IRecoveryDialogModel
    {
        /// <summary>
        /// The programming error code reported when the UDA partition could not be opened.
        /// </summary>
        private const int BootManagerUdaOpenErrorCode = -100663290;

        /// <summary>
        /// The software update policy
        /// </summary>
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;

        /// <summary>
        /// A boolean that indicates that the flashing procedure is in its restore step.
        /// </summary>
        private bool restoringPartition;

        /// <summary>
        /// A boolean that indicates that the user aborted the flashing procedure.
        /// </summary>
        private bool recoveryAborted;

        #region Warning Disabler Events

        /// <summary>
        /// A public event for monitoring the progress change of the recovery process.
        /// </summary>
        public event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// A public event for monitoring user action request during the recovery process.
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// A public event for monitoring the completion of the recovery process.
        /// </summary>
        public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        /// <summary>
        /// A public event for monitoring the completion of the download process.
        /// </summary>
        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadCompleted;

        /// <summary>
        /// A public event for monitoring the progress change of the download process.
        /// </summary>
        public event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// A public event for monitoring the success of reading PIA product code during the recovery process.
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> ReadingPiaProductCodeSucceeded;

        #endregion

        /// <summary>
        /// Gets or sets data package we want to be flashed.
        /// </summary>
        private DataPackageInfo DataPackageInfo { get; set; }

        /// <summary>
        /// Gets or sets already active connection to phone.
        /// </summary>
        private IConnection CurrentConnection { get; set; }

        /// <summary>
        /// Gets or sets a ISystem wrapper class over System class.
        /// </summary>
        private ISystem SystemHelper { get; set; }

        /// <summary>
        /// Gets or sets interface for everything related to download component.
        /// </summary>
        private IDataPackageDownload DataPackageDownload { get; set; }

        /// <summary>
        /// Gets or sets the variant package component factory.
        /// </summary>
        private IPelravikComponentsFactory PelravikComponentsFactory { get; set; }

        /// <summary>
        /// Gets or sets preferences reference
        /// </summary>
        private IPreferences Preferences { get; set; }

        /// <summary>
        /// Constructor with all needed parameters.
        /// </summary>
        /// <param name="dataPackageInfo">The data package info.</param>
        /// <param name="currentConnection">The currently connection.</param>
        /// <param name="dataPackageDownload">The data package download.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="softwareUpdatePolicy">The software update policy.</param>
        public RecoveryDialogModel(
            DataPackageInfo dataPackageInfo,
            IConnection currentConnection,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences,
            ISoftwareUpdatePolicy softwareUpdatePolicy)
            : this(dataPackageInfo, currentConnection, dataPackageDownload, new SystemHelper(), new PelravikComponentsFactory(), preferences, softwareUpdatePolicy)
        {
        }

        /// <summary>
        /// Constructor with all needed parameters including SystemHelper and PelravikComponentsFactory.
        /// </summary>
        /// <param name="dataPackageInfo">The data package info.</param>
        /// <param name="currentConnection">The currently connection.</param>
        /// <param name="dataPackageDownload">The data package download.</param>
        /// <param name="systemHelper">The system helper.</param>
        /// <param name="pelravikComponentsFactory">The variant package components factory.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="softwareUpdatePolicy">The software update policy.</param>
        internal RecoveryDialogModel(
            DataPackageInfo dataPackageInfo,
            IConnection currentConnection,
            IDataPackageDownload dataPackageDownload,
            ISystem systemHelper,
            IPelravikComponentsFactory pelravikComponentsFactory,
            IPreferences preferences,
            ISoftwareUpdatePolicy softwareUpdatePolicy)
        {
            this.SystemHelper = systemHelper;
            this.PelravikComponentsFactory = pelravikComponentsFactory;
            this.DataPackageInfo = dataPackageInfo;
            this.CurrentConnection = currentConnection;
            this.DataPackageDownload = dataPackageDownload;
            this.Preferences = preferences;
            this.softwareUpdatePolicy = softwareUpdatePolicy;

            this.restoringPartition = false;
        }

        /// <summary>
        /// Starts the complete recovery process. This process includes download of variant package and flashing
        /// </summary>
        public void Start()
        {
            try
            {
                this.DataPackageDownload.DownloadVariantPackageCompleted += HandleDownloadVariantPackageCompleted;
                this.DataPackageDownload.ProgressChanged += HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageAsync(this.DataPackageInfo);
            }
            catch (Exception exception)
            {
                this.DataPackageDownload.ProgressChanged -= HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageCompleted -= HandleDownloadVariantPackageCompleted;

                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = exception });
            }
        }

        /// <summary>
        /// Cancels the current running recovery process
        /// </summary>
        /// <param name="continueDownload">if set to <c>true</c> then continue the download</param>
        public void CancelRecovery(bool continueDownload)
        {
            this.DataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Gets the user interaction image.
        /// </summary>
        /// <returns>The user interaction image.</returns>
        private Image GetUserInteractionImage()
        {
            Image image = null;
            try
            {
                var productType = this.DataPackageInfo.ProductType.ToUpper();
                var imageName = this.Preferences.GetPreferenceAccessor(typeof(RecoveryDialogModel)).Read<string>(string.Format("{0}-RecoveryImage", productType)).Trim();

                if (!string.IsNullOrEmpty(imageName))
                {
                    var resourceManager = new ResourceManager(typeof(Resources));
                    image = (Image)resourceManager.GetObject(imageName);
                }
            }
            catch (ArgumentNullException)
            {
            }

            return image;
        }

        /// <summary>
        /// Gets the user interaction text.
        /// </summary>
        /// <returns>The user interaction text.</returns>
        private string GetUserInteractionText()
        {
            var message = Resources.ChangeModeUsingVolumeDownButton;

            try
            {
                var productType = this.DataPackageInfo.ProductType.ToUpper();
                var textName = this.Preferences.GetPreferenceAccessor(typeof(RecoveryDialogModel)).Read<string>(string.Format("{0}-RecoveryText", productType)).Trim();

                if (!string.IsNullOrEmpty(textName))
                {
                    var resourceManager = new ResourceManager(typeof(Resources));
                    message = resourceManager.GetString(textName) ?? Resources.ChangeModeUsingVolumeDownButton;
                }
            }
            catch (ArgumentNullException)
            {
            }

            return message;
        }

        /// <summary>
        /// Gets the interaction text.
        /// </summary>
        /// <returns>The interaction text.</returns>
        private string GetInteractionText()
        {
            var message = Resources.UserInteractionText;

            return message;
        }

        /// <summary>
        /// Flashes the VariantPackage onto the user's device.
        /// </summary>
        private void Flash()
        {
            this.recoveryAborted = false;
            this.OnProgressChanged(new RecoveryProgressChangedEventArgs(0, "Starting.", ProgressType.Normal));

            using (var connectionManager = new RecoveryConnectionManager(this.CurrentConnection, this.HandleAutomaticConnectionSelectionUserInteraction))
            {
                this.OnProgressChanged(new RecoveryProgressChangedEventArgs(0, "Initializing.", ProgressType.Normal));

                IPelravikFuseConnection fuseConnectionComponent = null;
                IPelravikFlashApp flashAppComponent = null;
                IPelravikBootManager bootManagerComponent = null;
                IPelravikPhoneInfoApp phoneInfoAppComponent = null;
                IPelravikFuseConnection fuseConnectionComponent2 = null;
                IPelravikNcsd productInformationComponent2 = null;
                try
                {
                    // Create initial connection.
                    fuseConnectionComponent = this.PelravikComponentsFactory.CreateFuseConnectionComponent(connectionManager.DtlConnection);
                    fuseConnectionComponent.SetFuseLoader(connectionManager.FuseLoader);
                    fuseConnectionComponent.Initialize();

                    // Reboot into PhoneInfoApp.
                    this.OnProgressChanged(new RecoveryProgressChangedEventArgs(0, "Rebooting.", ProgressType.Normal));

                    bootManagerComponent = this.PelravikComponentsFactory.CreateBootManagerComponent(fuseConnectionComponent as IPelravikConnection);
                    bootManagerComponent.Initialize();
                    bootManagerComponent.DisableTimeouts();
                    bootManagerComponent.RebootToPhoneInfoApp();

                    phoneInfoAppComponent = this.PelravikComponentsFactory.CreatePhoneInfoAppComponent(fuseConnectionComponent as IPelravikConnection);
                    phoneInfoAppComponent.Initialize();

                    // Sleep so that the phone will be rebooted into PhoneInfoApp.
                    Thread.Sleep(10000);

                    // PIA product code check
                    try
                    {
                        var piaProductCode = phoneInfoAppComponent.ReadProductCode();
                        string packageProductCode = null;
                        if (DataPackageInfo.ProductCode != null)
                        {
                            packageProductCode = DataPackageInfo.ProductCode;
                        }

                        if (piaProductCode != null && piaProductCode != packageProductCode)
                        {
                            var eventArguments = new UserActionRequestEventArgs(RecoveryActionRequest.NotSupportedProductCode);
                            this.OnUserActionRequest(eventArguments);

                            if (!eventArguments.ContinueAction)
                            {
                                this.recoveryAborted = true;
                                Tracer<RecoveryDialogModel>.WriteInformation("Recovery aborted by user");
                                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = new WarningException(string.Empty) });
                                return;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        if (exception.Message == "Invalid response from device, incorrect message length")
                        {
                            // In this case the phone is already in UEFI mode.
                            Tracer<RecoveryDialogModel>.WriteWarning("InvalidResponseException", exception);
                        }
                        else
                        {
                            throw;
                        }
                    }

                    bootManagerComponent.ContinueBoot();

                    Thread.Sleep(10000);

                    var bootManagerInfoQuery = bootManagerComponent.InfoQuery();
                    if ((WindowsPhone8UefiApp)bootManagerInfoQuery.UefiApp == WindowsPhone8UefiApp.PhoneInfoApp)
                    {
                        // Phone is in PhoneInfoApp. Make a reboot, so that it will be in FlashApp.
                        bootManagerComponent.RebootToFlashApp();

                        Thread.Sleep(10000);
                    }

                    // Flash to the device.
                    this.OnProgressChanged(new RecoveryProgressChangedEventArgs(0, "Preparing.", ProgressType.Normal));

                    // Get the PhoneSoftware file of the VariantPackage and flash it.
                    var dataPackage = new VariantPackage();
                    dataPackage.LoadPackage(this.DataPackageInfo.VplPath);

                    var phoneSoftware = dataPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Name").InnerText;
                    var phoneSoftwareFile = Path.Combine(Directory.GetParent(dataPackage.PackageFileName).FullName, phoneSoftware);
                    Tracer<RecoveryDialogModel>.WriteInformation(phoneSoftwareFile);

                    // Create the flash app component and initialize it.
                    flashAppComponent = this.PelravikComponentsFactory.CreateFlashAppComponent(fuseConnectionComponent as IPelravikConnection);
                    flashAppComponent.Initialize();

                    // Check that memory card is not inserted
                    var eventArgs = new UserActionRequestEventArgs(RecoveryActionRequest.RemoveMemoryCard);
                    try
                    {
                        var sdCardSize = flashAppComponent.ReadSdCardSize();

                        if (sdCardSize > 0)
                        {
                            // Memory card detected, ask the user to remove
                            bootManagerComponent.DisableTimeouts();
                            this.OnUserActionRequest(eventArgs);

                            if (!eventArgs.ContinueAction)
                            {
                                bootManagerComponent.Reboot();
                                this.recoveryAborted = true;
                                Tracer<RecoveryDialogModel>.WriteInformation("Recovery aborted by user");
                                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = new WarningException(string.Empty) });
                                return;
                            }
                        }
                    }
                    catch(Exception e)
                    {
                       Tracer<RecoveryDialogModel>.WriteInformation("ReadSdCardSize failed: " + e.Message);
                    }

                    this.OnProgressChanged(
                        new RecoveryProgressChangedEventArgs(0, string.Format("Flashing '{0}'.", Path.GetFileName(this.DataPackageInfo.VplPath)), ProgressType.Normal));

                    EventHandler<ProgressionEventArgs> flashProgressChangedDelegate = (o, args) =>
                    {
                        if (this.restoringPartition)
                        {
                            this.OnProgressChanged(new RecoveryProgressChangedEventArgs(1, string.Format("Fixing partitions."), ProgressType.Normal));
                        }
                        else
                        {
                            this.OnProgressChanged(new RecoveryProgressChangedEventArgs(args.Percentage, string.Format("Flashing '{0}'.", Path.GetFileName(this.DataPackageInfo.VplPath)), ProgressType.Normal));
                        }
                    };

                    flashAppComponent.ProgressChanged += flashProgressChangedDelegate; 
                    
                    try
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("Programmer Program() call");
                        flashAppComponent.Program(phoneSoftwareFile, false, false, false, false, false, true);

                        Tracer<RecoveryDialogModel>.WriteInformation("BootManager Reboot() call");
                        bootManagerComponent.Reboot();
                    }
                    catch (ProgrammingException programmingException)
                    {
                        // Was the UDA erased error encountered?
                        if (programmingException.ErrorCode != BootManagerUdaOpenErrorCode)
                        {
                            // Something else than the UDA partition erased error.
                            // Reboot the phone and throw exception.
                            flashAppComponent.Reboot();
                            throw;
                        }
                        else
                        {
                            this.restoringPartition = true;

                            // UDA Erased error. We have to restore the partition.
                            Tracer<RecoveryDialogModel>.WriteInformation("Recovering UDA.");
                            flashAppComponent.Program(phoneSoftwareFile, false, false, false, false, false, false);

                            Tracer<RecoveryDialogModel>.WriteInformation("Recovering UDA: bootManager Reboot() call");
                            bootManagerComponent.Reboot();

                            Thread.Sleep(10000);

                            // Wait until phone is in normal mode by checking the NCSD connection.
                            DtlConnection device = null;
                            int delays = 24;
                            while (device == null)
                            {
                                device = connectionManager.GetNcsdConnection();
                                Thread.Sleep(5000);
                                if (delays-- < 0)
                                {
                                    throw new InvalidOperationException("Recovering UDA: could not find phone in normal mode.");
                                }
                            }

                            this.restoringPartition = false;

                            // Create fuse connection component.
                            fuseConnectionComponent2 = this.PelravikComponentsFactory.CreateFuseConnectionComponent(device as DtlConnection);
                            fuseConnectionComponent2.Initialize();

                            // Create ProductInformation component.
                            productInformationComponent2 = this.PelravikComponentsFactory.CreateProductInformationComponent(fuseConnectionComponent2 as IPelravikConnection);
                            productInformationComponent2.Initialize();
                            productInformationComponent2.SetDeviceMode(WindowsPhone8UefiStartFlag.UefiAppFlash, Nokia.WindowsPhone8.Definitions.OperatingMode.WindowsPhone8ResetMethod.ResetMachineOs);

                            Thread.Sleep(10000);

                            // Wait until device is in FlashApp mode.
                            var inFlashMode = false;
                            delays = 30;
                            while (!inFlashMode)
                            {
                                inFlashMode = connectionManager.CheckUefiDtlConnection(((IDtlConnectionIdentifier)((IDtlConnection)connectionManager.DtlConnection).GetConnectionIdentifier()).Guid);
                                Thread.Sleep(2000);
                                if (delays-- < 0)
                                {
                                    throw new InvalidOperationException("Recovering UDA: could not find phone in flash mode.");
                                }
                            }

                            // At this point device is in FlashApp mode, we can start flashing.
                            Thread.Sleep(1000);

                            Tracer<RecoveryDialogModel>.WriteInformation("Recovering UDA: Program() call");
                            flashAppComponent.Program(phoneSoftwareFile, false, false, false, false, false, true);

                            Tracer<RecoveryDialogModel>.WriteInformation("Recovering UDA: bootManager second Reboot() call");
                            bootManagerComponent.Reboot();
                        }
                    }
                    finally
                    {
                        flashAppComponent.ProgressChanged -= flashProgressChangedDelegate;
                    }

                    this.OnProgressChanged(new RecoveryProgressChangedEventArgs(100, "Completed.", ProgressType.Completed));
                }
                catch (Exception exception)
                {
                    Tracer<RecoveryDialogModel>.WriteInformation(exception.ToString());

                    ProgrammingException programmingException = exception as ProgrammingException;
                    if (programmingException != null)
                    {
                        uint errorCode = (uint)programmingException.ErrorCode;
                        PelravikProgrammingError pelravikProgrammingError = null;
                        PelravikComponentsFactory.GetPelravikFlashingErrorDictionary().TryGetValue(errorCode, out pelravikProgrammingError);

                        if (pelravikProgrammingError != null)
                        {
                            string description = exception.Message;
                            if (string.IsNullOrEmpty(pelravikProgrammingError.Message))
                            {
                                description = pelravikProgrammingError.IdString + ": " + pelravikProgrammingError.GetHexCode;
                            }

                            throw new PelravikProgrammingException(programmingException.ErrorCode, pelravikProgrammingError.IdString, description, pelravikProgrammingError.Tip);
                        }
                    }

                    throw;
                }
                finally
                {
                    if (productInformationComponent2 != null)
                    {
                        productInformationComponent2.Release();
                    }

                    if (fuseConnectionComponent2 != null)
                    {
                        fuseConnectionComponent2.Release();
                    }

                    if (flashAppComponent != null)
                    {
                        flashAppComponent.Release();
                    }

                    if (phoneInfoAppComponent != null)
                    {
                        phoneInfoAppComponent.Release();
                    }

                    if (bootManagerComponent != null)
                    {
                        bootManagerComponent.Release();
                    }

                    if (fuseConnectionComponent != null)
                    {
                        fuseConnectionComponent.Release();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DownloadProgressChanged event.
        /// </summary>
        /// <param name="sender">The object which sent this event.</param>
        /// <param name="e">The progress changed event data.</param>
        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            this.OnDownloadProgressChanged(e);

            var progress = new RecoveryProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);
            this.OnProgressChanged(progress);
        }

        /// <summary>
        /// Handles the user interaction for the automatic connection selection
        /// </summary>
        /// <returns>Returns a bool indicating the action to be taken.</returns>
        private bool HandleAutomaticConnectionSelectionUserInteraction()
        {
            var eventArgs = new UserActionRequestEventArgs
            {
                ActionText = this.GetUserInteractionText(),
                Image = this.GetUserInteractionImage()
            };

            this.OnUserActionRequest(eventArgs);

            if (!eventArgs.ContinueAction)
            {
                throw new InvalidOperationException(Resources.RecoveryAborted);
            }

            return true;
        }

        /// <summary>
        /// Handles the DownloadVariantPackageCompleted event.
        /// </summary>
        /// <param name="sender">The object which sent this event.</param>
        /// <param name="e">The <see cref="DownloadVariantPackageCompletedEventArgs" /> instance containing the event data.</param>
        private void HandleDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            this.OnDownloadCompleted(e);

            this.DataPackageDownload.ProgressChanged -= HandleDownloadProgressChanged;
            this.DataPackageDownload.DownloadVariantPackageCompleted -= HandleDownloadVariantPackageCompleted;

            // start flashing...
            var eventArgs = new RecoveryProgressChangedEventArgs(1, "Starting flashing...", ProgressType.Normal);
            this.OnProgressChanged(eventArgs);

            if (e.Cancelled != true)
            {
                this.SystemHelper.QueueUserWorkItem(
                    state =>
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");
                        try
                        {
                            var dataPackage = new VariantPackage();
                            dataPackage.LoadPackage(this.DataPackageInfo.VplPath);

                            var phoneSoftware = dataPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Name").InnerText;
                            var phoneSoftwareFile = Path.Combine(Directory.GetParent(dataPackage.PackageFileName).FullName, phoneSoftware);

                            var abbCrc = dataPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Crc").InnerText;

                            this.OnProgressChanged(new RecoveryProgressChangedEventArgs(1, Resources.Dialog_SetProgress_Verification, ProgressType.Normal));
                            Tracer<RecoveryDialogModel>.WriteInformation("Starting CRC check.");
                            var checkCrc = this.DataPackageDownload.DataPackageChecker.IsFileCrcEqual(phoneSoftwareFile, abbCrc);
                            Tracer<RecoveryDialogModel>.WriteInformation("Finish CRC check.");

                            if (!checkCrc)
                            {
                                throw new InvalidOperationException("The file '" + phoneSoftwareFile + "' from the data package is corrupted.");
                            }

                            this.Flash();
                            if (this.recoveryAborted)
                            {
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            Tracer<RecoveryDialogModel>.WriteError(ex, "Recovery failed.");
                            // A download that failed is the cause when flashing fails after it.
                            this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = e.Error ?? ex });
                            return;
                        }

                        Tracer<RecoveryDialogModel>.WriteInformation("Recovery completed.");
                        this.OnRecoveryCompleted(new RecoveryCompletedEventArgs());
                    });
            }
            else
            {
                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = new InvalidOperationException("Operation aborted by user.") });
            }
        }

        #region Event Declarations

        /// <summary>
        /// Fires an event when the download progress changes.
        /// </summary>
        /// <param name="progressChangedEventArgs">The download progress changed event args.</param>
        private void OnDownloadProgressChanged(Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs progressChangedEventArgs)
        {
            var handler = this.DownloadProgressChanged;
            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        /// <summary>
        /// Fires an event when the download completed.
        /// </summary>
        /// <param name="downloadVariantPackageCompletedEventArgs">The download variant package completed event args.</param>
        private void OnDownloadCompleted(DownloadVariantPackageCompletedEventArgs downloadVariantPackageCompletedEventArgs)
        {
            var handler = this.DownloadCompleted;
            if (handler != null)
            {
                handler(this, downloadVariantPackageCompletedEventArgs);
            }
        }

        /// <summary>
        /// Fires an event when a progress changes.
        /// </summary>
        /// <param name="progressChangedEventArgs">The progress changed event args.</param>
        private void OnProgressChanged(RecoveryProgressChangedEventArgs progressChangedEventArgs)
        {
            var handler = this.ProgressChanged;
            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        /// <summary>
        /// Fires an event when the PIA product code was read successfully.
        /// </summary>
        /// <param name="args">The <see cref="UserActionRequestEventArgs"/> instance containing the event data.</param>
        private void OnReadingPiaProductCodeSucceeded(UserActionRequestEventArgs args)
        {
            var handler = this.ReadingPiaProductCodeSucceeded;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Fires an event when a user action is required.
        /// </summary>
        /// <param name="userActionRequestEventArgs">The <see cref="UserActionRequestEventArgs"/> instance containing the event data.</param>
        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            var handler = this.UserActionRequested;
            if (handler != null)
            {
                handler(this, userActionRequestEventArgs);
            }
        }

        /// <summary>
        /// Fires an event when the recovery process completed.
        /// </summary>
        /// <param name="recoveryCompletedEventArgs">The <see cref="RecoveryCompletedEventArgs"/> instance containing the event data.</param>
        private void OnRecoveryCompleted(RecoveryCompletedEventArgs recoveryCompletedEventArgs)
        {
            var handler = this.RecoveryCompleted;
            if (handler != null)
            {
                handler(this, recoveryCompletedEventArgs);
            }
        }

        #endregion
    }
}
