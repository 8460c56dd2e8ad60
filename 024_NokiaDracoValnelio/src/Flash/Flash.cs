/*
 * Takes a phone from its boot-time serial link into a Protocol332 flash-mode session, then
 * programs, verifies or reads back memory regions described by sub-file entries of container
 * files. The instance holds state that later calls depend on: the sub-file list from
 * SetFlashFiles, and from SetToFlashMode the reference header, boot mode, erase size and the live
 * Protocol332 session. The call order is CreateInstance, Initialize, SetFlashFiles,
 * SetToFlashMode, then Program, FlashVerify, FlashCreateFile or FlashCreateDataFile, and finally
 * Restart or Uninitialize. Each operation wraps its per-file region work in a
 * SendSecStart/SendSecEnd pair. Any protocol failure discards the session, so SetToFlashMode must
 * run again before another operation.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Diagnostics;
    using Nokia.Draco.Connectivity.Connection;
    using Nokia.Draco.Connectivity.Messaging;

    /// <summary>
    /// Tool for performing flash by using configuration files.
    /// </summary>
    public class Flash : IFlash
    {
        /// <summary>
        /// Maximum size of data send with PackageType.ReqFlashWriteImageRaw package.
        /// </summary>
        private const uint MaxDataSizeForRawDownload = 1048576;

        /// <summary>
        /// API to phone.
        /// </summary>
        private readonly Nokia.Draco.Connectivity.IDracoConnection connection;

        /// <summary>
        /// Files that will be flashed.
        /// </summary>
        private readonly List<IfxEntry> filesToFlash;

        /// <summary>
        /// Draco connection for FUSE.
        /// </summary>
        private IDracoFuseConnection dracoFuseConnection;

        /// <summary>
        /// Messaging service.
        /// </summary>
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// Boot time serial protocol components.
        /// </summary>
        private BootTimeCommunications bootComm;

        /// <summary>
        /// Protocol communication components.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Must be created only after capabilities are set 
        /// in boot time communications.
        /// </para>
        /// </remarks>
        private Nokia.Draco.Valnelio.Protocol332.Protocol332 protocol332;

        /// <summary>
        /// Size of flash memory including usable and invisible parts.
        /// </summary>
        private uint eraseSize;

        /// <summary>
        /// Boot mode device is currently using. In flash mode.
        /// </summary>
        private uint bootMode;

        /// <summary>
        /// Current flash progress.
        /// </summary>
        private byte progress;

        /// <summary>
        /// Generic header of the reference file. 
        /// The fisrt file that is select will be used as the refence.
        /// </summary>
        private GenericHeader refFileGenericHeader;
        
        /// <summary>
        /// Event for signaling that product appeared.
        /// </summary>
        private System.Threading.AutoResetEvent deviceAppeared;

        /// <summary>
        /// Mode word that DownloadEep patches into a static EEP. While its regions are written,
        /// RawFileWrite sends it in place of the file's word; null at any other time.
        /// </summary>
        private byte[] eepModeWord;

        /// <summary>
        /// Flash address of eepModeWord.
        /// </summary>
        private uint eepModeAddress;

        /// <summary>
        /// Initializes a new instance of the Flash class.
        /// </summary>
        /// <param name="connection">
        /// FUSE wrapper.
        /// </param>
        protected Flash(Nokia.Draco.Connectivity.IDracoConnection connection)
        {
            // The constructor is protected, so callers must go through CreateInstance, which
            // rejects a null connection. No protocol objects exist yet; Initialize and
            // SetToFlashMode create them later.
            this.connection = connection;
            // The list object is created once and is never replaced. SetFlashFiles clears and
            // refills it, and SetCapabilitiesAndInitializeProtocol reorders it in place.
            this.filesToFlash = new List<IfxEntry>();
        }

        /// <summary>
        /// Provides flashing progress information.
        /// </summary>
        public event EventHandler<FlashProgressEventArgs> Progress;

        /// <summary>
        /// Raised when the voltage of reference must be
        /// switch on with specific voltage. 1.8V or 3.2V. See <see cref="SwitchVppArg"/>
        /// </summary>
        public event EventHandler<SwitchVppArg> VppOn;

        /// <summary>
        /// Raised when the powering of the device has to be toggled off and on.
        /// </summary>
        public event EventHandler<EventArgs> ToggleVbat;

        /// <summary>
        /// Creates instance of Flash class.
        /// </summary>
        /// <returns>
        /// Instance of flash class or derived class.
        /// </returns>
        public static IFlash CreateInstance(Nokia.Draco.Connectivity.IDracoConnection connection)
        {
            // A null connection is rejected here, so every instance has a connection to cast in
            // Initialize.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            else
            {
                // This always builds a plain Flash. It is unusable until Initialize has checked
                // the connection type and fetched messaging.
                return new Flash(connection);
            }
        }

        /// <summary>
        /// Initializes Flash befor it is usable.
        /// </summary>
        /// <remarks>
        /// <para>
        /// After initialize all operations can be called.
        /// </para>
        /// </remarks>
        /// <example>
        /// <para>
        /// FlashInstance.Initialize();
        /// then
        /// FlashInstance.SetFlashFiles(files);
        /// </para>
        /// </example>
        public void Initialize()
        {
            // Check DracoConnection type
            this.dracoFuseConnection = this.connection as IDracoFuseConnection;
            // Flash mode needs product-presence and identity services, which only the
            // IDracoFuseConnection side offers. Any other connection type is refused before any
            // state is set up.
            if (this.dracoFuseConnection == null)
            {
                // The message names the required interface type, which lets the caller see which
                // connection kind was expected.
                throw new WrongConnectionTypeException(typeof(IDracoFuseConnection).ToString());
            }

            // Get messaging instance
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
            
            // Write version info to log file
            PrintFileVersionInfo();
        }
        
        /// <summary>
        /// Unitializes Flash.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Should always be called when flashing is ended.
        /// </para>
        /// </remarks>
        public void Uninitialize()
        {
            // Teardown runs in reverse order of creation: the protocol session first, then the
            // boot-time link. Each field is set to null afterwards, so calling this twice, or
            // before SetToFlashMode, does nothing beyond logging.
            Tracer<Flash>.WriteInformation("Uninitializing");
                        
            // Uninit protocol 3.32
            if (this.protocol332 != null)
            {
                Tracer<Flash>.WriteInformation("Uninitializing protocol 332");
                // The Protocol332 session exists only between SetCapabilitiesAndInitializeProtocol
                // and the next failure, Restart or Uninitialize.
                this.protocol332.Uninitialize();
                this.protocol332 = null;
            }
            
            // Uninit boot time communication
            if (this.bootComm != null)
            {
                Tracer<Flash>.WriteInformation("Uninitializing boottime communication");
                // The boot link is usually already null here, because
                // SetCapabilitiesAndInitializeProtocol releases it once the protocol takes over.
                // It is only still set if SetToFlashMode stopped partway through.
                this.bootComm.Uninitialize();
                this.bootComm = null;
            }
        }
        
        /// <summary>
        /// Gets protocol 3.32 settings.
        /// </summary>
        /// <returns>
        /// Protocol settings.
        /// </returns>
        public Protocol332.Protocol332Settings GetFlashmodeProtocolSettings()
        {
            // Settings are only available while a flash-mode session is open. After Restart or any
            // protocol failure this throws until SetToFlashMode runs again.
            if (this.protocol332 == null)
            {
                // Programming can't proceed without protocol
                throw new FlashException("Protocol 3.32 is not initialized.");
            }

            return this.protocol332.Settings;
        }

        /// <summary>
        /// Sets files to flash later.
        /// </summary>
        /// <param name="flashFiles">
        /// List of flash files. Files must be in one of the formats that is specified
        /// in documents N03***00026HRA... (0|1|q|z) .
        /// </param>
        public void SetFlashFiles(IEnumerable<string> flashFiles)
        {
            // Progress restarts at zero for this step and only reaches 100 once every container
            // has been parsed.
            this.progress = 0;
            
            // The empty check comes before Clear, so passing an empty sequence keeps the
            // previously set files. Enumerable.Any throws ArgumentNullException for a null
            // sequence.
            if (!flashFiles.Any())
            {
                throw new ArgumentException("Provided list of flash files is empty.", "flashFiles");
            }

            // If a parser throws partway through the loop, the list keeps the entries added from
            // the earlier paths.
            this.filesToFlash.Clear();
            
            // Iterate thru all files
            foreach (string path in flashFiles)
            {
                // Create FileParser and get send needed information from file for pid.
                using (IfxFileParser fileParser = new IfxFileParser(path))
                {
                    // One container can contribute several entries, one per sub-file. Each entry
                    // carries the container path, TOC index and memory class that the later
                    // operations use, so one path can appear several times in the list.
                    this.filesToFlash.AddRange(fileParser.GetSubFiles());
                }
            }

            // The event fires only after every path parsed without throwing.
            this.progress = 100;
            this.OnProgress(new FlashProgressEventArgs("Files are set to flash.", this.progress));
        }
        
        /// <summary>
        /// Sets phone in flashmode.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method can only be called if <see cref="Initialize()"/> is already called.
        /// </para>
        /// </remarks>
        /// <exception cref="FlashException">Flashing to flashmode fails.</exception>
        public void SetToFlashMode()
        {
            // Progress for this method moves in fixed steps: 12 after the options are read, 25
            // after sync, then 37, 50, 62, 75 and 87 before each setup stage, and 100 at the end.
            this.progress = 0;

            // The first list entry is the reference file. First() throws InvalidOperationException
            // when SetFlashFiles has not filled the list.
            Tracer<Flash>.WriteInformation("Using " + this.filesToFlash.First().Path + " to set device to flashmode");

            // FileParser for reference file
            using (IfxFileParser refFileParser = new IfxFileParser(this.filesToFlash.First().Path))
            {
                // The header of TOC entry 0 is kept for the whole session. Program and the
                // read-back methods compare every file's memory map against it, and
                // SetHandlingFlags and EraseDynEepAll read its flash technology.
                this.refFileGenericHeader = refFileParser.GetGenericHeader(0);
                // Gen3 is platform id 22.
                if (this.refFileGenericHeader.Hardware.Platform != 22)
                {
                    // Any other platform stops the method before a boot link is opened, so the
                    // device is left untouched.
                    throw new FlashException(string.Format(
                        "File {0} is not meant to be used with this engine. Supported platform id: {1}. Got {2}",
                        this.filesToFlash.First().Path,
                        22,     // Gen3
                        this.refFileGenericHeader.Hardware.Platform));
                }

                // Get options to temp variable to get more readable version for further usage
                FiascoPathfinderOptions options = refFileParser.GetOptions();

                // 12% done
                this.progress = 12;

                // GetProductIdentity either returns an identity or throws after one power toggle,
                // so pid is normally non-null here.
                Nokia.Fuse.ProductIdentity pid = this.GetProductIdentity();

                // Two attempts are made. On attempt 1 with the expected product id, a successful
                // sync breaks out immediately. A wrong id or a failed sync falls through to a
                // power toggle, and pid is re-read for attempt 2. On attempt 2 a wrong id or a
                // failed sync throws. For example, a sync timeout on attempt 1 leads to a retry
                // log, a power toggle, a new boot link and a second sync.
                for (int i = 1; i <= 2; i++)
                {
                    // Sync is only tried when the device reports this exact product id string. Any
                    // other device just gets power-toggled until the second attempt gives up.
                    if (pid != null && pid.ProductId.Equals("0421 067A"))
                    {
                        // Send sync message and wait response
                        this.bootComm = new BootTimeCommunications(this.messaging, options.TimeoutComm);
                        // Each attempt gets a new boot link with the file's communication timeout,
                        // because a failed attempt disposes the previous one.
                        try
                        {
                            // The sync exchange must succeed before anything else is sent over the
                            // boot link.
                            this.SendSyncMessage();
                            this.progress = 25;
                            this.OnProgress(new FlashProgressEventArgs("Sync message sent", this.progress));
                            break;
                        }
                        catch (BootTimeCommunicationException ex)
                        {
                            string msg = "Sync message sending failed.";
                            Tracer<Flash>.WriteError(msg);
                            // The failed link is released before the next attempt creates its own,
                            // so only one link exists at any time.
                            this.bootComm.Uninitialize();
                            this.bootComm = null;
                            // The first failure is only logged. Execution falls through to the
                            // power toggle below, which restarts the device before attempt 2.
                            if (i < 2)
                            {
                                Tracer<Flash>.WriteInformation("Retry");
                            }
                            else
                            {
                                refFileParser.Dispose();
                                throw new FlashException(msg, ex);
                            }
                        }
                    }
                    else
                    {
                        // With no matching device after the toggle from attempt 1, there is
                        // nothing left to sync with.
                        if (i == 2)
                        {
                            refFileParser.Dispose();
                            throw new FlashException("Failed to send sync message. No device with required product id.");
                        }
                    }
                    
                    // Toggle power
                    this.OnProgress(new FlashProgressEventArgs("Toggle device power", this.progress));
                    // This waits up to 10 seconds for a presence event after asking the host to
                    // cycle power. A device that does not reappear ends the whole method.
                    if (!this.ToggleVbatAndWaitForDevice(this.dracoFuseConnection.GetProductServices(), this.dracoFuseConnection.GetConnection().ConnectionIdentifier))
                    {
                        refFileParser.Dispose();
                        throw new FlashException("Failed to detect device");
                    }

                    // The identity is read again after the restart, so the id check on the next
                    // iteration uses the device as it reappeared.
                    pid = this.GetProductIdentity();
                    
                    this.OnProgress(new FlashProgressEventArgs("Device detected (" + pid.ProductId + ")", this.progress));
                }
                
                // The setup stages must run in this order. The loader and EBL go over the boot
                // link. Capability negotiation reads the EBL version over that same link and then
                // replaces it with Protocol332. The flash id query and the injected XML need that
                // protocol session.
                try
                {
                    this.progress = 37;
                    // The loader is sent first. SendEbl relies on it having answered with its
                    // ready indication.
                    this.SendEblLoader(refFileParser);

                    this.progress = 50;
                    this.SendEbl(refFileParser);

                    this.progress = 62;
                    // After this call bootComm is null and protocol332 is live, so the later
                    // stages only use the protocol.
                    this.SetCapabilitiesAndInitializeProtocol(options);

                    this.progress = 75;
                    // This also fixes eraseSize and raises VppOn with the voltage the device
                    // reports.
                    this.GetFlashId(this.refFileGenericHeader.Hardware);

                    this.progress = 87;
                    // The XML is sent only if the negotiated extended capabilities allow it. A
                    // missing element is not an error.
                    this.SendInjectedXml(refFileParser);

                    this.progress = 100;
                    this.OnProgress(new FlashProgressEventArgs("Device set to flashmode", this.progress));
                }
                catch (BootTimeCommunicationException ex)
                {
                    // A boot-link failure in the loader or EBL stages lands here. The link is
                    // released before the error is wrapped, so the next attempt starts clean.
                    this.bootComm.Uninitialize();
                    this.bootComm = null;
                    throw new FlashException("Setting to flashmode failed in boot time communication", ex);
                }
                catch (Protocol332.Protocol332Exception ex)
                {
                    // Protocol 3.32 is not initialized
                    this.protocol332.Uninitialize();
                    // The session is dropped so that GetFlashmodeProtocolSettings and the
                    // operations refuse to run until flash mode is set again.
                    this.protocol332 = null;
                    throw new FlashException("Setting to flashmode failed in protocol 3.32.", ex);
                }
                finally
                {
                    // The parser is released whether setup succeeds or fails. The enclosing using
                    // block also covers it.
                    refFileParser.Dispose();
                }
            }
        }

        /// <summary>
        /// Restarts the mobile phone.
        /// </summary>
        /// <exception cref="FlashException">Restarting phone fails.</exception>
        public void Restart()
        {
            // Restart always ends the flash-mode session. The finally block drops protocol332 even
            // when sending fails, so any further work needs SetToFlashMode again.
            try
            {
                Tracer<Flash>.WriteInformation("Signal user to switch vpp off");
                // A voltage of zero with the switch-on flag false asks the host to turn the
                // reference supply off before the reset.
                this.OnSwitchVpp(new SwitchVppArg(0, false));

                this.OnProgress(new FlashProgressEventArgs("Sending hw reset command", 0));
                Tracer<Flash>.WriteInformation("Send hw reset");

                // Two byte length but both bytes has same value
                List<byte> buf = new List<byte>() { 0x00, 0x00 };

                // The reset is sent without waiting for a reply, because the device resets instead
                // of answering.
                this.protocol332.Send(Protocol332.PackageType.ReqForceHwReset, buf.ToArray());

                // Progress here is fixed at 0 and 100 and does not use the shared progress field.
                this.OnProgress(new FlashProgressEventArgs("Reseting device done", 100));
            }
            catch (Protocol332.Protocol332Exception ex)
            {
                // Protocol 3.32 is not initialized
                throw new FlashException("Failed to send restart command", ex);
            }
            finally
            {
                // Even if fails protocols are already hw resetted. Comm timeout expire and data is lost. This sets comms to valid state.
                this.protocol332.Uninitialize();
                // Clearing the field makes every later operation fail fast with "not in
                // flashmode".
                this.protocol332 = null;
            }
        }

        /// <summary>
        /// Programs device with selected binaries.
        /// </summary>
        /// <exception cref="System.IO.FileNotFoundException">If any of the input files was not found</exception>
        /// <exception cref="ArgumentException">If input file parameter is broken.</exception>
        /// <exception cref="FlashException">Requested operation failed in baseband level or input is otherwise invalid.</exception>
        /// <exception cref="InvalidOperationException">Program is called illegally.</exception>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        public void Program()
        {
            // Program needs a non-empty file list and an open session. Each sub-file is processed
            // fully, with its own security session, before the next one starts.
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Programming", this.progress));
                                    
            // An empty list means SetFlashFiles never succeeded. The check runs before the session
            // check, so this error wins when both apply.
            if (this.filesToFlash.Count < 1)
            {
                Tracer<Flash>.WriteError("No files to flash. User must set some files first.");
                throw new InvalidOperationException("No files to flash. User must set some files first.");
            }
            
            // Without a session the method stops before touching the device.
            if (this.protocol332 == null)
            {
                // Programming can't proceed without protocol
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            try
            {
                // Files go in list order. SetCapabilitiesAndInitializeProtocol may have moved the
                // entry whose memory class the EBL expects to index 0, so that one is written
                // first.
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    // File from file list
                    var file = this.filesToFlash.ElementAt(i);

                    // The status text names the sub-file while progress still shows the value
                    // reached after the previous file.
                    this.OnProgress(new FlashProgressEventArgs("Flashing subfile " + file.FileName, this.progress));
                    Tracer<Flash>.WriteInformation(
                        "Flashing file {0} with toc index {1}, memory class {2}, path {3}",
                        new object[] { file.FileName, file.TocIndex, file.MemoryClass.ToString(), file.Path });

                    // FileParser to parse meaningfull information from file.
                    using (IfxFileParser fileParser = new IfxFileParser(file.Path))
                    {
                        // Get options (Fiasco pathfinder,UsePreErase,EraseWholeFlash, ...)
                        FiascoPathfinderOptions options = fileParser.GetOptions();
                        // Each container's options can set its own timeout, so the session timeout
                        // is updated before any request for this file.
                        this.protocol332.CommunicationTimeout = options.TimeoutComm;

                        // Get Generic header
                        GenericHeader genericHeader = fileParser.GetGenericHeader(0);
                        
                        // Map must change or can be accepted
                        if (!genericHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                        {
                            // Every file must describe exactly the same memory map bytes as the
                            // reference header from SetToFlashMode. A difference stops the run
                            // before anything is erased for this file.
                            throw new FlashException("Memory maps are not the same");
                        }

                        // Get security (loadmaps)
                        genericHeader.Security = fileParser.GetSecurity(file.TocIndex);

                        // Site memory map dependent commands.
                        uint handlingFlags = 0;
                        // The flags start at zero for every file. They are built from the security
                        // magic, the negotiated USB flag, the options and the memory class, and
                        // they decide the erase and download paths below.
                        this.SetHandlingFlags(genericHeader, ref handlingFlags, options, file);

                        // The dynamic EEP erase runs only when the option value is 0. For any
                        // other value this step is skipped, along with its progress increment.
                        if (options.CondDynEepErase == 0)
                        {
                            // The erase uses its own SendSecStart/SendSecEnd pair, so it completes
                            // before the download session for this file is opened.
                            this.CondDynEepErase(handlingFlags, genericHeader, options);
                        
                            // Each file adds 30 divided by the file count, truncated to a byte.
                            // For example, 3 files give 30 × 1/3 = 9.99, which becomes 9. The
                            // value is overwritten at the end of the file anyway.
                            this.progress += (byte)(30 * (1.0 / this.filesToFlash.Count));
                        }                        
                        
                        // Download eep, loadmap or single region from file
                        this.Download(handlingFlags, genericHeader, options, fileParser, file.TocIndex);

                        // Progress jumps to the fraction of files done, truncated. After the
                        // second of three files this is 2/3 × 100 = 66.67, which becomes 66.
                        this.progress = (byte)((double)(i + 1) / (double)this.filesToFlash.Count * 100);
                        this.OnProgress(new FlashProgressEventArgs("Download finished", this.progress));
                    }
                }
            }
            catch (Protocol332.Protocol332Exception ex)
            {
                // Protocol 3.32 is not initialized
                this.protocol332.Uninitialize();
                // A protocol failure leaves the device state unknown, so the session is discarded
                // and the caller must set flash mode again.
                this.protocol332 = null;
                throw new FlashException("Failed to program", ex);
            }

            // Completion is reported only when every sub-file has been written without an
            // exception.
            this.progress = 100;
            this.OnProgress(new FlashProgressEventArgs("Programming finished", this.progress));
        }

        /// <summary>
        /// Verifies the flash.
        /// </summary>
        /// <param name="filesPath">files path that flash is verified against</param>
        /// <exception cref="InvalidOperationException">Program is called illegally.</exception>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        public void FlashVerify(string filesPath)
        {
            // Verification reads each loadmap region back from the device and compares it chunk by
            // chunk with the container data. Mismatching chunks are written to two side files
            // under filesPath.
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Flash verify", this.progress));

            if (this.filesToFlash.Count < 1)
            {
                // The empty-list check runs before the path is used or the session is checked.
                Tracer<Flash>.WriteError("No files to verify flash against. User must set some files first.");
                throw new InvalidOperationException("No files to verify flash against. User must set some files first.");
            }

            // Only one trailing backslash is removed, so a separator can be added below without
            // doubling. For example, "D:\out\" becomes "D:\out".
            if (filesPath.EndsWith("\\"))
            {
                filesPath = filesPath.Remove(filesPath.LastIndexOf('\\'));
            }

            // Without an open session the check stops here, before any output file is created.
            if (this.protocol332 == null)
            {
                // Programming can't proceed without protocol
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            // This map is shared by every region and sub-file in this run. The first mismatch for
            // an output base path creates the two side files, and later mismatches append to them.
            Dictionary<string, bool> fileCreated = new Dictionary<string, bool>();
                        
            try
            {
                // Each sub-file is verified independently. A mismatch is reported but does not
                // stop the loop.
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    // File from file list
                    var file = this.filesToFlash.ElementAt(i);
                    
                    this.OnProgress(new FlashProgressEventArgs("Verifying subfile " + file.FileName, this.progress));
                    Tracer<Flash>.WriteInformation(
                        "File {0} with toc index {1}, memory class {2}, path {3}",
                        new object[] { file.FileName, file.TocIndex, file.MemoryClass.ToString(), file.Path });

                    // FileParser to parse meaningfull information from file.
                    using (IfxFileParser fileParser = new IfxFileParser(file.Path))
                    {
                        // Get options (Fiasco pathfinder,UsePreErase,EraseWholeFlash, ...)
                        FiascoPathfinderOptions options = fileParser.GetOptions();
                        // The container's own timeout applies to the reads for this sub-file.
                        this.protocol332.CommunicationTimeout = options.TimeoutComm;

                        // Get Generic header
                        GenericHeader genericHeader = fileParser.GetGenericHeader(0);

                        // Site memory map dependent commands.
                        uint handlingFlags = 0;
                        // Only the loadmap bit (0x10) of the computed flags matters here. The
                        // erase and download bits are ignored because nothing is written.
                        this.SetHandlingFlags(genericHeader, ref handlingFlags, options, file);

                        // Without the loadmap bit the sub-file has no region table to compare, so
                        // it is only logged and progress does not advance for it.
                        if ((handlingFlags & 0x10) != 0x10)
                        {
                            Tracer<Flash>.WriteInformation("Handling loadmaps not wanted");
                        }
                        else
                        {
                            // Map must change or can be accepted
                            if (!genericHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                            {
                                // The memory map must match the reference header, as it must when
                                // programming.
                                throw new FlashException("Memory maps are not the same");
                            }

                            // Get security (loadmaps)
                            genericHeader.Security = fileParser.GetSecurity(file.TocIndex);
                            
                            // Compare the data from phone and file
                            // Loop thru all 8 regions.
                            this.SendSecStart(genericHeader.Security);
                            
                            // One false result from any region marks the whole sub-file as failed.
                            // Later regions are still checked, so all mismatches are written out.
                            bool isVerifyOk = true;
                            // The side files are named after the container file, so several
                            // sub-files of one container share the same pair. For example,
                            // filesPath "D:\v" and container "x\img" give base "D:\v\img".
                            string path = filesPath + "\\" + Path.GetFileName(file.Path);
                            // At most 8 regions are checked, and checking stops at the first
                            // region whose used length or start address is zero. Regions after
                            // that gap are never compared.
                            for (uint loadmapIndex = 0; loadmapIndex < 8; loadmapIndex++)
                            {
                                List<byte> dataFromFile = new List<byte>();
                                List<byte> dataFromPhone = new List<byte>();

                                // Not used or start address zero, ignore
                                if (genericHeader.Security.LoadMap[(int)loadmapIndex].UsedLength == 0 || genericHeader.Security.LoadMap[(int)loadmapIndex].StartAddress == 0)
                                {
                                    // This is a break, not a continue, so every later region index
                                    // is skipped as well.
                                    break;
                                }

                                this.OnProgress(new FlashProgressEventArgs(string.Format("Loadmap {0}", loadmapIndex), this.progress));

                                // Both lists start empty, so after this call each holds exactly
                                // UsedLength bytes. CompareDataFromPhoneAndFile relies on that to
                                // locate its chunks.
                                this.ReadLoadmapFromPhoneAndFile(loadmapIndex, genericHeader.Security.LoadMap[(int)loadmapIndex], fileParser, ref dataFromFile, ref dataFromPhone, file.TocIndex);
                                // The result is combined into isVerifyOk, so one good region
                                // cannot cancel an earlier bad one.
                                if (!this.CompareDataFromPhoneAndFile(genericHeader.Security.LoadMap[(int)loadmapIndex], path, dataFromFile, dataFromPhone, ref fileCreated))
                                {
                                    isVerifyOk = false;
                                }

                                // Each region adds 100/(8 × file count), truncated. With 2 files
                                // that is 6.25, which becomes 6, however many regions are actually
                                // used.
                                this.progress += (byte)(1.0 / (8 * this.filesToFlash.Count) * 100);
                            }

                            ushort hostCrc = 0;
                            // The checksum returned by the device is not compared here. The call
                            // only closes the session and checks the status byte.
                            this.SendSecEnd(ref hostCrc);

                            // Progress is set to the fraction of sub-files finished, replacing the
                            // per-region increments.
                            this.progress = (byte)((double)(i + 1) / (double)this.filesToFlash.Count * 100);

                            // A pass is reported only when every region compared equal.
                            if (isVerifyOk)
                            {
                                this.OnProgress(new FlashProgressEventArgs("Result: OK", this.progress));
                                Tracer<Flash>.WriteInformation("Result: OK");
                            }
                            else
                            {
                                this.OnProgress(new FlashProgressEventArgs("Result: Failed", this.progress));
                                // The paths are reported even if these files existed before this
                                // run, because later mismatches append to them.
                                this.OnProgress(new FlashProgressEventArgs(string.Format("Data in files:\n{0}\n{1}", path + "_CorruptedDataBlocks.bin", path + "_CorrectDataBlocks.bin"), this.progress));
                                Tracer<Flash>.WriteInformation("Result: Failed");
                                Tracer<Flash>.WriteInformation("File created: " + path + "_CorruptedDataBlocks.bin");
                                Tracer<Flash>.WriteInformation("File created: " + path + "_CorrectDataBlocks.bin");
                            }
                        }
                    }
                }
            }
            catch (Protocol332.Protocol332Exception ex)
            {
                // Protocol 3.32 is not initialized
                this.protocol332.Uninitialize();
                // A protocol error discards the session as in Program. Side files already written
                // stay on disk.
                this.protocol332 = null;
                throw new FlashException("Failed to verify flash", ex);
            }
        }

        /// <summary>
        /// Creates the flash file.
        /// </summary>
        /// <param name="targetPath">Target path</param>
        /// <exception cref="InvalidOperationException">Program is called illegally.</exception>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        public void FlashCreateFile(string targetPath)
        {
            // The container is copied beside the target path, and each loadmap region of the copy
            // is overwritten with the bytes read from the device, which rebuilds the container
            // from flash contents.
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Flash create file", this.progress));

            if (this.filesToFlash.Count < 1)
            {
                // Same precondition as FlashVerify: files must have been set first.
                Tracer<Flash>.WriteError("No files to verify flash against. User must set some files first.");
                throw new InvalidOperationException("No files to verify flash against. User must set some files first.");
            }

            if (targetPath.EndsWith("\\"))
            {
                // Only one trailing backslash is removed before "\" is added back, which avoids a
                // doubled separator.
                targetPath = targetPath.Remove(targetPath.LastIndexOf('\\'));
            }

            // The session check follows the path cleanup. Nothing is copied without a live
            // session.
            if (this.protocol332 == null)
            {
                // Programming can't proceed without protocol
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            // This map is keyed by container path and records which containers were already copied
            // in this run. Later sub-files of the same container then patch the copy that exists
            // instead of copying it again.
            Dictionary<string, bool> fileCreated = new Dictionary<string, bool>();

            try
            {
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    // File from file list
                    var file = this.filesToFlash.ElementAt(i);

                    this.OnProgress(new FlashProgressEventArgs("Re-creating subfile " + file.FileName, this.progress));
                    Tracer<Flash>.WriteInformation(
                        "File {0} with toc index {1}, memory class {2}, path {3}",
                        new object[] { file.FileName, file.TocIndex, file.MemoryClass.ToString(), file.Path });

                    // The output name is the container file name plus "_Restored.bin". For
                    // example, target "D:\t" and container "a\img" give "D:\t\img_Restored.bin".
                    string path = targetPath + "\\" + Path.GetFileName(file.Path) + "_Restored.bin";
                    // Only the first sub-file of each container triggers the copy. Later ones
                    // reuse the copy so that earlier patches are kept.
                    if (!fileCreated.ContainsKey(file.Path) || !fileCreated[file.Path])
                    {
                        fileCreated.Add(file.Path, true);
                        // An existing file with that name is overwritten, so each run starts from
                        // the original container bytes.
                        File.Copy(file.Path, path, true);
                    }

                    // FileParser to parse meaningfull information from file.
                    using (IfxFileParser fileParser = new IfxFileParser(file.Path))
                    {
                        // Get options (Fiasco pathfinder,UsePreErase,EraseWholeFlash, ...)
                        FiascoPathfinderOptions options = fileParser.GetOptions();
                        this.protocol332.CommunicationTimeout = options.TimeoutComm;

                        // Get Generic header
                        GenericHeader genericHeader = fileParser.GetGenericHeader(0);

                        // Site memory map dependent commands.
                        uint handlingFlags = 0;
                        this.SetHandlingFlags(genericHeader, ref handlingFlags, options, file);

                        // Without the loadmap bit this sub-file is skipped, but its copy made
                        // above still exists unchanged.
                        if ((handlingFlags & 0x10) != 0x10)
                        {
                            Tracer<Flash>.WriteInformation("Handling loadmaps not wanted");
                        }
                        else
                        {
                            // Map must change or can be accepted
                            if (!genericHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                            {
                                // The memory map must match the reference header before the device
                                // is asked for any data.
                                throw new FlashException("Memory maps are not the same");
                            }

                            // Get security (loadmaps)
                            genericHeader.Security = fileParser.GetSecurity(file.TocIndex);

                            // Read the data from phone
                            // Loop thru all 8 regions.
                            this.SendSecStart(genericHeader.Security);
                            
                            // Regions are read in index order until the first unused or
                            // zero-address slot. Each region is patched into the copy before the
                            // next one is read.
                            for (uint loadmapIndex = 0; loadmapIndex < 8; loadmapIndex++)
                            {
                                List<byte> dataFromPhone = new List<byte>();

                                // Not used or start address zero, ignore
                                if (genericHeader.Security.LoadMap[(int)loadmapIndex].UsedLength == 0 || genericHeader.Security.LoadMap[(int)loadmapIndex].StartAddress == 0)
                                {
                                    // A break here leaves every later region of the copy with the
                                    // container's original bytes.
                                    break;
                                }

                                this.OnProgress(new FlashProgressEventArgs(string.Format("Loadmap {0}", loadmapIndex), this.progress));
 
                                // Passing null tells ReadLoadmapFromPhoneAndFile to skip reading
                                // the container, because only the device data is needed here.
                                List<byte> dataFromFile = null;
                                this.ReadLoadmapFromPhoneAndFile(loadmapIndex, genericHeader.Security.LoadMap[(int)loadmapIndex], fileParser, ref dataFromFile, ref dataFromPhone, file.TocIndex);
                                // FileMode.Open requires the copy made above to exist. The file is
                                // reopened for every region and closed again after the write.
                                BinaryWriter writer = new BinaryWriter(File.Open(path, FileMode.Open));
                                // The data offset comes from the container's download record for
                                // this TOC index and region, the same record Program writes from.
                                uint offset = fileParser.GetDowloadData(file.TocIndex, loadmapIndex).DataOffset;
                                // GetFileOffset converts the record's data offset into a position
                                // in the container file. The device bytes land exactly where the
                                // region's payload sits in the copy.
                                writer.Seek((int)fileParser.GetFileOffset(offset), SeekOrigin.Begin);
                                // Exactly UsedLength bytes are written, so the rest of the
                                // container, including headers and other regions, keeps its
                                // original bytes.
                                writer.Write(dataFromPhone.ToArray());
                                writer.Close();

                                // The progress step matches FlashVerify: 100/(8 × file count),
                                // truncated.
                                this.progress += (byte)(1.0 / (8 * this.filesToFlash.Count) * 100);
                            }

                            ushort hostCrc = 0;
                            // The returned checksum is ignored. The call ends the security session
                            // and checks the status byte.
                            this.SendSecEnd(ref hostCrc);

                            this.progress = (byte)((double)(i + 1) / (double)this.filesToFlash.Count * 100);

                            this.OnProgress(new FlashProgressEventArgs("File creation finished.", this.progress));
                            this.OnProgress(new FlashProgressEventArgs(string.Format("File created: {0}", path), this.progress));
                        }
                    }
                }
            }
            catch (Protocol332.Protocol332Exception ex)
            {
                // Protocol 3.32 is not initialized
                this.protocol332.Uninitialize();
                this.protocol332 = null;
                throw new FlashException("Failed to verify flash", ex);
            }
        }

        /// <summary>
        /// Creates the flash data file.
        /// </summary>
        /// <param name="targetPath">Target path</param>
        /// <exception cref="InvalidOperationException">Program is called illegally.</exception>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        public void FlashCreateDataFile(string targetPath)
        {
            // Instead of a container copy, this writes the raw bytes of every used region of every
            // sub-file into one "_data.bin" file per container name, one region after another.
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Flash create data file", this.progress));

            if (this.filesToFlash.Count < 1)
            {
                // Same precondition as the other read-back methods.
                Tracer<Flash>.WriteError("No files to verify flash against. User must set some files first.");
                throw new InvalidOperationException("No files to verify flash against. User must set some files first.");
            }

            if (targetPath.EndsWith("\\"))
            {
                // One trailing backslash is dropped before the separator is re-added.
                targetPath = targetPath.Remove(targetPath.LastIndexOf('\\'));
            }

            if (this.protocol332 == null)
            {
                // Programming can't proceed without protocol
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            // Keyed by container path. It decides whether the next region write creates the data
            // file or appends to it.
            Dictionary<string, bool> fileCreated = new Dictionary<string, bool>();

            try
            {
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    // File from file list
                    var file = this.filesToFlash.ElementAt(i);

                    this.OnProgress(new FlashProgressEventArgs("Re-creating subfile " + file.FileName, this.progress));
                    Tracer<Flash>.WriteInformation(
                        "File {0} with toc index {1}, memory class {2}, path {3}",
                        new object[] { file.FileName, file.TocIndex, file.MemoryClass.ToString(), file.Path });

                    // All sub-files of a container write to this single file. There are no
                    // addresses or lengths between regions, so its layout follows region order
                    // alone.
                    string path = targetPath + "\\" + Path.GetFileName(file.Path) + "_data.bin";

                    // FileParser to parse meaningfull information from file.
                    using (IfxFileParser fileParser = new IfxFileParser(file.Path))
                    {
                        // Get options (Fiasco pathfinder,UsePreErase,EraseWholeFlash, ...)
                        FiascoPathfinderOptions options = fileParser.GetOptions();
                        this.protocol332.CommunicationTimeout = options.TimeoutComm;

                        // Get Generic header
                        GenericHeader genericHeader = fileParser.GetGenericHeader(0);

                        // Site memory map dependent commands.
                        uint handlingFlags = 0;
                        this.SetHandlingFlags(genericHeader, ref handlingFlags, options, file);

                        // A sub-file without loadmap handling adds nothing to the data file.
                        if ((handlingFlags & 0x10) != 0x10)
                        {
                            Tracer<Flash>.WriteInformation("Handling loadmaps not wanted");
                        }
                        else
                        {
                            // Map must change or can be accepted
                            if (!genericHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                            {
                                // The memory map must match the reference header.
                                throw new FlashException("Memory maps are not the same");
                            }

                            // Get security (loadmaps)
                            genericHeader.Security = fileParser.GetSecurity(file.TocIndex);

                            // Read the data from phone
                            // Loop thru all 8 regions.
                            this.SendSecStart(genericHeader.Security);
                            
                            // Regions are appended in index order until the first unused or
                            // zero-address slot.
                            for (uint loadmapIndex = 0; loadmapIndex < 8; loadmapIndex++)
                            {
                                List<byte> dataFromPhone = new List<byte>();

                                // Not used or start address zero, ignore
                                if (genericHeader.Security.LoadMap[(int)loadmapIndex].UsedLength == 0 || genericHeader.Security.LoadMap[(int)loadmapIndex].StartAddress == 0)
                                {
                                    // Regions after the first gap are never read, so they never
                                    // appear in the data file.
                                    break;
                                }

                                this.OnProgress(new FlashProgressEventArgs(string.Format("Loadmap {0}", loadmapIndex), this.progress));
                                List<byte> dataFromFile = null;
                                // A null file list means only device data is collected.
                                this.ReadLoadmapFromPhoneAndFile(loadmapIndex, genericHeader.Security.LoadMap[(int)loadmapIndex], fileParser, ref dataFromFile, ref dataFromPhone, file.TocIndex);
                                BinaryWriter writer = null;
                                // The first region of a container in this run truncates or creates
                                // the file. Every later region, including regions of that
                                // container's other sub-files, is appended.
                                if (!fileCreated.ContainsKey(file.Path) || !fileCreated[file.Path])
                                {
                                    fileCreated.Add(file.Path, true);
                                    writer = new BinaryWriter(File.Create(path));
                                }
                                else
                                {
                                    writer = new BinaryWriter(File.Open(path, FileMode.Append));
                                }

                                // Exactly UsedLength bytes per region are written. For example,
                                // regions of 0x1000 and 0x800 bytes produce a 0x1800-byte file.
                                writer.Write(dataFromPhone.ToArray());
                                writer.Close();

                                // Progress advances by the same truncated per-region step as the
                                // other read-back methods.
                                this.progress += (byte)(1.0 / (8 * this.filesToFlash.Count) * 100);
                            }

                            ushort hostCrc = 0;
                            // The checksum is not compared. The call only closes the session.
                            this.SendSecEnd(ref hostCrc);

                            this.progress = (byte)((double)(i + 1) / (double)this.filesToFlash.Count * 100);

                            this.OnProgress(new FlashProgressEventArgs("Data file creation finished", this.progress));
                            this.OnProgress(new FlashProgressEventArgs(string.Format("File created: {0}", path), this.progress));
                        }
                    }
                }
            }
            catch (Protocol332.Protocol332Exception ex)
            {
                // Protocol 3.32 is not initialized
                this.protocol332.Uninitialize();
                this.protocol332 = null;
                throw new FlashException("Failed to verify flash", ex);
            }
        }
        
        /// <summary>
        /// Reads loadmap from phone and file
        /// </summary>
        /// <param name="loadMapIndex">loadmap index</param>    
        /// <param name="region">region</param>    
        /// <param name="fileParser">if file parser</param>
        /// <param name="dataFromFile">data from file, can be null</param>
        /// <param name="dataFromPhone">data from phone</param>
        /// <param name="uid">uid</param>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void ReadLoadmapFromPhoneAndFile(uint loadMapIndex, Security.Region region, IfxFileParser fileParser, ref List<byte> dataFromFile, ref List<byte> dataFromPhone, uint uid)
        {
            // The read address is set once, and each block request then continues from where the
            // previous one stopped. The chunk requests below therefore read the region
            // sequentially.
            Tracer<Flash>.WriteInformation(
                "Start to read from loadmap from address 0x{0:X08}, length {1} bytes",
                region.StartAddress,
                region.UsedLength);

            // Read data from phone
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashSetReadAddress, BitConverter.GetBytes(region.StartAddress), 2);

            // The chunk size is the negotiated package size in kilobytes. 255 gives 261120 bytes,
            // and a package size of 0 falls back to 16 KB.
            int comSize = this.protocol332.Settings.Capabilities.PackageSize * 1024;
            if (comSize == 0)
            {
                comSize = 16 * 1024;
            }

            Tracer<Flash>.WriteInformation(
                "Read using {0} bytes as chunk length",
                comSize);

            int lenToRead = (int)region.UsedLength;
            // For example, a 600000-byte region read in 261120-byte chunks takes requests of
            // 261120, 261120 and 77760 bytes.
            while (lenToRead > 0)
            {
                // The last chunk is shortened so the total read never goes past UsedLength.
                int curRead = lenToRead > comSize ? comSize : lenToRead;
                // Each request carries the chunk length as a 4-byte value in BitConverter byte
                // order and expects that many bytes back. The bytes are appended to the caller's
                // list, so the list must start empty.
                dataFromPhone.AddRange(this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashReadBlock, BitConverter.GetBytes(curRead), curRead));
                lenToRead -= curRead;
            }

            // Read some data from file 
            if (dataFromFile != null)
            {
                // Get offset to download data.
                DownloadData dlData = fileParser.GetDowloadData(uid, loadMapIndex);
                // The container bytes come from the region's download record for this TOC index,
                // UsedLength bytes long, matching the device read byte for byte.
                dataFromFile.AddRange(fileParser.GetDataFromOffset(dlData.DataOffset, region.UsedLength));
            }
        }

        /// <summary>
        /// Compares data from phone with data from file.
        /// </summary>
        /// <param name="loadMap"> loadmap region</param>
        /// <param name="filepath">file path</param>   
        /// <param name="dataFromFile">data from file</param>
        /// <param name="dataFromPhone">data from phone</param>
        /// <param name="fileCreated">File created flag</param>
        /// <returns>true, if compare is ok. false is failed</returns>
        private bool CompareDataFromPhoneAndFile(Security.Region loadMap, string filepath, List<byte> dataFromFile, List<byte> dataFromPhone, ref Dictionary<string, bool> fileCreated)
        {
            // The same chunk size as the reads is used, so each reported mismatch block lines up
            // with one device read request.
            int lenToRead = (int)loadMap.UsedLength;
            bool isNewFile = true;
            FileStream stuff = null;
            FileStream correct = null;
            bool ret = true;

            // The fallback for a zero package size must match ReadLoadmapFromPhoneAndFile,
            // otherwise the chunk boundaries would differ.
            int comSize = this.protocol332.Settings.Capabilities.PackageSize * 1024;

            if (comSize == 0)
            {
                comSize = 16 * 1024;
            }

            // This walks both lists from the front: the current chunk starts at Count minus the
            // bytes still left. Both lists must be exactly UsedLength long.
            while (lenToRead > 0)
            {
                int curRead = lenToRead > comSize ? comSize : lenToRead;

                // For example, with Count 600000 and lenToRead 338880, the chunk starts at 261120.
                // The range is taken as a copy, so the header bytes inserted below do not change
                // the source lists.
                List<byte> f = dataFromFile.GetRange((int)dataFromFile.Count - lenToRead, curRead);
                List<byte> p = dataFromPhone.GetRange((int)dataFromPhone.Count - lenToRead, curRead);

                // Data is different
                if (!f.SequenceEqual(p))
                {
                    // Any mismatching chunk fails the region, but scanning continues so every bad
                    // chunk is recorded.
                    ret = false;

                    // Unsigned int is four bytes
                    uint addr = loadMap.StartAddress + (uint)dataFromFile.Count - (uint)lenToRead;

                    // Put address to the beginning of the data
                    f.InsertRange(0, new List<byte>(BitConverter.GetBytes(addr).Reverse()));
                    // Each record starts with the chunk's flash address as 4 bytes in reversed
                    // BitConverter order, which is big-endian on a little-endian host. For
                    // example, address 0x00401000 is written as 00 40 10 00.
                    p.InsertRange(0, new List<byte>(BitConverter.GetBytes(addr).Reverse()));

                    // Put size after the address
                    f.InsertRange(4, new List<byte>(BitConverter.GetBytes(curRead).Reverse()));
                    // The chunk length follows in the same reversed order, making each record 8
                    // header bytes plus the chunk data.
                    p.InsertRange(4, new List<byte>(BitConverter.GetBytes(curRead).Reverse()));
                    
                    // The side files are opened once per region call, at its first mismatch, and
                    // stay open for the rest of the region.
                    if (isNewFile)
                    {
                        isNewFile = false;

                        // The first mismatching region for this base path in the run creates or
                        // truncates both files. Later regions and sub-files append, because the
                        // caller passes the same map each time.
                        if (!fileCreated.ContainsKey(filepath))
                        {
                            fileCreated.Add(filepath, true);
                            stuff = new FileStream(filepath + "_CorruptedDataBlocks.bin", FileMode.Create);
                            correct = new FileStream(filepath + "_CorrectDataBlocks.bin", FileMode.Create);
                        }
                        else
                        {
                            stuff = new FileStream(filepath + "_CorruptedDataBlocks.bin", FileMode.Append);
                            correct = new FileStream(filepath + "_CorrectDataBlocks.bin", FileMode.Append);
                        }
                        
                        // Corruption is announced once per region, not once per chunk.
                        this.OnProgress(new FlashProgressEventArgs("Corrupted data detected", this.progress));
                    }

                    // The corrupted-blocks file gets the device data and the correct-blocks file
                    // gets the container data. Both have identical headers, so their records line
                    // up one to one.
                    stuff.Write(p.ToArray(), 0, p.Count);
                    correct.Write(f.ToArray(), 0, f.Count);
                }
                
                // The remaining length shrinks by a whole chunk, so the next start offset moves
                // forward by the same amount.
                lenToRead -= curRead;
            }

            // When no chunk differed, no streams were opened and no side files are created for
            // this region.
            if (correct != null)
            {
                correct.Dispose();
            }

            if (stuff != null)
            {
                stuff.Dispose();
            }

            // True means every chunk matched. For a region of UsedLength 0 the loop never runs and
            // the result is true.
            return ret;
        }

        /// <summary>
        /// Raises the progress event
        /// </summary>
        /// <param name="e">Event arguments of event which will be passed to delegate</param>
        protected virtual void OnProgress(FlashProgressEventArgs e)
        {
            // Every progress step is logged even when nobody has subscribed to the event.
            Tracer<Flash>.WriteInformation("Progress information (" + e.ProgressPercentage + "): " + e.StatusText);
            if (this.Progress != null)
            {
                // Handlers run synchronously on the calling thread, so a slow handler delays the
                // flashing step that raised the event.
                this.Progress(this, e);
            }
        }

        /// <summary>
        /// Raises the Vpp switch request event.
        /// </summary>
        /// <param name="e">Event arguments of event which will be passed to delegate</param>
        protected virtual void OnSwitchVpp(SwitchVppArg e)
        {
            // Without a subscriber the voltage request is silently dropped, and flashing goes on
            // as if the supply had been switched.
            if (this.VppOn != null)
            {
                this.VppOn(this, e);
            }
        }

        /// <summary>
        /// Raises the toggle vbat event.
        /// </summary>
        protected virtual void OnToggleVbat()
        {
            // The log line is written only when a handler is attached. Without one, the 10-second
            // wait in ToggleVbatAndWaitForDevice runs without any power change.
            if (this.ToggleVbat != null)
            {
                Tracer<Flash>.WriteInformation("Toggle VBAT");
                this.ToggleVbat(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Initializes Extended capabilities with capabilities read from IFX file.
        /// </summary>
        /// <param name="deviceExtCapabilities">
        /// Capabilities device returned as supported. 
        /// Deault values must only be changed to supported ones.
        /// </param>
        /// <returns>
        /// Initialized extended capabilities.
        /// </returns>
        private static Protocol332.ExtCapabilities InitializeExtCapabilities(Protocol332.ExtCapabilities deviceExtCapabilities)
        {
            // Set default values
            Protocol332.ExtCapabilities extCapabilities = new Protocol332.ExtCapabilities()
            {
                OosConfig = 0x1F,
                UsbHandlingFlags = 0x1
            };

            // Check what is supported by protocol and any setting is not set to value that is not supported.

            // Handling flags
            if ((extCapabilities.OosConfig & 0x1) != (deviceExtCapabilities.OosConfig & 0x1))
            {
                // The defaults have all five OosConfig bits set, so clearing each one that differs
                // from the device leaves the default ANDed with the device value. For example,
                // device 0x15 gives 0x1F & 0x15 = 0x15. Bits above 0x10 always come out zero.
                extCapabilities.OosConfig &= 0xFE; // 1111 1110
            }

            if ((extCapabilities.OosConfig & 0x2) != (deviceExtCapabilities.OosConfig & 0x2))
            {
                extCapabilities.OosConfig &= 0xFD; // 1111 1101
            }

            if ((extCapabilities.OosConfig & 0x4) != (deviceExtCapabilities.OosConfig & 0x4))
            {
                extCapabilities.OosConfig &= 0xFB; // 1111 1011
            }

            if ((extCapabilities.OosConfig & 0x8) != (deviceExtCapabilities.OosConfig & 0x8))
            {
                extCapabilities.OosConfig &= 0xF7; // 1111 0111
            }

            if ((extCapabilities.OosConfig & 0x10) != (deviceExtCapabilities.OosConfig & 0x10))
            {
                extCapabilities.OosConfig &= 0xEF; // 1110 1111
            }
            
            // Usb handling flags
            if ((extCapabilities.UsbHandlingFlags & 0x1) != (deviceExtCapabilities.UsbHandlingFlags & 0x1))
            {
                // The USB handling bit stays set only if the device also reports it.
                // SetHandlingFlags needs this bit for raw transfers, and DownloadSingle refuses to
                // write without them.
                extCapabilities.UsbHandlingFlags &= 0xFE; // 1111 1110
            }

            // Only OosConfig and UsbHandlingFlags are set in the result. No other field of the
            // device's extended capabilities is copied.
            return extCapabilities;
        }

        /// <summary>
        /// Initializes Capabilities with capabilities read from IFX file.
        /// </summary>
        /// <param name="deviceCapabilities">
        /// Capabilities device returned as supported. 
        /// Deault values must only be changed to supported ones.
        /// </param>
        /// <returns>
        /// Initialized capabilities.
        /// </returns>
        private static Protocol332.Capabilities InitializeCapabilities(Protocol332.Capabilities deviceCapabilities)
        {
            // Set default values
            Protocol332.Capabilities capabilities = new Protocol332.Capabilities()
            {
                ProtocolVersion = 0x03,	 // 3.32
                PackageSize = 255, // 255 kB
                CrcMethod = 0x1, // algorithmic,
                CrcType = 0x1, // CRC_CCITT
                SkipWrPackCnf = 0x1,
                Compression = 0x1, // CODING_NONE
                Flags = 0x1, // 1 = used, 0 = no used
                EraseSectorVerify = 0x0, // 1 = on, 0=off
                FlashDebug = 0x0, // 1 = on, 0=off
                ProtocolCrc = 0x1, // 1 = on, 0=off
                SkipErase = 0x0, // 1 = on, 0=off
                SkipWrPackCrc = 0x1, // 1 = on, 0=off
            };

            // Check what is supported by protocol and any setting is not set to value that is not supported.
            if (capabilities.PackageSize > deviceCapabilities.PackageSize)
            {
                // The package size becomes the smaller of 255 and the device value. A device
                // reporting 64 gives 64 KB chunks for reads and mismatch blocks.
                capabilities.PackageSize = deviceCapabilities.PackageSize;
            }

            if (capabilities.CrcMethod != deviceCapabilities.CrcMethod)
            {
                // Each setting is kept only when the device reports exactly the default value, and
                // otherwise falls back to 0. For example, a device CrcMethod of 2 gives 0, not 2.
                // SendSecEnd reads this value to size its reply.
                capabilities.CrcMethod = 0x0;
            }

            if (capabilities.SkipWrPackCnf != deviceCapabilities.SkipWrPackCnf)
            {
                // The same match-or-zero rule applies to the write-confirmation skip setting.
                capabilities.SkipWrPackCnf = 0x0;
            }

            if (capabilities.CrcType != deviceCapabilities.CrcType)
            {
                // A CrcType other than 1 turns on the checksum comparison in Download.
                capabilities.CrcType = 0x0;
            }

            if (capabilities.Compression != deviceCapabilities.Compression)
            {
                // Compression is turned off unless the device reports the same value as the
                // default.
                capabilities.Compression = 0x0;
            }

            if (capabilities.ProtocolCrc != deviceCapabilities.ProtocolCrc)
            {
                // Protocol CRC follows the same rule: kept on equal, zero otherwise.
                capabilities.ProtocolCrc = 0x0;
            }

            if (capabilities.SkipErase != deviceCapabilities.SkipErase)
            {
                // SkipErase defaults to 0, so it only stays 0 when the device agrees. A device
                // value of 1 still yields 0.
                capabilities.SkipErase = 0x0;
            }

            if (capabilities.SkipWrPackCrc != deviceCapabilities.SkipWrPackCrc)
            {
                // Same rule for skipping the per-package CRC.
                capabilities.SkipWrPackCrc = 0x0;
            }

            if (capabilities.EraseSectorVerify != deviceCapabilities.EraseSectorVerify)
            {
                // EraseSectorVerify is 0 by default and is forced to 0 on mismatch, so it always
                // ends up 0.
                capabilities.EraseSectorVerify = 0x0;
            }

            if ((capabilities.Flags & 0x1) != (deviceCapabilities.Flags & 0x1))
            {
                // Only bit 0 of Flags is negotiated. When it is cleared,
                // SetCapabilitiesAndInitializeProtocol skips extended-capability negotiation.
                capabilities.Flags &= 0xFE;
            }

            // ProtocolVersion is never compared here and always returns as 0x03. FlashDebug always
            // stays 0. The caller checks the device's own protocol version before calling this.
            return capabilities;
        }

        /// <summary>
        /// Toggles VBAT and waits for the device to appear.
        /// </summary>
        /// <param name="productServices">product services instance</param>
        /// <param name="id">connection id</param>
        /// <returns>true if toggle and wait is succesfull, otherwise false</returns>
        private bool ToggleVbatAndWaitForDevice(Nokia.Fuse.ProductServices productServices, Nokia.Fuse.ConnectionIdentifier id)
        {
            // A new event object is created for each call and stored in the field, because
            // OnProductPresenceChanged signals whichever event is current.
            this.deviceAppeared = new System.Threading.AutoResetEvent(false);

            // Event registration
            productServices.ProductPresenceChanged += new EventHandler<Nokia.Fuse.ProductPresenceEventArgs>(this.OnProductPresenceChanged);
            // The handler is attached before registering, so a presence notification sent right
            // after registration is not lost.
            productServices.RegisterToPresenceEvents(id);

            // Toggle Vbat
            this.OnToggleVbat();

            // Wait for the device to come back
            Tracer<Flash>.WriteInformation("Waiting device");
            // This waits up to 10000 ms. False means no presence-present event arrived in time.
            bool deviceAppeared = this.deviceAppeared.WaitOne(10000);

            // Cleanup
            productServices.UnregisterPresenceEvents(id);
            // Registration is dropped before the handler is detached, so no new presence
            // notifications are requested once the wait is over.
            this.deviceAppeared.Reset();

            // A new delegate for the same instance and method compares equal to the one attached
            // earlier, so this removes the subscription.
            productServices.ProductPresenceChanged -= new EventHandler<Nokia.Fuse.ProductPresenceEventArgs>(this.OnProductPresenceChanged);
            // The handle is closed after each wait. The next call creates a fresh one.
            this.deviceAppeared.Close();

            return deviceAppeared;
        }

        /// <summary>
        /// Called when the product's presence is changed.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="args">event args</param>
        private void OnProductPresenceChanged(object sender, Nokia.Fuse.ProductPresenceEventArgs args)
        {
            // If present, exit WaitOne() & stop counting
            if (args.ProductPresenceState == Nokia.Fuse.ProductPresenceState.Present)
            {
                // Only the present state releases the wait. Absence notifications during the power
                // cycle are ignored.
                this.deviceAppeared.Set();
            }
        }

        /// <summary>
        /// Get product identity
        /// </summary>
        /// <returns>product identity or null in error case</returns>
        private Nokia.Fuse.ProductIdentity GetProductIdentity()
        {
            Tracer<Flash>.WriteInformation("Get product identity.");
            
            // Attempt 1 swallows a presence or identity error, toggles power and retries. Attempt
            // 2 throws on any error or absence. So the method returns an identity or throws, with
            // at most one power toggle.
            for (int i = 1; i <= 2; i++)
            {
                try
                {
                    Nokia.Fuse.ConnectionIdentifier id = this.dracoFuseConnection.GetConnection().ConnectionIdentifier;
                    Nokia.Fuse.ProductServices prServices = this.dracoFuseConnection.GetProductServices();
                    Nokia.Fuse.ProductPresenceState state = prServices.ReadProductPresence(id);
                    // The identity is read only when the device reports itself present. Otherwise
                    // control falls through to the toggle or the final failure.
                    if (state == Nokia.Fuse.ProductPresenceState.Present)
                    {
                        return this.dracoFuseConnection.GetProductServices().ReadProductIdentity(
                            id,
                            Nokia.Fuse.ProductIdentityPart.All);
                    }
                }
                catch (Nokia.Fuse.FuseException ex)
                {
                    // An exception on the first attempt is dropped so the power toggle below can
                    // run. Only the second attempt turns it into a FlashException.
                    if (i == 2)
                    {
                        throw new FlashException("Connection to phone is faulty.", ex);
                    }
                }
                
                if (i < 2)
                {
                    // Toggle power
                    this.OnProgress(new FlashProgressEventArgs("Toggle device power", this.progress));
                    // A device that does not come back within 10 seconds ends the lookup at once
                    // instead of trying a second read.
                    if (!this.ToggleVbatAndWaitForDevice(this.dracoFuseConnection.GetProductServices(), this.dracoFuseConnection.GetConnection().ConnectionIdentifier))
                    {
                        throw new FlashException("Failed to detect device");
                    }
                }
                else
                {
                    // On the second attempt, absence without an exception also ends here, so the
                    // loop never falls through on its own.
                    throw new FlashException("Failed to detect device");
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Sends all needed information to phone.
        /// </summary>
        /// <param name="handlingFlags">handling flags to send</param>
        /// <param name="genHeader">Generic header</param>
        /// <param name="options">Fiasco pathfinder options</param>
        /// <param name="fileParser">File parser object</param>
        /// <param name="tocIndex">specific toc index</param>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void Download(uint handlingFlags, GenericHeader genHeader, FiascoPathfinderOptions options, IfxFileParser fileParser, uint tocIndex)
        {
            // The security block must be sent before any erase or write in this sub-file's
            // session. SendSecEnd below closes the session.
            this.SendSecStart(genHeader.Security);

            ushort checksum = 0;
            // The EEP bit (0x2) takes precedence over the loadmap bit (0x10). When neither is set,
            // only region 0 is written, from this sub-file's download record.
            if ((handlingFlags & 0x2) == 0x2)
            {
                // EEP is downloaded
                this.DownloadEep(handlingFlags, genHeader, options, fileParser, tocIndex, ref checksum);
            }
            else if ((handlingFlags & 0x10) == 0x10)
            {
                // Loadmap
                this.DownloadLoadmap(genHeader, handlingFlags, fileParser, tocIndex, ref checksum);
            }
            else
            {
                // Single (test module)
                DownloadData dlData = fileParser.GetDowloadData(tocIndex);

                // In the single-region path the address and length come from security region 0,
                // and the checksum stays 0.
                this.DownloadSingle(dlData.DataOffset, genHeader, 0, handlingFlags, fileParser);
            }

            ushort hostCrc = 0;
            // hostCrc changes only when the negotiated CRC method is 1. Otherwise it stays 0 for
            // the comparison below.
            this.SendSecEnd(ref hostCrc);

            // Data under test is ok, but checksum is not correct.
            if (hostCrc != checksum && this.protocol332.Settings.Capabilities.CrcType != 1)
            {
                // The check is skipped whenever the negotiated CrcType is 1. For example, with
                // CrcType 0, file CRCs 0x1234 and 0x00FF give 0x12CB, which must equal the value
                // the device returns.
                throw new FlashException(string.Format("Device provided checksum (0x{0:X04}) is not mathing one in file (0x{1:X04})", hostCrc, checksum));
            }
        }

        /// <summary>
        /// Downloads EP parameter user data
        /// </summary>
        /// <param name="handlingFlags">protocol handling flags</param>
        /// <param name="genHeader">generic header</param>
        /// <param name="options">fiasco pathfinder options</param>
        /// <param name="fileParser">reference to file parser</param>
        /// <param name="tocIndex">toc index</param>
        /// <param name="checksum">checksum</param>
        private void DownloadEep(uint handlingFlags, GenericHeader genHeader, FiascoPathfinderOptions options, IfxFileParser fileParser, uint tocIndex, ref ushort checksum)
        {
            // The EEP path patches a mode word for the checksum and then downloads the regions
            // through DownloadLoadmap.
            Tracer<Flash>.WriteInformation("Start download eep.");
            uint eepStart = 0x000000;
            uint userStartAddr = 0x000000;

            // The first memory-map entry of class 7 provides two things: its length, stored in
            // eepStart, and the offset of the mode word within the EEP image. For example, Start
            // 0x100000 and EepStartModeAddr 0x100040 give offset 0x40. Without such an entry both
            // stay 0.
            foreach (MemoryMap.MemoryMapEntry entry in genHeader.MemoryMap.Entry)
            {
                // 7 is static eep memclass
                if (entry.Class == 0x000007)
                {
                    eepStart = entry.Length;

                    userStartAddr = genHeader.MemoryMap.EepStartModeAddr - entry.Start;
                    break;
                }
            }

            // The download record is taken for the TOC index alone, with no region index.
            DownloadData dlData = fileParser.GetDowloadData(tocIndex);
            byte[] data;
            // EEP images larger than 0x40000 bytes (256 KB) are refused before anything is
            // written.
            if (eepStart <= 0x40000)
            {
                // LRNG.N03***00026HRA300-0 chapter 8.12
                data = fileParser.GetDataFromOffset(dlData.DataOffset, eepStart);
                // The 16-bit word currently at the mode offset, read in BitConverter order, is
                // XORed into the checksum first.
                checksum = (ushort)(checksum ^ BitConverter.ToUInt16(data, (int)userStartAddr));
                
                // Bit 0x20 is set by SetHandlingFlags when the EEP boot-test-mode option is on. It
                // selects the test value instead of the normal one.
                if ((handlingFlags & 0x20) == 0x20)
                {
                    // The low 16 bits of the chosen mode value are XORed in as well, so the
                    // expected checksum accounts for both the old word and the new one.
                    checksum = (ushort)(checksum ^ (ushort)genHeader.MemoryMap.TestModeValue);
                    Array.Copy(BitConverter.GetBytes(genHeader.MemoryMap.TestModeValue), 0, data, (int)userStartAddr, 2);
                }
                else
                {
                    checksum = (ushort)(checksum ^ (ushort)genHeader.MemoryMap.NormalModeValue);
                    Array.Copy(BitConverter.GetBytes(genHeader.MemoryMap.NormalModeValue), 0, data, (int)userStartAddr, 2);
                }

                // The regions are then downloaded from the container, with the patched mode word in
                // place of the file's word, and their CRCs are XORed into the same running checksum.
                this.eepModeWord = new byte[] { data[userStartAddr], data[userStartAddr + 1] };
                this.eepModeAddress = genHeader.MemoryMap.EepStartModeAddr;
                try
                {
                    this.DownloadLoadmap(genHeader, handlingFlags, fileParser, tocIndex, ref checksum);
                }
                finally
                {
                    this.eepModeWord = null;
                }
            }
            else
            {
                throw new FlashException("EEP size too large");
            }
        }

        /// <summary>
        /// Downloads all loadmaps under one generic header.
        /// </summary>
        /// <param name="genericHeader">Generic header</param>
        /// <param name="handlingFlags">handling flags</param>
        /// <param name="fileParser">IFX file parser</param>
        /// <param name="uid">Unique identifier</param>
        /// <param name="checksum">checksum</param>
        private void DownloadLoadmap(GenericHeader genericHeader, uint handlingFlags, IfxFileParser fileParser, uint uid, ref ushort checksum)
        {
            Tracer<Flash>.WriteInformation("Downloading loadmap");

            // All 8 slots are visited. Unlike the read-back loops, an unused slot is skipped with
            // continue, so later slots are still handled.
            for (uint loadmapIndex = 0; loadmapIndex < 8; loadmapIndex++)
            {
                // Benign abortion flag is reset before each load map erase/write: 
                // it has effect to the next erase/write operation only. 
                handlingFlags &= 0xFF7FFFFF;
                
                // A region of used length 0 holds no data. It is erased only if its image flags
                // mark it mandatory.
                if (genericHeader.Security.LoadMap[(int)loadmapIndex].UsedLength == 0)
                {
                    if ((genericHeader.Security.LoadMap[(int)loadmapIndex].ImageFlags & 0x80000000) != 0x80000000)
                    {
                        // Loadmap not in use and region is not mandatory, so do not erase
                        continue;
                    }
                    else
                    {
                        // Loadmap not in use but region is mandatory, so erase
                        handlingFlags |= 0x800000;
                        // With bit 0x800000 set, EraseSingle erases the full total length. For
                        // example, Start 0x200000 and TotalLength 0x10000 give an end address of
                        // 0x20FFFE.
                        Tracer<Flash>.WriteInformation("Erasing region {0}", loadmapIndex);
                        // The flags are passed by value and cleared again at the top of the next
                        // iteration, so the bit affects this erase only.
                        this.EraseSingle(loadmapIndex, genericHeader.Security, handlingFlags);
                    }
                }
                else
                {
                    Tracer<Flash>.WriteInformation("Loading region {0}", loadmapIndex);

                    // Download data from file
                    DownloadData dlData = fileParser.GetDowloadData(uid, loadmapIndex);
                    // Each used region is erased and written before the next index is processed.
                    this.DownloadSingle(dlData.DataOffset, genericHeader, loadmapIndex, handlingFlags, fileParser);

                    // Only the low 16 bits of the record's CRC are folded in, by XOR, so the order
                    // of the regions does not change the result.
                    checksum ^= (ushort)dlData.Crc;
                }
            }
        }

        /// <summary>
        /// Downloads one loadmap.
        /// </summary>
        /// <param name="dataOffset">Data offset</param>
        /// <param name="genericHeader">Generic header</param>
        /// <param name="loadMapIndex">Loadmap to download</param>
        /// <param name="handlingFlags">handling flags</param>
        /// <param name="fileParser">IFX file parser</param>        
        private void DownloadSingle(uint dataOffset, GenericHeader genericHeader, uint loadMapIndex, uint handlingFlags, IfxFileParser fileParser)
        {
            // Erase the destination
            Tracer<Flash>.WriteInformation("Download single loadmap");
            // The erase always comes before the write. Whether it is waited for depends on the
            // pre-erase bit 0x8. Otherwise the wait at the end of this method covers it.
            this.EraseSingle(loadMapIndex, genericHeader.Security, handlingFlags);

            // Send data
            if ((handlingFlags & 0x1) != 0x1)
            {
                // Bit 0x1 is set only when the device's negotiated USB handling flag allows raw
                // transfers. Without it nothing is written.
                throw new FlashException("Other file transfer modes than raw usb are not supported.");
            }
            else
            {
                this.OnProgress(new FlashProgressEventArgs("Downloading region " + loadMapIndex, this.progress));
                Tracer<Flash>.WriteInformation(
                    "Writing from file to flash in raw mode. Offset: {0}, address 0x{1:X08}, length {2}",
                    dataOffset,
                    genericHeader.Security.LoadMap[(int)loadMapIndex].StartAddress,
                    genericHeader.Security.LoadMap[(int)loadMapIndex].UsedLength);
                // The region's start address and used length from the security block decide where
                // the data goes and how much of it is written.
                this.RawFileWrite(genericHeader.Security.LoadMap[(int)loadMapIndex].StartAddress, dataOffset, genericHeader.Security.LoadMap[(int)loadMapIndex].UsedLength, fileParser);
            }

            // This polls the device until it reports that the erase or write has finished, so the
            // next region does not start while flash is busy.
            this.WaitEraseOrWriteEnd();
        }

        /// <summary>
        /// Sends commands for raw download and writes data until "length" is reached.
        /// </summary>
        /// <param name="address">Start address</param>
        /// <param name="offset">File offset</param>
        /// <param name="length">AmountOfBytes to write</param>
        /// <param name="fileParser">MinFlash file parser</param>
        private void RawFileWrite(uint address, uint offset, uint length, IfxFileParser fileParser)
        {
            // One address-set request and one length header are followed by the whole payload as
            // raw chunks. Only at the end is a single reply read.
            Tracer<Flash>.WriteInformation("Raw transfer");

            // The target address goes as 4 bytes in BitConverter order, and a 2-byte
            // acknowledgement is awaited before the length is sent.
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashSetAddress, BitConverter.GetBytes(address), 2);
            // The total length is announced without waiting for a reply, because the device then
            // expects the raw bytes right away.
            this.protocol332.Send(Protocol332.PackageType.ReqFlashWriteImageRaw, BitConverter.GetBytes(length));

            uint lenSent = 0;
            // Chunks are at most 1 MiB. For example, 2,500,000 bytes go as 1048576, 1048576 and
            // 402848.
            while (lenSent < length)
            {
                uint curLen;
                if ((length - lenSent) > MaxDataSizeForRawDownload)
                {
                    curLen = MaxDataSizeForRawDownload;
                }
                else
                {
                    curLen = length - lenSent;
                }

                // The file offset advances with the bytes already sent, so each chunk is read from
                // the container just before it goes out.
                byte[] data = fileParser.GetDataFromOffset(offset + lenSent, curLen);

                // While a static EEP is written, the chunk that holds the mode word carries the word
                // that DownloadEep patched, as the checksum assumes.
                if (this.eepModeWord != null && this.eepModeAddress >= address + lenSent && this.eepModeAddress + 2 <= address + lenSent + curLen)
                {
                    Array.Copy(this.eepModeWord, 0, data, this.eepModeAddress - address - lenSent, 2);
                }

                // Raw chunks carry no package header. The device counts the bytes against the
                // length announced above.
                this.protocol332.SendRaw(data);
                lenSent += curLen;
            }

            // One 4-byte reply closes the transfer after the last chunk. A length of 0 sends no
            // chunks but still waits for this reply.
            this.protocol332.Receive(Protocol332.PackageType.ReqFlashWriteImageRaw, 4);
        }

        /// <summary>
        /// Erases a region
        /// </summary>
        /// <param name="loadMapIndex">Loadmap index to be erased</param>
        /// <param name="security">Security object</param>
        /// <param name="handlingFlags">handling flags</param>
        private void EraseSingle(uint loadMapIndex, Security security, uint handlingFlags)
        {
            // The end address stays 0 only on the skip path, where no erase is sent.
            uint endAddress = 0;
            this.OnProgress(new FlashProgressEventArgs("Erasing region " + loadMapIndex, this.progress));
            Tracer<Flash>.WriteInformation("Erase single loadmap");

            // Check if the whole flash is already erased...
            if ((handlingFlags & 0x20000) == 0x20000)
            {
                // Bit 0x20000 means the whole flash was erased earlier by EraseDynEepAll, so
                // erasing the region again is skipped.
                Tracer<Flash>.WriteInformation("Everyhting is already erased.");
            }
            else
            {
                // Actual download erase concerns whole flash...
                if ((handlingFlags & 0x40000) == 0x40000 || (handlingFlags & 0x800000) == 0x800000)
                {
                    // With a forced whole-area erase (0x40000) or a mandatory empty region
                    // (0x800000), the end is start + total length − 2. For example, 0x100000 +
                    // 0x40000 − 2 gives 0x13FFFE.
                    endAddress = security.LoadMap[(int)loadMapIndex].StartAddress + security.LoadMap[(int)loadMapIndex].TotalLength - 0x000002;
                }
                else
                {
                    // Otherwise only the used part is erased. For example, Start 0x100000 and
                    // UsedLength 0x1234 give end 0x101232. The erase that follows waits for
                    // completion only when the pre-erase bit 0x8 is set.
                    endAddress = security.LoadMap[(int)loadMapIndex].StartAddress + security.LoadMap[(int)loadMapIndex].UsedLength - 2;
                }

                // Erase
                this.EraseArea(security.LoadMap[(int)loadMapIndex].StartAddress, endAddress, (handlingFlags & 0x8) == 0x8);
            }
        }

        /// <summary>
        /// Erases the dynamic eep memory region.
        /// </summary>
        /// <param name="handlingFlags">handling flags</param>
        /// <param name="genericHeader">Generic header</param>
        /// <param name="options">fiasco pathfinder options</param>
        private void CondDynEepErase(uint handlingFlags, GenericHeader genericHeader, FiascoPathfinderOptions options)
        {
            // Erase whole dyneep
            if ((handlingFlags & 0x20000) == 0x20000)
            {
                // Whole-flash erase takes precedence over the dynamic EEP erase when both bits are
                // set.
                this.OnProgress(new FlashProgressEventArgs("Erasing all dyn eep...", this.progress));
                this.EraseDynEepAll(handlingFlags, genericHeader);
            }
            else if ((handlingFlags & 0x00000800) == 0x00000800)
            {
                this.OnProgress(new FlashProgressEventArgs("Erasing dyn eep...", this.progress));
                // Bit 0x800 is set for code-class files when the boot mode is not 0xCC. It erases
                // the class-6 area of the memory map.
                this.EraseDynEep(handlingFlags, genericHeader);
            }
            else
            {
                // When neither bit is set, no erase is sent and no security session is opened for
                // it.
                Tracer<Flash>.WriteInformation("No valid erase reason. Erase dyn eep skipped.");
            }
        }
        
        /// <summary>
        /// Sends security start command.
        /// </summary>
        /// <param name="security">security object with all relevant information</param>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void SendSecStart(Security security)
        {
            // Every erase or write sequence begins with this request and must end with SendSecEnd.
            Tracer<Flash>.WriteInformation("Send sec start");

            // The security block's bytes form the payload, and a 2-byte acknowledgement is
            // awaited.
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqSecStart, security.Value, 2);
        }
        
        /// <summary>
        /// Erases whole dyn eep.
        /// </summary>
        /// <param name="handlingFlags">handling flags</param>
        /// <param name="genHeader">generic header</param>
        private void EraseDynEepAll(uint handlingFlags, GenericHeader genHeader)
        {
            // A new security block is built just for this erase, so the file's own block is left
            // untouched.
            Security eraseSec = new Security();
            uint start, end;

            // The branch follows the reference header's flash technology: 0 takes the first
            // branch, anything else the second.
            if (this.refFileGenericHeader.Hardware.FlashTechnology == 0x0)
            {
                // NAND region
                start = 0x40000000;
                // The end address is derived from the erase size that GetFlashId summed up, so
                // SetToFlashMode must have run. For example, an erase size of 0x08000000 gives
                // 0x40000000 + 0x08000000 − 2 = 0x47FFFFFE.
                end = 0x40000000 + this.eraseSize - 0x2;
                // A single region covering the whole address range is declared for this session.
                eraseSec.LoadMap.Add(new Security.Region() { ImageFlags = 0x0, StartAddress = 0x00000000, TotalLength = 0xFFFFFFFF, UsedLength = 0xFFFFFFFF });
            }
            else
            {
                // NOR region
                start = 0;
                // The end becomes 0xFFFFFFFE only when both bits 0x20000 and 0x80000 are set.
                // Otherwise it is 0xFFFFFFFF.
                if ((handlingFlags & 0xA0000) == 0xA0000)
                {
                    end = 0xFFFFFFFE;
                }
                else
                {
                    end = 0xFFFFFFFF;
                }

                // The first class-6 memory-map entry becomes the session's region. Its total and
                // used lengths are set to Start + Length − 2. Without such an entry the block has
                // no regions.
                foreach (MemoryMap.MemoryMapEntry mmEntry in genHeader.MemoryMap.Entry)
                {
                    if (mmEntry.Class == 0x000006)
                    {
                        eraseSec.LoadMap.Add(new Security.Region() { ImageFlags = 0x0, StartAddress = mmEntry.Start, TotalLength = mmEntry.Start + mmEntry.Length - 0x000002, UsedLength = mmEntry.Start + mmEntry.Length - 0x00000002 });
                        break;
                    }
                }
            }

            // The session is opened with the synthetic block, the range is erased and waited for,
            // and the session is closed. The device checksum is not checked.
            this.SendSecStart(eraseSec);
            this.EraseArea(start, end, true);
            ushort hostCrc = 0;
            this.SendSecEnd(ref hostCrc);
        }

        /// <summary>
        /// Erases the dynamic eep.
        /// </summary>
        /// <param name="handlingFlags">handling flags</param>
        /// <param name="genHeader">generic header</param>
        private void EraseDynEep(uint handlingFlags, GenericHeader genHeader)
        {
            // Both addresses stay 0 if the memory map has no class-6 entry, and region 0 of the
            // security block is then left as it is.
            uint start = 0;
            uint end = 0;

            // A copy of the header's security block, so that region 0 is rewritten for the erase
            // only; Program later hands the same header to Download.
            Security eraseSec = new Security(genHeader.Security.Value.ToArray());

            foreach (MemoryMap.MemoryMapEntry mmEntry in genHeader.MemoryMap.Entry)
            {
                if (mmEntry.Class == 0x000006)
                {
                    // Region 0 must already exist in the loaded security block. Its fields are set
                    // to cover the class-6 area.
                    eraseSec.LoadMap.ElementAt(0).ImageFlags = 0x0;
                    eraseSec.LoadMap.ElementAt(0).StartAddress = mmEntry.Start;
                    eraseSec.LoadMap.ElementAt(0).TotalLength = mmEntry.Start + mmEntry.Length - 0x000002;
                    eraseSec.LoadMap.ElementAt(0).UsedLength = mmEntry.Start + mmEntry.Length - 0x00000002;
                    start = mmEntry.Start;
                    // For example, Start 0x00F00000 and Length 0x100000 give end 0x00FFFFFE, the
                    // same value written into region 0's lengths above.
                    end = mmEntry.Start + mmEntry.Length - 2;
                    break;
                }
            }
            
            // The erase gets its own session and is waited for, so it has finished before the
            // file's download session opens.
            this.SendSecStart(eraseSec);
            this.EraseArea(start, end, true);
            ushort hostCrc = 0;
            this.SendSecEnd(ref hostCrc);
        }

        /// <summary>
        /// Sends erase area command and waits for erase end.
        /// </summary>
        /// <param name="startAddress">Start address</param>
        /// <param name="endAddress">End address</param>
        /// <param name="waitEraseEnd">waitEraseEnd</param>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void EraseArea(uint startAddress, uint endAddress, bool waitEraseEnd)
        {
            // The payload is 8 bytes: the start address and then the end address, each 4 bytes in
            // BitConverter order.
            List<byte> data = BitConverter.GetBytes(startAddress).ToList();
            data.AddRange(BitConverter.GetBytes(endAddress).ToList());
            // The logged size is just end minus start, without adjustment.
            Tracer<Flash>.WriteInformation("Erasing {0}bytes. Address range: 0x{1:X8} - 0x{2:X8}", endAddress - startAddress, startAddress, endAddress);

            // The device acknowledges the start of the erase with 2 bytes. The erase itself may
            // still be running afterwards.
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashEraseStart, data.ToArray(), 2);

            // When the wait is skipped, the caller must poll WaitEraseOrWriteEnd later, as
            // DownloadSingle does after writing.
            if (waitEraseEnd)
            {
                this.WaitEraseOrWriteEnd();
            }
        }

        /// <summary>
        /// Sends flash_write_end to indicate that all regions are written.
        /// </summary>
        /// <param name="checksum">checksum</param>
        /// <exception cref="FlashException">Flashing to flashmode fails</exception>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void SendSecEnd(ref ushort checksum)
        {
            Tracer<Flash>.WriteInformation("Send sec end");

            // With algorithmic CRC method the checksum is appended to the response.
            int checksumLen = 2;
            // With CRC method 1 the reply carries 2 extra bytes holding the device checksum, so 4
            // bytes are expected instead of 2.
            if (this.protocol332.Settings.Capabilities.CrcMethod == 1)
            {
                checksumLen = 4;
            }
            
            // The request payload is two zero bytes.
            byte[] signoff = new byte[] { 0x00, 0x00 };

            byte[] secEndRead = this.protocol332.SendAndReceive(Protocol332.PackageType.ReqSecEnd, signoff, checksumLen);
            // A first reply byte other than 1 fails the whole operation. Program treats this like
            // any other flashing error.
            if (secEndRead.ElementAt(0) != 0x1)
            {
                throw new FlashException("Operation failed. ReqSecEnd reported error.");
            }

            if (this.protocol332.Settings.Capabilities.CrcMethod == 1)
            {
                // The checksum is read from reply bytes 2 and 3 in BitConverter order. For any
                // other CRC method the caller's value is left unchanged, which is 0 at every call
                // site.
                checksum = BitConverter.ToUInt16(secEndRead, 2);
            }
        }

        /// <summary>
        /// Waits for erase or write to end.
        /// </summary>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void WaitEraseOrWriteEnd()
        {
            // The reply buffer starts zeroed, so the loop condition holds and the device is polled
            // at least once.
            byte[] respFlashEraseCheckPacket = new byte[6];
            byte[] readFlashEraseData = new byte[2];

            Tracer<Flash>.WriteInformation("Wait for erase or write end.");

            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();

            // Polling continues until the first reply byte is nonzero, with a 100 ms pause between
            // requests. The loop itself has no limit, and only a failing request ends it early.
            while (respFlashEraseCheckPacket[0] == 0x00)
            {
                // Each poll sends two zero bytes and expects a 6-byte reply, of which only the
                // first byte is inspected.
                respFlashEraseCheckPacket = this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashEraseCheck, readFlashEraseData, 6);
                if (respFlashEraseCheckPacket[0] == 0x00)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Sets protocol handling flags.
        /// </summary>
        /// <param name="genHeader">generic header</param>
        /// <param name="handlingFlags">handling flags to set</param>
        /// <param name="options">Fiasco pathfinder options</param>
        /// <param name="entry">Fiasco pathfinder file entry</param>   
        private void SetHandlingFlags(GenericHeader genHeader, ref uint handlingFlags, FiascoPathfinderOptions options, IfxEntry entry)
        {
            // The flag bits used in this class work as follows. 0x1 enables raw transfer, 0x2
            // selects the EEP path, 0x8 makes erases wait, and 0x10 selects the loadmap path. 0x20
            // selects EEP test mode, 0x800 erases the dynamic EEP, 0x20000 erases the whole flash,
            // and 0x40000 erases full region lengths. Only an exact magic match sets 0x10, and
            // without it Download writes region 0 alone.
            if (genHeader.Security.LoadMagic == 0x01FEDABE)
            {
                handlingFlags |= 0x10;
            }

            if ((this.protocol332.Settings.ExtCapabilities.UsbHandlingFlags & 0x1) == 0x1)
            {
                // Raw transfer is allowed only when the negotiated extended capabilities keep USB
                // handling bit 0.
                handlingFlags |= 0x1;
            }

            if ((this.protocol332.Settings.ExtCapabilities.UsbHandlingFlags & 0x1) == 0x1 && options.UsePreErase == 0x1)
            {
                // Pre-erase needs both the USB flag and the file option. With it, every region
                // erase is waited for before the write starts.
                handlingFlags |= 0x8;
            }

            switch (entry.MemoryClass)
            {
                // DCOP NOR flash
                case MemoryClass.CodeClass:
                    // For code-class files, whole-flash erase applies only when an erase-all
                    // option is on and the reference flash technology is 0. Otherwise the dynamic
                    // EEP erase is requested unless the boot mode is 0xCC.
                    if ((options.EraseWholeFlash == 0x1 || options.EraseAllInclBadBlocks == 0x1) && this.refFileGenericHeader.Hardware.FlashTechnology == 0x0)
                    {
                        handlingFlags |= 0x000000020000;
                    }
                    else if (this.bootMode != 0xCC)
                    {
                        handlingFlags |= 0x00000800;
                    }

                    if (options.ForceWholeAreaErase == 0x1)
                    {
                        // With this bit, EraseSingle uses each region's total length instead of
                        // its used length.
                        handlingFlags |= 0x00040000;
                    }

                    break;
                
                // The three boot-core classes share the same rules.
                case MemoryClass.BootCorePsiClass:
                case MemoryClass.BootCoreSlbClass:
                case MemoryClass.BootCoreEblClass:
                    if (options.ForceWholeAreaErase == 0x1)
                    {
                        handlingFlags |= 0x00040000;
                    }

                    // DCOP NAND flash
                    if ((options.EraseWholeFlash == 0x1 || options.EraseAllInclBadBlocks == 0x1) && this.refFileGenericHeader.Hardware.FlashTechnology != 0x0)
                    {
                        // For these classes the whole-flash bit depends on the flash technology
                        // being non-zero, the opposite of the code-class rule.
                        handlingFlags |= 0x00020000;
                    }

                    break;
                
                case MemoryClass.StatEepClass:
                    if (options.EepDlBootTestMode == 0x1)
                    {
                        // In boot-test mode DownloadEep uses TestModeValue instead of
                        // NormalModeValue.
                        handlingFlags |= 0x20;
                    }
                    
                    // Every static EEP file takes the EEP download path, whatever the loadmap bit
                    // says.
                    handlingFlags |= 0x2;
                    break;

                // No erase reason to add here, available just for completeness purposes
                case MemoryClass.CustClass:
                case MemoryClass.StaticFfsClass:
                case MemoryClass.DynamicFfsClass:
                case MemoryClass.DspSwClass:
                case MemoryClass.RootDiskClass:
                case MemoryClass.CustDiskClass:
                case MemoryClass.UserDiskClass:
                    // These classes leave the flags as set by the common checks above.
                    break;

                default:
                    // An unlisted memory class aborts the current operation before any erase or
                    // read for that file.
                    throw new FlashException("Could not find suitable memory class");
            }
        }

        /// <summary>
        /// Gets injected element and writes it to device.
        /// </summary>
        /// <param name="fileParser"> file parser instance</param>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void SendInjectedXml(IfxFileParser fileParser)
        {
            // XML data is supported only when capability is set.
            if ((this.protocol332.Settings.ExtCapabilities.OosConfig & 0x10) != 0x10)
            {
                // The XML is sent only when the negotiated OosConfig keeps bit 0x10. Otherwise
                // this stage does nothing.
                return;
            }

            Tracer<Flash>.WriteInformation("Find xml element from file");
            byte[] xmlData;
            try
            {
                // The element is optional. A container without it ends this stage quietly.
                xmlData = fileParser.GetInjectedElement(ElementType.InjectedPdfElemType);
            }
            catch (ElementNotFoundException)
            {
                Tracer<Flash>.WriteInformation("Xml element was not found in file");
            
                // This is not an error.
                return;
            }

            // The control header is 16 bytes: three 4-byte values in BitConverter order followed
            // by four zero bytes.
            List<byte> sendData = new List<byte>();

            sendData.AddRange(BitConverter.GetBytes((uint)1)); // Out of session control
            sendData.AddRange(BitConverter.GetBytes((uint)11)); // FDOS SW download
            sendData.AddRange(BitConverter.GetBytes((uint)xmlData.Length)); // XML Data length
            sendData.AddRange(Enumerable.Repeat((byte)0, 4)); // CRC is not used

            // The header is sent first and a 4-byte reply is awaited. Then the XML bytes follow as
            // one package with a 2-byte reply.
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqOutOfSessionControl, sendData.ToArray(), 4);
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqOutOfSessionDataWrite, xmlData, 2);

            Tracer<Flash>.WriteInformation("Xml file sent");
            this.OnProgress(new FlashProgressEventArgs("Xml file sent", this.progress));
        }

        /// <summary>
        /// Gets flash id from phone.
        /// </summary>
        /// <param name="hardware">Hardware element of file</param>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void GetFlashId(Hardware hardware)
        {
            Tracer<Flash>.WriteInformation("Get flash id and erase size");

            // The reference file's hardware element bytes are sent, and a 2-byte acknowledgement
            // is awaited.
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashId, hardware.Value, 2);

            // The request is sent, and the 256-byte info block is received separately.
            this.protocol332.Send(Protocol332.PackageType.ReqCfiInfo1, new byte[] { 0x00, 0x00 });
            byte[] info = this.protocol332.Receive(Protocol332.PackageType.ReqCfiInfo1, 256);
            List<FlashInfo> flashInfo = new List<FlashInfo>(3);

            // The block is split into four 64-byte descriptors at offsets 0, 64, 128 and 192. The
            // list grows beyond its initial capacity of 3.
            for (int i = 0; i < 256; i += 64)
            {
                flashInfo.Add(new FlashInfo(info.Skip(i).Take(64).ToArray()));
            }

            // The first 192 bytes, the first three descriptors, are sent back to the device, which
            // waits for a 2-byte reply.
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqCfiInfo2, info.Take(192).ToArray(), 2);

            // The logged id is the first descriptor's Id shifted up 16 bits plus its Manufacturer
            // value.
            Tracer<Flash>.WriteInformation("FlashId: 0x{0:X8}", (flashInfo[0].Id << 16) + flashInfo[0].Manufacturer);
            Tracer<Flash>.WriteInformation("Vpp voltage: {0}", flashInfo[0].Algorithm >> 16);
            // The voltage is the upper 16 bits of the first descriptor's Algorithm. For example,
            // 0x00120000 gives 0x12, and VppOn is raised with the switch-on flag true.
            this.OnSwitchVpp(new SwitchVppArg((int)(flashInfo[0].Algorithm >> 16), true));

            // Get total erase size
            this.eraseSize = 0;
            // The erase size is the sum of all four descriptors' sizes. EraseDynEepAll uses it to
            // place the end address of a whole-flash erase.
            foreach (FlashInfo info2 in flashInfo)
            {
                this.eraseSize += info2.Size;
            }
        }

        /// <summary>
        /// Sets capabilities for boot time communications and Protocol332.
        /// </summary>
        /// <param name="options">Fiasco pathfinder options</param>
        /// <exception cref="Protocol332Exception">Protocol communication failed.</exception>
        private void SetCapabilitiesAndInitializeProtocol(FiascoPathfinderOptions options)
        {
            Tracer<Flash>.WriteInformation("Read Ebl Version");
            // The EBL sends its version block over the boot link once it has loaded. Exactly 0x4C
            // bytes (76) are read, so SendEbl must have finished.
            List<byte> eblVersionInformation = this.bootComm.Receive(0x4C);

            // Parse values
            BootEblVersion eblVersion = new BootEblVersion(eblVersionInformation.ToArray());
            // When the EBL names an expected memory class, the first entry of that class is moved
            // to the front, and the rest keep their order. For example, [A, B, C] with B matching
            // becomes [B, A, C].
            if (eblVersion.ExpectedMemoryClass != 0)
            {
                // Check that correct SW Version is selected and set it into index 0 
                // so that it is flashed first
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    if ((int)this.filesToFlash.ElementAt(i).MemoryClass != eblVersion.ExpectedMemoryClass)
                    {
                        continue;
                    }

                    // Inserting at 0 shifts the original entry from index i to i + 1, which is why
                    // the removal uses i + 1.
                    this.filesToFlash.Insert(0, this.filesToFlash.ElementAt(i));
                    this.filesToFlash.RemoveAt(i + 1);
                    break;
                }
            }

            // The check uses the device's own reported version, before InitializeCapabilities
            // replaces the capabilities.
            if (eblVersion.Capabilities.ProtocolVersion != 0x3)
            {
                throw new FlashException("Only protocol 3.32 is supported");
            }

            // The boot mode is kept for SetHandlingFlags, where mode 0xCC stops code-class files
            // from requesting the dynamic EEP erase.
            this.bootMode = eblVersion.BootMode;

            Tracer<Flash>.WriteInformation("Initialize capabilities");
            // The negotiated capabilities replace the device's in the version object before its
            // bytes are sent as the protocol configuration.
            eblVersion.Capabilities = InitializeCapabilities(eblVersion.Capabilities);

            // Extended capabilities are negotiated only when the negotiated Flags keep bit 0.
            // Otherwise the device's values pass through unchanged.
            if ((eblVersion.Capabilities.Flags & 0x1) == 0x1)
            {
                eblVersion.ExtCapabilities = InitializeExtCapabilities(eblVersion.ExtCapabilities);
            }

            // Boot time communications are not needed anymore
            this.bootComm.Uninitialize();
            // The boot link is released before Protocol332 is created on the same messaging
            // service, so the two never run at once.
            this.bootComm = null;

            Tracer<Flash>.WriteInformation("Initialize protocol");
            // The session is first initialized with only a timeout so it can carry the
            // configuration request. Then it is re-initialized with the negotiated capabilities,
            // which later requests depend on.
            this.protocol332 = new Nokia.Draco.Valnelio.Protocol332.Protocol332(this.messaging);
            this.protocol332.Initialize(options.TimeoutComm);
            // The configuration request must go out under the first initialization. The device
            // acknowledges it with 2 bytes before the capabilities take effect on this side.
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqSetProtConf, eblVersion.Value, 2);
            this.protocol332.Initialize(eblVersion.Capabilities, eblVersion.ExtCapabilities, options.TimeoutComm);

            this.OnProgress(new FlashProgressEventArgs("Capabilities are set and protocol initialized", this.progress));
        }
        
        /// <summary>
        /// Send ebl.
        /// </summary>
        /// <param name="fileParser">file parser</param>
        private void SendEbl(IfxFileParser fileParser)
        {
            byte[] ebl;
            byte checksum = 0;

            this.OnProgress(new FlashProgressEventArgs("Send Ebl", this.progress));
            
            // Check if file contains EBL
            try
            {
                Tracer<Flash>.WriteInformation("Search for PSI element from file");
                // With the element present, its checksum is the XOR of all its bytes. For example,
                // bytes 0x01, 0x02, 0x04 give 0x07.
                ebl = fileParser.GetInjectedElement(ElementType.InjectedEblElemType);

                // Calculate checksum
                foreach (byte dataByte in ebl)
                {
                    // Received checksum is XOR of data bytes
                    checksum ^= dataByte;
                }
            }
            catch (ElementNotFoundException)
            {
                Tracer<Flash>.WriteInformation("PSI element not in file. Will use predefined ebl loader.");

                // Own implementation of bootloader that doesn't expect any SW version information
                // Should be used to complete erase if SW version is incompatile with booter.
                // BOOT Loader 1.0 (XGOLD 213)
                ebl = EblXgold213.Value.Skip(2).Take(EblXgold213.Length).ToArray();
                checksum = EblXgold213.Value.ElementAt((int)(EblXgold213.Length + 2));
            }
            
            Tracer<Flash>.WriteInformation("Send ebl length");
            // The length goes first as 4 bytes in BitConverter order.
            byte[] eblLength = BitConverter.GetBytes(ebl.Length).ToArray();
            this.bootComm.Send(new List<byte>(eblLength));

            Tracer<Flash>.WriteInformation("Wait for ebl loader response");
            List<byte> response = this.bootComm.Receive(0x02);
            // The loader must answer the length with two ready bytes of 0xCC. Anything else stops
            // before the image is sent.
            if (response.ElementAt(0) != 0xCC || response.ElementAt(1) != 0xCC)
            {
                throw new FlashException("Ebl sending failed. Ebl ready indication after ebl length sending failed");
            }

            // Send EBL
            Tracer<Flash>.WriteInformation("Send ebl");
            // The image goes out in a single send, followed by the one-byte checksum.
            this.bootComm.Send(new List<byte>(ebl));
            Tracer<Flash>.WriteInformation("Send checksum");
            this.bootComm.Send(new List<byte>() { checksum });
            response.Clear();

            // The two-byte reply after the checksum is read to complete the exchange.
            // SetCapabilitiesAndInitializeProtocol then reads the version block that follows.
            this.bootComm.Receive(0x02);
            this.OnProgress(new FlashProgressEventArgs("Ebl sent", this.progress));
        }

        /// <summary>
        /// Sends ebl loader
        /// </summary>
        /// <param name="fileParser">file parser</param>
        private void SendEblLoader(IfxFileParser fileParser)
        {
            byte[] psi;
            byte checksum = 0;

            this.OnProgress(new FlashProgressEventArgs("Send Ebl loader", this.progress));
            
            // Check if file contains PSI
            try
            {
                // A PSI element in the container is preferred, with its checksum taken as the XOR
                // of all bytes.
                psi = fileParser.GetInjectedElement(ElementType.InjectedPsiElemType);

                // Calculate checksum
                foreach (byte dataByte in psi)
                {
                    // Received checksum is XOR of data bytes
                    checksum ^= dataByte;
                }
            }
            catch (ElementNotFoundException)
            {
                Tracer<Flash>.WriteInformation("PSI element not in file. Will use predefined ebl loader.");

                // own implementation of Ebl loader
                psi = Xg213BootLoad.Value.Skip(2).Take(Xg213BootLoad.Length).ToArray();
                checksum = Xg213BootLoad.Value.ElementAt((int)(Xg213BootLoad.Length + 2));
            }
            
            // Command
            byte[] ebl_load = new byte[4];
            // The 4-byte header is a command byte, the low two bytes of the length, and 0xFF. For
            // example, length 0x1A2B gives 30 2B 1A FF. Any length bits above 16 are not carried.
            ebl_load[0] = 0x30;

            // Length - Little endian
            byte[] psiLength = BitConverter.GetBytes(psi.Length).ToArray();
            ebl_load[1] = psiLength[0];
            ebl_load[2] = psiLength[1];
            ebl_load[3] = 0xFF;

            // Send PSI
            Tracer<Flash>.WriteInformation("Send length");
            // The header, the payload and the checksum are sent as three separate writes, in that
            // order.
            this.bootComm.Send(ebl_load.ToList());

            Tracer<Flash>.WriteInformation("Send payload");
            this.bootComm.Send(new List<byte>(psi));

            Tracer<Flash>.WriteInformation("Send checksum");
            this.bootComm.Send(new List<byte>() { checksum });

            // The first two-byte reply must start with 0x01. The second byte is not inspected.
            List<byte> response = this.bootComm.Receive(0x02);
            if (response.ElementAt(0) != 0x01)
            {
                throw new FlashException("Ebl loader sending failed. Unexpected response received.");
            }

            this.OnProgress(new FlashProgressEventArgs("Ebl loader sent", this.progress));

            // A second two-byte reply of 00 AA signals that the loader is ready. SendEbl depends
            // on this before sending its length.
            response = this.bootComm.Receive(0x02);
            if (response.ElementAt(0) != 0x00 || response.ElementAt(1) != 0xAA)
            {
                throw new FlashException("Ebl loader sending failed. Ready indication receiving failed");
            }

            Tracer<Flash>.WriteInformation("Ebl loader ready");
        }

        /// <summary>
        /// Sends sync message to all products (probably one) which sdk is connected to.
        /// </summary>
        /// <exception cref="FlashException">Flashing to flashmode fails</exception>
        private void SendSyncMessage()
        {
            this.OnProgress(new FlashProgressEventArgs("Send Sync message", this.progress));
            
            // The same two bytes are sent twice before the reply is read.
            this.bootComm.Send(new List<byte>() { 0x41, 0x54 });
            this.bootComm.Send(new List<byte>() { 0x41, 0x54 });

            // AT_stuff
            List<byte> resp = this.bootComm.Receive(24);
            // The full 24-byte reply is logged as hex, so a failed check below can be examined in
            // the log.
            Tracer<Flash>.WriteInformation("Response received: {0}", BitConverter.ToString(resp.ToArray()));
            this.OnProgress(new FlashProgressEventArgs("Response received", this.progress));

            // Only the third byte of the reply is checked. A mismatch throws FlashException rather
            // than BootTimeCommunicationException, so SetToFlashMode does not retry it.
            if (resp.ElementAt(2) != 0x19)
            {
                throw new FlashException("Synchonization response invalid");
            }

            this.OnProgress(new FlashProgressEventArgs("Sync response verified", this.progress));
        }

        /// <summary>
        /// Printing executing assembly name and version.
        /// </summary>
        private static void PrintFileVersionInfo()
        {
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The version comes from the file version resource of the executing assembly's file on
            // disk, not from its assembly version.
            string assemblyVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(executingAssembly.Location).FileVersion;

            // This is logged once per Initialize, so every session's log records which build did
            // the flashing.
            Tracer<Flash>.WriteInformation("Currently using {0} with version {1}", executingAssembly.GetName().Name, assemblyVersion);
        }
    }
}
