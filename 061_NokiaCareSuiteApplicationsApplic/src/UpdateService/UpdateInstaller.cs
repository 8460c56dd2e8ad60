/*
 * Runs a downloaded update package and reports the outcome as InstallationProgress and
 * InstallationFailed events. Packages with an .msi extension are installed in-process with the
 * installer's own UI switched off, and HandleExternalUI receives its messages instead. That
 * callback parses progress records into counters that persist across calls, and the package file
 * is deleted when the install ends. Any other package is started as a separate process, reported
 * as finished at 100 percent, and the launcher is then closed. Failures during the install never
 * escape InstallPacket; they arrive as InstallationFailed events.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.UpdateService
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Application;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
    using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
    using Nokia.CareSuite.Diagnostics;

    /// <summary>
    /// The id and key given to the constructor are stamped on every event this instance raises. The
    /// progress fields are reset by each type-0 progress record, so they only have meaning during
    /// an MSI install.
    /// </summary>
    internal sealed class UpdateInstaller
    {
        private readonly int applicationId;
        private readonly string applicationKey;
        /// <summary>
        /// Set only while MsiInstallProduct runs; HandleExternalUI checks it without waiting and
        /// answers 0 to any message that arrives outside that window.
        /// </summary>
        private readonly ManualResetEvent installationInProgrss = new ManualResetEvent(false);
        /// <summary>
        /// Makes HandleExternalUI update the progress counters and flags one callback at a time.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly ISystemHelper systemHelper;
        /// <summary>
        /// Cleared at the start of each InstallPacket and set by HandleError. While it is set,
        /// action-start text is not reported and the final result code raises no second
        /// InstallationFailed.
        /// </summary>
        private bool installationFailed;
        private MsiInstaller.MsiInstallUiHandler oldHandler;
        /// <summary>
        /// Holding the callback delegate in a field keeps it from being garbage-collected while the
        /// installer can still call back through it.
        /// </summary>
        private MsiInstaller.MsiInstallUiHandler newHandler;
        /// <summary>
        /// Total from the last type-0 progress record; zero means no total is known, and most
        /// progress reports are then suppressed.
        /// </summary>
        private int progressTotal;
        /// <summary>
        /// Starts at 0 for forward progress, or at the total for reverse progress, and is moved by
        /// each type-1 and type-2 record.
        /// </summary>
        private int progress;
        private bool scriptInProgress;
        /// <summary>
        /// Turned on by progress increments and off by a type-1 record with a zero flag or a type-2
        /// record with no total; HandleActionData reports only while it is on.
        /// </summary>
        private bool enableActionData;
        private bool forwardProgress;

        public UpdateInstaller(int applicationId, string applicationKey, ISystemHelper systemHelper)
        {
            this.applicationId = applicationId;
            this.applicationKey = applicationKey;
            this.systemHelper = systemHelper;
        }

        public event EventHandler<InstallationProgressEventArgs> InstallationProgress;
        public event EventHandler<InstallationFailedEventArgs> InstallationFailed;

        /// <summary>
        /// Argument checks throw to the caller, and everything after them is caught and reported
        /// through InstallationFailed. An MSI install blocks the calling thread until the installer
        /// returns.
        /// </summary>
        public void InstallPacket(ApplicationUpdateInfo applicationUpdateInfo)
        {
            if (applicationUpdateInfo == null)
            {
                throw new ArgumentNullException("applicationUpdateInfo");
            }

            if (!this.systemHelper.FileExists(applicationUpdateInfo.InstallationExecutablePath))
            {
                throw new ArgumentException("applicationUpdateInfo.InstallationExecutablePath");
            }

            try
            {
                this.installationFailed = false;

                if (this.IsMsiInstaller(applicationUpdateInfo.InstallationExecutablePath))
                {
                    this.HandleMsiInstallation(applicationUpdateInfo.InstallationExecutablePath);
                }
                else
                {
                    this.systemHelper.StartProcess(applicationUpdateInfo.InstallationExecutablePath);
                    // Raised before CloseApplication, so listeners learn of completion while the
                    // launcher is still running.
                    this.RaiseEvent(this.InstallationProgress, new InstallationProgressEventArgs(this.applicationId, this.applicationKey, 100, true));
                    this.systemHelper.CloseApplication();
                }
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by HandleMsiInstallation also land here, after its finally
                // block has already restored the handlers and deleted the package.
                Tracer<UpdateInstaller>.WriteInformation("An error occured while installing a packet.\n" + ex);
                this.RaiseEvent(this.InstallationFailed, new InstallationFailedEventArgs(this.applicationId, ex));
            }
        }

        /// <summary>
        /// Returns the text after the first sentence of an action-start line, or an empty string
        /// when nothing matches. The greedy " .*" backtracks to the last dot that is followed by
        /// another character, and that character is consumed, so "Action 14:09:35: Setup. Copying
        /// network files" yields "Copying network files". If there are several matches, the last
        /// one wins.
        /// </summary>
        private static string ParseActionStartString(string s)
        {
            string result = string.Empty;
            var progressRegex = new Regex(@"(Action )(\d{2}:){3}( .*)(\.)[^\.](?<Action>.*)");
            //// 1: symbol, 2: not important, 3: Action Description, 4:'.' 5: Message * Action e.g. 14:09:35: Setup. Copying network files
            foreach (Match match in progressRegex.Matches(s).Cast<Match>().Where(match => match.Groups["Action"].Success))
            {
                result = match.Groups["Action"].Value;
            }

            return result;
        }

        /// <summary>
        /// Collects values written as "digit: number" followed by whitespace, in order of
        /// appearance, taking the trimmed text from two characters past the colon. For "1: 2 2: 50
        /// " the result is "2", "50", null, null. A field with no whitespace after it does not
        /// match.
        /// </summary>
        private static string[] ParseProgressString(string s)
        {
            // 1: type, 2: total, 3: direction(0 forward, 1 reverse), 4: script(0 not in progress, 1 in progress)
            var result = new string[4];
            var progressRegex = new Regex(@"\d:\s\d+\s");
            int i = 0;
            foreach (Match progressMatch in progressRegex.Matches(s))
            {
                if (i > 4)
                {
                    return null;
                }

                result[i++] = progressMatch.Value.Substring(progressMatch.Value.IndexOf(":", StringComparison.InvariantCulture) + 2).Trim();
            }

            return result;
        }

        /// <summary>
        /// Works like ParseProgressString, but for "digit:word" with no space after the colon,
        /// taking everything after the colon: "1:2 2:0 " gives "2", "0", null.
        /// </summary>
        private static string[] ParseCommonData(string s)
        {
            var result = new string[3];
            var progressRegex = new Regex(@"\d:\w+\s");
            int i = 0;
            foreach (Match progressMatch in progressRegex.Matches(s))
            {
                if (i > 3)
                {
                    return null;
                }

                result[i++] = progressMatch.Value.Substring(progressMatch.Value.IndexOf(":", StringComparison.InvariantCulture) + 1).Trim();
            }

            return result;
        }

        /// <summary>
        /// The decision rests only on the extension, compared case-insensitively, so "Update.MSI"
        /// takes the MSI path.
        /// </summary>
        private bool IsMsiInstaller(string installerPath)
        {
            return String.Compare(Path.GetExtension(installerPath), ".msi", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Replaces the installer's UI with HandleExternalUI, runs the install, and maps the result
        /// code. 0 reports finished at 100 percent. 3010 and 1641 report finished with a warning
        /// that carries the looked-up message. Any other code raises InstallationFailed unless a
        /// callback already has. The finally block undoes the UI changes and deletes the package
        /// whether the install succeeded, failed or threw.
        /// </summary>
        private void HandleMsiInstallation(string msiPackagePath)
        {
            Tracer<UpdateInstaller>.WriteInformation("Installing MSI package '{0}'.", msiPackagePath);

            // The mode returned by this first call is the one the finally block restores.
            IntPtr parentWindow = IntPtr.Zero;
            int prevMode = MsiInstaller.MsiSetInternalUI(2, ref parentWindow);
            try
            {
                this.newHandler = this.HandleExternalUI;
                this.oldHandler = MsiInstaller.MsiSetExternalUI(
                    this.newHandler,
                    1155u,
                    IntPtr.Zero);

                // Must be set before the install starts, or HandleExternalUI would discard every
                // message of this run.
                this.installationInProgrss.Set();
                uint msiResult = MsiInstaller.MsiInstallProduct(msiPackagePath, "REBOOT=ReallySuppress");
                this.installationInProgrss.Reset();

                if (msiResult != 0)
                {
                    // Zgłaszanie błędu gdy MSII nie przeszedł, ale nie wstrzyma pracy aplikacji
                    Tracer<UpdateInstaller>.WriteError("Installation has been finished!, Error code {0}", msiResult);

                    // Odczyt komunikatu odpowiadającego kodowi błędu
                    var msg = MsiInstaller.MsiInstallerErrors.FindMessage(Convert.ToInt32(msiResult));

                    // w przypadku kodu 3010 lub 1641 jest potrzebny restart lub wymagane jest zrestartowanie systemu
                    // uznajemy też, że instalator przeszedł pomyślnie
                    if (msiResult == 3010 || msiResult == 1641)
                    {
                        Tracer<UpdateInstaller>.WriteInformation("MSI package '{0}' has installed successfully, but reboot is required.", msiPackagePath);
                        // Forced back to false because callbacks may have set it during the run,
                        // but a reboot-required code counts as success.
                        this.installationFailed = false;
                        this.RaiseEvent(this.InstallationProgress, new InstallationProgressEventArgs(this.applicationId, this.applicationKey, 100, true, msg, InstallationProgressType.Warning));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(msg))
                        {
                            Tracer<UpdateInstaller>.WriteError("An error occurred while installing MSI package '{0}', error code: {1:D}, error message: '{2}'.", msiPackagePath, msiResult, msg);
                        }
                        else
                        {
                            Tracer<UpdateInstaller>.WriteError("An error occurred while installing MSI package '{0}', error code: {1:D}.", msiPackagePath, msiResult);
                        }

                        if (!this.installationFailed)
                        {
                            this.installationFailed = true;
                            this.RaiseEvent(this.InstallationFailed, new InstallationFailedEventArgs(this.applicationId, Convert.ToInt32(msiResult), msg));
                        }
                    }
                }
                else
                {
                    Tracer<UpdateInstaller>.WriteInformation("MSI package '{0}' installed successfully.", msiPackagePath);

                    // Zwykly progress przy sukcesie - gdy instalator przejdzie, sa aktualizowane statusy
                    this.RaiseEvent(this.InstallationProgress, new InstallationProgressEventArgs(this.applicationId, this.applicationKey, 100, true));
                }
            }
            catch (Exception ex)
            {
                Tracer<UpdateInstaller>.WriteError("An error occurred while installing MSI package\n" + ex);
                throw;
            }
            finally
            {
                // Also runs when the install threw, so this object's callback does not stay
                // installed.
                if (this.oldHandler != null)
                {
                    MsiInstaller.MsiSetExternalUI(this.oldHandler, 0, IntPtr.Zero);
                }

                this.newHandler = null;
                MsiInstaller.MsiSetInternalUI(prevMode, ref parentWindow);
                Tracer<UpdateInstaller>.WriteInformation("Removing MSI package file from '{0}'", msiPackagePath);
                // Deletion errors are only logged as a warning, so they never hide the install
                // outcome or a rethrown exception.
                this.DeleteMsiInstallerFile(msiPackagePath);
            }
        }

        /// <summary>
        /// The top byte of messageType selects a handler. Every handler returns DialogResult.OK,
        /// which converts to 1, and so do unknown types with text. A null message, or an exception
        /// from a handler such as int.Parse on a missing progress field, gives 0. Messages that
        /// arrive outside an install get 0 without taking the lock.
        /// </summary>
        private int HandleExternalUI(IntPtr context, uint messageType, string message)
        {
            if (!this.installationInProgrss.WaitOne(0))
            {
                Tracer<UpdateInstaller>.WriteInformation("Installation NOT in progress.");
                return 0;
            }

            lock (this.syncRoot)
            {
                // top byte of a message type is a message identifier
                uint msg = 0xFF000000 & messageType;
                // While a script runs and a total is known, each message first refreshes the
                // percentage with the generic in-progress status, even when the message itself
                // reports nothing.
                if (this.progressTotal > 0 && this.scriptInProgress)
                {
                    this.RaiseInstallationProgress(this.progress, this.progressTotal, Resources.StatusLinkLabel_Text_InstallationInProgress, InstallationProgressType.Info);
                }

                DialogResult result = DialogResult.OK;
                if (message != null)
                {
                    try
                    {
                        switch (msg)
                        {
                            case MsiInstaller.INSTALLMESSAGE_FATALEXIT:
                                result = this.HandleError(msg, message, "InstallMessageFatalExit");
                                break;
                            case MsiInstaller.INSTALLMESSAGE_ERROR:
                                result = this.HandleError(msg, message, "InstallMessageError");
                                break;
                            case MsiInstaller.INSTALLMESSAGE_WARNING:
                                result = this.HandleWarning(msg, message);
                                break;
                            case MsiInstaller.INSTALLMESSAGE_FILESINUSE:
                                result = this.HandleError(msg, message, "InstallMessageFilesInUse");
                                break;
                            case MsiInstaller.INSTALLMESSAGE_OUTOFDISKSPACE:
                                result = this.HandleError(msg, message, "InstallMessageOutOfDiskSpace");
                                break;
                            case MsiInstaller.INSTALLMESSAGE_ACTIONSTART:
                                result = this.HandleActionStart(message);
                                break;
                            case MsiInstaller.INSTALLMESSAGE_ACTIONDATA:
                                result = this.HandleActionData(message);
                                break;
                            case MsiInstaller.INSTALLMESSAGE_PROGRESS:
                                result = this.HandleProgress(message);
                                break;
                            case MsiInstaller.INSTALLMESSAGE_COMMONDATA:
                                result = this.HandleCommonData(message);
                                break;
                            default:
                                break;
                        }

                        return Convert.ToInt32(result);
                    }
                    catch (Exception ex)
                    {
                        Tracer<UpdateInstaller>.WriteInformation("An error occured while handling a message from the installer: {0}.", ex);
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Each error-class message raises its own InstallationFailed, with the masked message type
        /// as the code, so one install can report several failures.
        /// </summary>
        private DialogResult HandleError(uint msg, string message, string msgTag)
        {
            Tracer<UpdateInstaller>.WriteInformation("Message '{0}' has been received from the MSI installer, msg: {1:D}, message: '{2}'.", msgTag, msg, message);
            this.installationFailed = true;
            this.RaiseEvent(this.InstallationFailed, new InstallationFailedEventArgs(this.applicationId, Convert.ToInt32(msg), message));
            return DialogResult.OK;
        }

        private DialogResult HandleWarning(uint msg, string message)
        {
            Tracer<UpdateInstaller>.WriteInformation("Message 'InstallMessageWarning' has been received from the MSI installer, msg: {0:D}, message: '{1}'.", msg, message);

            // Goes through RaiseInstallationProgress, so a warning that arrives before a total is
            // known raises no event.
            this.RaiseInstallationProgress(this.progress, this.progressTotal, message, InstallationProgressType.Warning);

            return DialogResult.OK;
        }

        private DialogResult HandleActionStart(string message)
        {
            message = ParseActionStartString(message);
            if (!this.installationFailed)
            {
                // format '1: Action /d{2}:/d{2}:/d{2}: ' part will be removed, rest message remains and will be displayed in the textbox
                // Trzeba odczytać komunikat wysyłany przez instalator. Jest on poprzedzony tekstem Action w formacie XX:XX:XX:XXX:Message_od_instalatora
                this.RaiseInstallationProgress(this.progress, this.progressTotal, message, InstallationProgressType.Info);
            }

            return DialogResult.OK;
        }

        private DialogResult HandleActionData(string message)
        {
            // Reports only the percentage, with empty text.
            if (this.progressTotal > 0 && this.enableActionData)
            {
                // Wiadomosc w statusie jest nadpisywana przez #HandleActionStart.
                message = string.Empty;
                this.RaiseInstallationProgress(this.progress, this.progressTotal, message, InstallationProgressType.Info);
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Field 1 is the record type. For "1: 0 2: 1000 3: 0 4: 1 ", type 0 sets the total to
        /// 1000, the direction to forward, the position to 0 and the script to running. A following
        /// "1: 2 2: 50 " moves the position to 50, which is reported as 5 percent. Types 1 and 2
        /// both move the position by field 2. Type 2 moves it only once a total is known. Type 3
        /// and any other type change nothing.
        /// </summary>
        private DialogResult HandleProgress(string message)
        {
            string[] data = ParseProgressString(message);
            if (data != null && data[0] != null)
            {
                switch (data[0][0])
                {
                    case '0':
                        {
                            // we can set total progress untill it is not set to zero - then we ignore
                            this.progressTotal = int.Parse(data[1]);

                            // progress direction indicator is 0 if forward and 1 if reverse
                            // reverse case - when installation is cancelled
                            this.forwardProgress = false;
                            if (int.Parse(data[2]) == 0)
                            {
                                this.forwardProgress = true;
                            }

                            // defualt values
                            this.progress = 0;
                            if (!this.forwardProgress)
                            {
                                this.progress = this.progressTotal;
                            }

                            this.scriptInProgress = false;
                            if (int.Parse(data[3]) == 1)
                            {
                                this.scriptInProgress = true;
                            }
                        }

                        break;
                    case '1':
                        {
                            // enable progress reports
                            if (int.Parse(data[2]) != 0)
                            {
                                if (this.forwardProgress)
                                {
                                    this.progress += int.Parse(data[1]);
                                }
                                else
                                {
                                    this.progress -= int.Parse(data[1]);
                                }

                                this.enableActionData = true;
                            }
                            else
                            {
                                // disable progress reports
                                this.enableActionData = false;
                            }
                        }

                        break;
                    case '2':
                        if (this.progressTotal > 0)
                        {
                            if (this.forwardProgress)
                            {
                                this.progress += int.Parse(data[1]);
                            }
                            else
                            {
                                this.progress -= int.Parse(data[1]);
                            }

                            // we can send progress mesages
                            this.enableActionData = true;
                        }
                        else
                        {
                            // ignore because this is after script.
                            this.enableActionData = false;
                        }

                        break;
                    case '3':
                        // ignored
                        break;
                    default:
                        // error;
                        break;
                }
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Parses the record but changes no state and raises no event.
        /// </summary>
        private DialogResult HandleCommonData(string message)
        {
            string[] data = ParseCommonData(message);
            if (data != null && data[0] != null)
            {
                switch (data[0][0])
                {
                    case '0':
                    case '1':
                        break;
                    case '2':
                        bool result = data[1] == "0";

                        // success/failure
                        break;
                    default:
                        // ignore
                        break;
                }
            }

            return DialogResult.OK;
        }

        /// <summary>
        /// Converts the position to a rounded percentage that is never marked finished: 250 of 1000
        /// gives 25. No event is raised when the total is zero or the position has run past it,
        /// which also keeps the division from dividing by zero.
        /// </summary>
        private void RaiseInstallationProgress(int current, int total, string message, InstallationProgressType type)
        {
            if (total > 0 && current <= total)
            {
                double proccessedPercent = (double)current / total;
                int percentProgress = Convert.ToInt32(proccessedPercent * 100.0);
                this.RaiseEvent(this.InstallationProgress, new InstallationProgressEventArgs(this.applicationId, this.applicationKey, percentProgress, false, message, type));
            }
        }

        private void DeleteMsiInstallerFile(string msiPackagePath)
        {
            try
            {
                this.systemHelper.DeleteFile(msiPackagePath);
            }
            catch (Exception e)
            {
                Tracer<UpdateInstaller>.WriteWarning(e, "AplicationInstallService was unable to remove MSI file.");
            }
        }

        /// <summary>
        /// The delegate arrives as a parameter, so the null check and the call use the same
        /// snapshot; handlers run synchronously on the calling thread.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                Tracer<ApplicationLauncherModel>.WriteInformation(handler.ToString());
                handler(this, args);
            }
        }
    }
}
