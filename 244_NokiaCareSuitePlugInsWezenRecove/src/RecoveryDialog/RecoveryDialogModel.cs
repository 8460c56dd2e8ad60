/*
 * Downloads a variant data package, checks the CRCs of the mandatory Esco files named in its
 * packing list, then drives the connected phone into OSBL mode and runs a firmware recovery,
 * reporting everything through events. Start subscribes to the download component and begins an
 * asynchronous download. The completion handler detaches both handlers and then takes one of three
 * branches: report the download error, report a user abort, or queue a work item that verifies the
 * package and calls Flash. Each branch ends in RecoveryCompleted, whose Error is left null only on
 * success. Whenever manual help is needed, UserActionRequested is raised, and a handler that does
 * not set ContinueAction aborts the run with an InvalidOperationException.
 */
namespace Nokia.CareSuite.PlugIns.WezenRecovery.RecoveryDialog
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Xml;

    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs;
    using Nokia.CareSuite.PlugIns.WezenRecovery.WezenFactory;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.DataPackages;
    using Nokia.Wezen;
    using Nokia.Wezen.Connectivity;
    using Nokia.Wezen.Connectivity.FuseAdaptation;
    using Nokia.Wezen.Product.OperatingMode;
    using Nokia.Wezen.Product.Programming.FirmwareUpdate;
    using Nokia.Wezen.VariantPackage.DataPackage20;

    using FuseLib;

    using Nokia.WindowsPhone7.Definitions;
    using Nokia.WindowsPhone7.Definitions.OperatingMode;

    using IWezenConnection = Nokia.Wezen.Connectivity.IWezenConnection;
    using ProgressChangedEventArgs = Nokia.CareSuite.PlugIns.WezenRecovery.EventArgs.RecoveryProgressChangedEventArgs;

    /// <summary>
    /// The attribute names a resource class and entry for default preferences; the per-product
    /// recovery text and image keys are read through the accessor for this type.
    /// </summary>
    [DefaultPreferencesAttribute(
        "Nokia.CareSuite.PlugIns.WezenRecovery.Properties.Resources",
        "WezenRecoveryPreferences")]
    public class RecoveryDialogModel : IRecoveryDialogModel
    {
        /// <summary>
        /// Supplies the concrete SystemHelper and WezenComponentsFactory; the internal constructor
        /// below lets callers substitute their own ISystem and component factory.
        /// </summary>
        public RecoveryDialogModel(
            DataPackageInfo dataPackageInfo,
            IConnection currentConnection,
            IDataPackageDownload dataPackageDownload,
            IPreferences preferences)
            : this(
                dataPackageInfo,
                currentConnection,
                dataPackageDownload,
                new SystemHelper(),
                new WezenComponentsFactory(),
                preferences)
        {
        }

        internal RecoveryDialogModel(
            DataPackageInfo dataPackageInfo,
            IConnection currentConnection,
            IDataPackageDownload dataPackageDownload,
            ISystem systemHelper,
            IWezenComponentsFactory wezenComponentsFactory,
            IPreferences preferences)
        {
            // Nothing is checked for null here; a missing dependency only fails later, at the
            // first member that uses it.
            this.SystemHelper = systemHelper;
            this.WezenComponentsFactory = wezenComponentsFactory;
            this.DataPackageInfo = dataPackageInfo;
            this.CurrentConnection = currentConnection;
            this.DataPackageDownload = dataPackageDownload;
            this.Preferences = preferences;
        }

        /// <summary>
        /// DownloadProgressChanged passes on the raw download arguments, while ProgressChanged
        /// carries both download and flashing progress; events raised from the queued work item may
        /// reach handlers off the caller's thread.
        /// </summary>
        public event EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        /// <summary>
        /// Handlers must set ContinueAction for recovery to go on; otherwise the waiting step
        /// throws and the run ends with RecoveryCompleted carrying that error.
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;
        public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        private DataPackageInfo DataPackageInfo { get; set; }
        private IConnection CurrentConnection { get; set; }
        private ISystem SystemHelper { get; set; }
        private IDataPackageDownload DataPackageDownload { get; set; }
        private IWezenComponentsFactory WezenComponentsFactory { get; set; }
        private IPreferences Preferences { get; set; }

        public void Start()
        {
            try
            {
                // Handlers are attached before the download starts so that an early completion or
                // progress report is not missed.
                this.DataPackageDownload.DownloadVariantPackageCompleted += this.HandleDownloadVariantPackageCompleted;
                this.DataPackageDownload.ProgressChanged += this.HandleDownloadProgressChanged;

                this.DataPackageDownload.DownloadVariantPackageAsync(this.DataPackageInfo);
            }
            catch (Exception exception)
            {
                // A synchronous failure detaches the handlers again, so a later Start does not
                // subscribe twice, and the error is reported through RecoveryCompleted instead of
                // being thrown to the caller.
                this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;

                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = exception });
            }
        }

        /// <summary>
        /// Only the download component is asked to cancel; a cancelled download surfaces in the
        /// completion handler as an "Operation aborted by user." error. Nothing checks for
        /// cancellation once flashing has started.
        /// </summary>
        public void CancelRecovery(bool continueDownload)
        {
            this.DataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Builds a preference key from the upper-cased product type, so product "xy-1" reads
        /// "XY-1-RecoveryImage", and uses its value as a resource name. The result stays null when
        /// the value is empty or the resource is absent, and an ArgumentNullException during lookup
        /// is swallowed.
        /// </summary>
        private Image GetUserInteractionImage()
        {
            Image image = null;

            try
            {
                var productType = this.DataPackageInfo.ProductType.ToUpper();
                var imageKey = this.Preferences.GetPreferenceAccessor(typeof(RecoveryDialogModel)).Read<string>(string.Format("{0}-RecoveryImage", productType)).Trim();

                if (!string.IsNullOrEmpty(imageKey))
                {
                    var resourceManager = new System.Resources.ResourceManager(typeof(Properties.Resources));
                    image = (Image)resourceManager.GetObject(imageKey);
                }
            }
            catch (ArgumentNullException)
            {
            }

            return image;
        }

        /// <summary>
        /// Works like the image lookup with the "-RecoveryText" suffix, but always yields text: the
        /// volume-up instruction is used when the preference is empty, when GetString finds no such
        /// resource, or when an ArgumentNullException is swallowed.
        /// </summary>
        private string GetUserInteractionText()
        {
            string interactionText = Properties.Resources.ChangeModeUsingVolumeUpButton;

            try
            {
                var productType = this.DataPackageInfo.ProductType.ToUpper();
                var interactionTextKey = this.Preferences.GetPreferenceAccessor(typeof(RecoveryDialogModel)).Read<string>(string.Format("{0}-RecoveryText", productType)).Trim();

                if (!string.IsNullOrEmpty(interactionTextKey))
                {
                    var resourceManager = new System.Resources.ResourceManager(typeof(Properties.Resources));
                    interactionText = resourceManager.GetString(interactionTextKey) ?? Properties.Resources.ChangeModeUsingVolumeUpButton;
                }
            }
            catch (ArgumentNullException)
            {
            }
            return interactionText;
        }

        /// <summary>
        /// Each download report is raised twice, first unchanged on DownloadProgressChanged and
        /// then as a Normal recovery progress carrying the same percentage and message.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            this.OnDownloadProgressChanged(e);

            var progressChangedEventArgs = new ProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);
            this.OnProgressChanged(progressChangedEventArgs);
        }

        /// <summary>
        /// Runs synchronously on the queued work item and lets every failure propagate, so the
        /// caller turns it into RecoveryCompleted.
        /// </summary>
        private void Flash()
        {
            this.OnProgressChanged(new ProgressChangedEventArgs(0, "Starting.", ProgressType.Normal));

            // The connection manager calls back into
            // HandleAutomaticConnectionSelectionUserInteraction when it needs the user, and it is
            // disposed only after the components below are released.
            using (var recoveryConnectionManager = new RecoveryConnectionManager(this.CurrentConnection, this.HandleAutomaticConnectionSelectionUserInteraction))
            {
                this.OnProgressChanged(new ProgressChangedEventArgs(0, "Initializing.", ProgressType.Normal));

                // Declared null outside the try so the finally block releases only the components
                // that were actually created.
                IWezenFuseConnection fuseProductProgrammer = null;
                IWezenVariantConfiguration wezenVariantConfiguration = null;
                IWezenMode wezenModeComponent = null;
                IWezenFirmwareUpdate wezenFirmwareUpdateComponent = null;

                try
                {
                    // Creation order matters: the mode and firmware-update components are built on
                    // the fuse connection, and firmware update also needs the variant
                    // configuration and the mode component.
                    fuseProductProgrammer = this.WezenComponentsFactory.CreateWezenFuseConnectionComponent(recoveryConnectionManager.DtlConnection);
                    fuseProductProgrammer.SetFuseLoader((FuseLoader)recoveryConnectionManager.FuseLoader);
                    ((IInitializable)fuseProductProgrammer).Initialize();

                    wezenVariantConfiguration = this.WezenComponentsFactory.CreateWezenVariantConfigurationComponent(this.DataPackageInfo.VplPath);
                    ((IInitializable)wezenVariantConfiguration).Initialize();

                    wezenModeComponent = this.WezenComponentsFactory.CreateWezenModeComponent(fuseProductProgrammer as IWezenConnection);
                    ((IInitializable)wezenModeComponent).Initialize();

                    wezenFirmwareUpdateComponent = this.WezenComponentsFactory.CreateWezenFirmwareUpdateComponent(fuseProductProgrammer as IWezenConnection, wezenVariantConfiguration, wezenModeComponent);
                    ((IInitializable)wezenFirmwareUpdateComponent).Initialize();

                    this.OnProgressChanged(new ProgressChangedEventArgs(0, "Checking mode.", ProgressType.Normal));

                    // Repeats until the phone reports OSBL. Each pass tries to switch mode
                    // automatically and, failing that, asks the user to switch by hand; there is
                    // no retry limit, and the loop ends only on OSBL or when the user declines,
                    // which throws.
                    WindowsPhone7ProductOperatingMode wp7ComponentMode;
                    do
                    {
                        try
                        {
                            wp7ComponentMode = wezenModeComponent.GetMode();

                            if (wp7ComponentMode != WindowsPhone7ProductOperatingMode.OSBL)
                            {
                                wezenModeComponent.SetMode(WindowsPhone7ProductOperatingMode.OSBL);
                                wp7ComponentMode = wezenModeComponent.GetMode();
                            }
                        }
                        catch (Exception exception)
                        {
                            Tracer<RecoveryDialogModel>.WriteError(exception);

                            // Treating any mode error as Normal makes the check below ask the user
                            // for help instead of ending the loop.
                            wp7ComponentMode = WindowsPhone7ProductOperatingMode.Normal;
                        }

                        if (wp7ComponentMode != WindowsPhone7ProductOperatingMode.OSBL)
                        {
                            var userActionRequestEventArgs = new UserActionRequestEventArgs
                            {
                                ActionText = this.GetUserInteractionText(),
                                Image = this.GetUserInteractionImage()
                            };

                            this.OnUserActionRequest(userActionRequestEventArgs);

                            if (!userActionRequestEventArgs.ContinueAction)
                            {
                                throw new InvalidOperationException(Properties.Resources.RecoveryAborted);
                            }
                        }
                    }
                    while (wp7ComponentMode != WindowsPhone7ProductOperatingMode.OSBL);

                    var flashingProgressPropertyMessage = string.Format("Flashing '{0}'.", Path.GetFileName(this.DataPackageInfo.VplPath));
                    this.OnProgressChanged(new ProgressChangedEventArgs(0, flashingProgressPropertyMessage, ProgressType.Normal));

                    // Forwards the firmware component's percentage under the same "Flashing"
                    // message built from the VPL file name.
                    EventHandler<System.ComponentModel.ProgressChangedEventArgs> handleProgresChangedDelegate =
                        (object o, System.ComponentModel.ProgressChangedEventArgs args) => 
                        {
                            var progressPropertyMessage = string.Format("Flashing '{0}'.", Path.GetFileName(this.DataPackageInfo.VplPath));
                            this.OnProgressChanged(new ProgressChangedEventArgs(args.ProgressPercentage, progressPropertyMessage, ProgressType.Normal));
                        };

                    wezenFirmwareUpdateComponent.ProgressChanged += handleProgresChangedDelegate;
                    try
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("Wezen recovery called.");
                        wezenFirmwareUpdateComponent.Recovery();
                    }
                    finally
                    {
                        // Detaching in finally keeps the delegate from staying on the component
                        // when Recovery throws.
                        wezenFirmwareUpdateComponent.ProgressChanged -= handleProgresChangedDelegate;
                    }

                    // Only a Recovery call that returns normally reaches the Completed progress
                    // type at 100 percent.
                    this.OnProgressChanged(new ProgressChangedEventArgs(100, "Completed.", ProgressType.Completed));
                }
                catch (Exception exception)
                {
                    // The error is logged here and rethrown; the work item in the completion
                    // handler reports it through RecoveryCompleted.
                    Tracer<RecoveryDialogModel>.WriteError(exception);

                    throw;
                }
                finally
                {
                    // Components are released in reverse order of creation, so each one goes
                    // before the components it was built on.
                    if (wezenFirmwareUpdateComponent != null)
                    {
                        ((IReleasable)wezenFirmwareUpdateComponent).Release();
                    }

                    if (wezenModeComponent != null)
                    {
                        ((IReleasable)wezenModeComponent).Release();
                    }

                    if (wezenVariantConfiguration != null)
                    {
                        ((IReleasable)wezenVariantConfiguration).Release();
                    }

                    if (fuseProductProgrammer != null)
                    {
                        ((IReleasable)fuseProductProgrammer).Release();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false at the first file whose CRC does not match; a packing list with no
        /// mandatory Esco files yields true.
        /// </summary>
        private bool IsDataPackageCorrect(string flashFileName)
        {
            var escoFiles = this.GetEscoFilesFromFromVpl(flashFileName);

            foreach (var escoFile in escoFiles)
            {
                if (!this.DataPackageDownload.DataPackageChecker.IsFileCrcEqual(escoFile.Key, escoFile.Value))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Keys are file paths resolved against the VPL's directory and values are the CRC texts. A
        /// name repeated in the list makes Add throw, and a File element without Crc or Name fails
        /// on InnerText because the empty list's first item is null.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> GetEscoFilesFromFromVpl(string vplPath)
        {
            var escoFiles = new System.Collections.Generic.Dictionary<string, string>();

            try
            {
                XmlDocument xmlDocument = this.SystemHelper.OpenXmlDocument(vplPath);
                // Selects only mandatory entries, those with Optional set to 'false' and FileType
                // 'Esco'; optional files are never CRC-checked.
                XmlNodeList fileNodeList = xmlDocument.SelectNodes("/VariantPackingList/Variant/FileList/File[Optional='false' and FileType='Esco']");
                
                foreach (XmlElement fileXmlElement in fileNodeList)
                {
                    string crc = fileXmlElement.GetElementsByTagName("Crc")[0].InnerText;
                    string name = fileXmlElement.GetElementsByTagName("Name")[0].InnerText;

                    escoFiles.Add(Path.Combine(Path.GetDirectoryName(vplPath), name), crc);
                }
            }
            catch (XmlException ex)
            {
                // XML parse errors are written to the console and rethrown unchanged.
                Console.WriteLine(ex);
                throw;
            }

            return escoFiles;
        }

        /// <summary>
        /// Never returns false: it returns true when the user continues and throws an
        /// InvalidOperationException otherwise, which ends the recovery through Flash's error path.
        /// </summary>
        private bool HandleAutomaticConnectionSelectionUserInteraction()
        {
            var userActionRequestEventArgs = new UserActionRequestEventArgs
            {
                ActionText = this.GetUserInteractionText(),
                Image = this.GetUserInteractionImage()
            };

            this.OnUserActionRequest(userActionRequestEventArgs);

            if (!userActionRequestEventArgs.ContinueAction)
            {
                throw new InvalidOperationException(Properties.Resources.RecoveryAborted);
            }

            return true;
        }

        private void HandleDownloadVariantPackageCompleted(
            object sender, 
            Nokia.CareSuite.PlugIns.DataPackageDownload.DownloadVariantPackageCompletedEventArgs e)
        {
            // Detaching first ensures the completion is handled once per Start and no further
            // download progress is forwarded.
            this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
            this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;

            // This 1 percent "Starting flashing..." step is raised before the outcome is examined,
            // so handlers also see it on error and cancellation.
            var progressChangedEventArgs = new ProgressChangedEventArgs(1, "Starting flashing...", ProgressType.Normal);
            this.OnProgressChanged(progressChangedEventArgs);

            // A cancelled download goes to the abort branch even when an Error is also set.
            if (!e.Cancelled && e.Error != null)
            {
                Tracer<RecoveryDialogModel>.WriteError(e.Error, "Recovery failed.");
                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = e.Error });
            }
            else if (!e.Cancelled)
            {
                // Verification and flashing run through SystemHelper's work queue so the
                // completion handler returns at once; every outcome of the work item raises
                // RecoveryCompleted exactly once.
                this.SystemHelper.QueueUserWorkItem(
                    state =>
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");
                        try
                        {
                            this.OnProgressChanged(new ProgressChangedEventArgs(0, Properties.Resources.Dialog_SetProgress_Verification, ProgressType.Normal));

                            Tracer<RecoveryDialogModel>.WriteInformation("Starting CRC check.");
                            // The CRC check runs against the downloaded files before any device
                            // work, so a corrupted package never reaches Flash.
                            if (!this.IsDataPackageCorrect(this.DataPackageInfo.VplPath))
                            {
                                throw new Exception("The data package is corrupted.");
                            }

                            Tracer<RecoveryDialogModel>.WriteInformation("Finish CRC check.");

                            this.Flash();
                        }
                        catch (Exception ex)
                        {
                            Tracer<RecoveryDialogModel>.WriteError(ex, "Recovery failed.");

                            this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = ex });

                            // Returning here keeps the success notification below from also being
                            // raised after a failure.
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

        /// <summary>
        /// Each On method copies its event to a local first, so a handler removed by another thread
        /// between the null check and the call cannot cause a null invocation.
        /// </summary>
        private void OnDownloadProgressChanged(Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs progressChangedEventArgs)
        {
            EventHandler<Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs> eventHandler = this.DownloadProgressChanged;
            if (eventHandler != null)
            {
                eventHandler(this, progressChangedEventArgs);
            }
        }

        private void OnProgressChanged(ProgressChangedEventArgs progressChangedEventArgs)
        {
            EventHandler<ProgressChangedEventArgs> eventHandler = this.ProgressChanged;
            if (eventHandler != null)
            {
                eventHandler(this, progressChangedEventArgs);
            }
        }

        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            EventHandler<UserActionRequestEventArgs> eventHandler = this.UserActionRequested;
            if (eventHandler != null)
            {
                eventHandler(this, userActionRequestEventArgs);
            }
        }

        /// <summary>
        /// Subscribers tell success from failure only by Error: it is null on success and holds the
        /// exception otherwise.
        /// </summary>
        private void OnRecoveryCompleted(RecoveryCompletedEventArgs recoveryCompletedEventArgs)
        {
            EventHandler<RecoveryCompletedEventArgs> eventHandler = this.RecoveryCompleted;
            if (eventHandler != null)
            {
                eventHandler(this, recoveryCompletedEventArgs);
            }
        }
    }
}
