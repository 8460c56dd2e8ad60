/// <summary>
/// Implementation for flash lib common interface.
/// </summary>

#region -------- Using Directives --------
using Nokia.Draco.Lepton.Protocol332;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Connection;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Nokia.Draco.Lepton.Flash;
#endregion

namespace Nokia.Draco.Lepton.Flash
{
    /// <summary>
    /// Class which implements the IFlash interface.
    /// </summary>
    public class Flash : IFlash
    {
        #region Constructors

        /// <summary>
        /// Protected constructor for the Flash class
        /// </summary>
        /// <param name="connection">The connection object, which is used when sending/receiving (communicating with the device).</param>
        protected Flash(IDracoConnection connection)
        {
            this.connection = connection;
            this.filesToFlash = new List<IfxEntry>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Occurs when flash progress status is changed.
        /// </summary>
        public event EventHandler<FlashProgressEventArgs> Progress;

        /// <summary>
        /// Occurs when device asks VPP to ON.
        /// </summary>
        public event EventHandler<SwitchVppArg> VppOn;

        /// <summary>
        /// Occurs when device asks VBAT to be switched on.
        /// </summary>
        public event EventHandler<EventArgs> ToggleVbat;

        /// <summary>
        /// Create the Flash instance
        /// </summary>
        /// <param name="connection">The connection object, which is used when sending/receiving (communicating with the device).</param>
        /// <returns>Implementation for interface</returns>
        public static IFlash CreateInstance(IDracoConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            return new Flash(connection);
        }

        /// <summary>
        /// User must call this method to initialize Lepton.
        /// </summary>
        /// <exception cref="WrongConnectionTypeException">Thrown if given connection was not correct type.</exception>
        public void Initialize()
        {
            this.dracoFuseConnection = this.connection as IDracoFuseConnection;
            if (this.dracoFuseConnection == null)
            {
                throw new WrongConnectionTypeException(typeof(IDracoFuseConnection).ToString());
            }

            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
            PrintFileVersionInfo();
        }

        /// <summary>
        /// User must call this method to uninitialize Lepton.
        /// </summary>
        public void Uninitialize()
        {
            Tracer<Flash>.WriteInformation("Uninitializing");

            if (this.protocol332 != null)
            {
                Tracer<Flash>.WriteInformation("Uninitializing protocol 332");
                this.protocol332.Uninitialize();
                this.protocol332 = null;
            }

            if (this.bootComm != null)
            {
                Tracer<Flash>.WriteInformation("Uninitializing boottime communication");
                this.bootComm.Uninitialize();
                this.bootComm = null;
            }
        }

        /// <summary>
        /// Gets the flashmode parameters
        /// </summary>
        /// <returns>Protocol332Settings object which indicates what capabilities device has.</returns>
        /// <exception cref="FlashException"> Thrown when device is not in flashmode.
        /// This probably means that SetToFlashMode method wasn't called first.</exception>
        public Protocol332Settings GetFlashmodeProtocolSettings()
        {
            if (this.protocol332 == null)
            {
                throw new FlashException("Protocol 3.32 is not initialized.");
            }

            return this.protocol332.Settings;
        }

        /// <summary>
        /// This method gets the subfiles of given files and stores them wating for flashing.
        /// </summary>
        /// <param name="flashFiles">Array of file paths to ffs files.</param>
        /// <exception cref="System.ArgumentException"/>
        public void SetFlashFiles(IEnumerable<string> flashFiles)
        {
            this.progress = 0;
            if (flashFiles.Count() == 0)
            {
                throw new ArgumentException("Provided list of flash files is empty.", "flashFiles");
            }

            // Clear the list containing ifx entries.
            this.filesToFlash.Clear();

            // Get subfiles from ffs files.
            foreach (string path in flashFiles)
            {
                IfxFileParser ffsFile = new IfxFileParser(path);
                this.filesToFlash.AddRange(ffsFile.GetSubFiles());
            }

            this.progress = 100;
            OnProgress(new FlashProgressEventArgs("Files are set to flash.", this.progress));
        }

        /// <summary>
        /// This method sets the device into flashmode.
        /// </summary>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="Nokia.Draco.Lepton.Flash.ElementNotFoundException"/>
        /// <exception cref="Nokia.Draco.Lepton.Flash.FlashException"/>
        public void SetToFlashMode()
        {
            this.progress = 0;
            Tracer<Flash>.WriteInformation("Using " + this.filesToFlash.First().Path + " to set device to flashmode");
            IfxFileParser fileParser = new IfxFileParser(this.filesToFlash.First().Path);

            this.refFileGenericHeader = fileParser.GetGenericHeader(0);

            if (this.refFileGenericHeader.Hardware.Platform != 21 && this.refFileGenericHeader.Hardware.Platform != 24)
            {
                fileParser.Dispose();
                throw new FlashException(
                    string.Format(
                    "File {0} is not meant to be used with this engine. Supported platform id's: {1}, {2}. Got {3}",
                    this.filesToFlash.First().Path,
                    21,
                    24,
                    this.refFileGenericHeader.Hardware.Platform));
            }

            FiascoPathfinderOptions options = fileParser.GetOptions();

            this.progress = 12;
            ProductIdentity productIdentity = this.GetProductIdentity();

            // Two attempts to set device to flashmode.
            for (int i = 1; i <= 2; i++)
            {
                if (productIdentity != null
                    && (productIdentity.ProductId.Equals("0421 067A") || productIdentity.ProductId.Equals("8087 07EE")))
                {
                    this.bootComm = new BootTimeCommunications(this.messaging, options.TimeoutComm);
                    try
                    {
                        this.SendSyncMessage();
                        this.progress = 25;
                        OnProgress(new FlashProgressEventArgs("Sync message sent", this.progress));
                        break;
                    }
                    catch (BootTimeCommunicationException syncException)
                    {
                        string message = "Sync message sending failed.";
                        Tracer<Flash>.WriteError(message);
                        this.bootComm.Uninitialize();
                        this.bootComm = null;

                        if (i < 2)
                        {
                            Tracer<Flash>.WriteInformation("Retry");
                        }
                        else
                        {
                            fileParser.Dispose();
                            throw new FlashException(message, syncException);
                        }
                    }
                }
                else if (i == 2)
                {
                    fileParser.Dispose();
                    throw new FlashException("Failed to send sync message. No device with required product id.");
                }

                OnProgress(new FlashProgressEventArgs("Toggle device power", this.progress));
                if (!this.ToggleVbatAndWaitForDevice(this.dracoFuseConnection.GetProductServices(), this.dracoFuseConnection.GetConnection().ConnectionIdentifier))
                {
                    fileParser.Dispose();
                    throw new FlashException("Failed to detect device");
                }

                productIdentity = this.GetProductIdentity();
                OnProgress(new FlashProgressEventArgs("Device detected (" + productIdentity.ProductId + ")", this.progress));
            }

            try
            {
                this.progress = 37;
                this.SendEblLoader(fileParser);
                this.progress = 50;
                this.SendEbl(fileParser);

                // Set capabilities and initialize protocol 3.32.
                this.progress = 62;
                this.SetCapabilitiesAndInitializeProtocol(options);
                this.progress = 75;

                // Get flash id and erase size.
                this.GetFlashId(this.refFileGenericHeader.Hardware);

                // Send injected xml if needed.
                this.progress = 87;
                this.SendInjectedXml(fileParser);
                this.progress = 100;
                OnProgress(new FlashProgressEventArgs("Device set to flashmode", this.progress));
            }
            catch (BootTimeCommunicationException communicationException)
            {
                this.bootComm.Uninitialize();
                this.bootComm = null;
                throw new FlashException("Setting to flashmode failed in boot time communication", communicationException);
            }
            catch (Protocol332Exception protocolException)
            {
                this.protocol332.Uninitialize();
                this.protocol332 = null;
                throw new FlashException("Setting to flashmode failed in protocol 3.32.", protocolException);
            }
            finally
            {
                fileParser.Dispose();
            }
        }

        /// <summary>
        /// Restarts the device
        /// </summary>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        public void Restart()
        {
            try
            {
                Tracer<Flash>.WriteInformation("Signal user to switch vpp off");
                this.OnSwitchVpp(new SwitchVppArg(0, false));
                this.OnProgress(new FlashProgressEventArgs("Sending hw reset command", 0));

                Tracer<Flash>.WriteInformation("Send hw reset");
                var resetData = new List<byte>() { 0x00, 0x00 };
                this.protocol332.Send(PackageType.ReqForceHwReset, resetData.ToArray());
                this.OnProgress(new FlashProgressEventArgs("Reseting device done", 100));
            }
            catch (Protocol332Exception e)
            {
                throw new FlashException("Failed to send restart command", e);
            }
            finally
            {
                this.protocol332.Uninitialize();
                this.protocol332 = null;
            }
        }

        /// <summary>
        /// This method does the programming of the device
        /// </summary>
        public void Program()
        {
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Programming", this.progress));
            if (this.filesToFlash.Count < 1)
            {
                Tracer<Flash>.WriteError("No files to flash. User must set some files first.");
                throw new InvalidOperationException("No files to flash. User must set some files first.");
            }

            if (this.protocol332 == null)
            {
                // Initialization: loading ebl, erasing memory and setting capabilities must be done time before
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            try
            {
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    IfxEntry subfileEntry = this.filesToFlash.ElementAt(i);

                    OnProgress(new FlashProgressEventArgs("Flashing subfile " + subfileEntry.FileName, this.progress));
                    Tracer<Flash>.WriteInformation("Flashing file {0} with toc index {1}, memory class {2}, path {3}", subfileEntry.FileName, subfileEntry.TocIndex, subfileEntry.MemoryClass.ToString(), subfileEntry.Path);

                    IfxFileParser fileParser = new IfxFileParser(subfileEntry.Path);
                    FiascoPathfinderOptions pfOptions = fileParser.GetOptions();

                    this.protocol332.CommunicationTimeout = pfOptions.TimeoutComm;

                    GenericHeader genHeader = fileParser.GetGenericHeader(0);
                    if (!genHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                    {
                        throw new FlashException("Memory maps are not the same");
                    }

                    genHeader.Security = fileParser.GetSecurity(subfileEntry.TocIndex);

                    uint handlingFlags = 0;
                    this.SetHandlingFlags(genHeader, ref handlingFlags, pfOptions, subfileEntry);

                    if (pfOptions.CondDynEepErase == 0)
                    {
                        // If the dynamic EEP is going to be erased during the flashing,
                        // this indicates that the old keys/license data will be lost.
                        this.CondDynEepErase(handlingFlags, genHeader, pfOptions);
                        this.progress += (byte)(30 * (1 / (double)this.filesToFlash.Count));
                    }

                    // The actual downloading.
                    this.Download(handlingFlags, genHeader, pfOptions, fileParser, subfileEntry.TocIndex);

                    this.progress = (byte)((i + 1) / (double)this.filesToFlash.Count * 100);
                    OnProgress(new FlashProgressEventArgs("Download finished", this.progress));
                    fileParser.Dispose();
                }
            }
            catch (Protocol332Exception e)
            {
                this.protocol332.Uninitialize();
                this.protocol332 = null;
                throw new FlashException("Failed to program", e);
            }

            this.progress = 100;
            OnProgress(new FlashProgressEventArgs("Programming finished", this.progress));
        }

        /// <summary>
        /// This method compares the flash memory to given files
        /// </summary>
        /// <param name="filesPath">The filepath to invalid data files.</param>
        /// <exception cref="FlashException"/>
        public void FlashVerify(string filesPath)
        {
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Flash verify", this.progress));

            if (this.filesToFlash.Count < 1)
            {
                Tracer<Flash>.WriteError("No files to verify flash against. User must set some files first.");
                throw new InvalidOperationException("No files to verify flash against. User must set some files first.");
            }

            if (filesPath.EndsWith(@"\"))
            {
                filesPath = filesPath.Remove(filesPath.LastIndexOf('\\'));
            }

            if (this.protocol332 == null)
            {
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            Dictionary<string, bool> fileCreated = new Dictionary<string, bool>();

            try
            {
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    IfxEntry subfileEntry = this.filesToFlash.ElementAt(i);

                    this.OnProgress(new FlashProgressEventArgs("Verifying subfile " + subfileEntry.FileName, this.progress));
                    Tracer<Flash>.WriteInformation("File {0} with toc index {1}, memory class {2}, path {3}", subfileEntry.FileName, subfileEntry.TocIndex, subfileEntry.MemoryClass.ToString(), subfileEntry.Path);

                    IfxFileParser fileParser = new IfxFileParser(subfileEntry.Path);
                    FiascoPathfinderOptions pfOptions = fileParser.GetOptions();

                    this.protocol332.CommunicationTimeout = pfOptions.TimeoutComm;

                    GenericHeader genHeader = fileParser.GetGenericHeader(0);
                    uint usedFeatureFlags = 0x0;
                    this.SetHandlingFlags(genHeader, ref usedFeatureFlags, pfOptions, subfileEntry);

                    if ((usedFeatureFlags & 0x00000010) != 0x00000010)
                    {
                        Tracer<Flash>.WriteInformation("Handling loadmaps not wanted");
                        fileParser.Dispose();
                        continue;
                    }

                    if (!genHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                    {
                        throw new FlashException("Memory maps are not the same");
                    }

                    // Get security information for the subfile
                    genHeader.Security = fileParser.GetSecurity(subfileEntry.TocIndex);

                    // SecStart:
                    this.SendSecStart(genHeader.Security);

                    bool verifyOk = true;
                    string file = filesPath + @"\" + Path.GetFileName(subfileEntry.Path);

                    // Iterate loadmap-areas
                    for (uint idx = 0; idx < 8; idx++)
                    {
                        List<byte> dataFromFile = new List<byte>();
                        List<byte> dataFromPhone = new List<byte>();

                        if (genHeader.Security.LoadMap[(int)idx].UsedLength == 0 || genHeader.Security.LoadMap[(int)idx].StartAddress == 0)
                        {
                            break;
                        }

                        // Reading
                        this.OnProgress(new FlashProgressEventArgs(string.Format("Loadmap {0}", idx), this.progress));
                        this.ReadLoadmapFromPhoneAndFile(idx, genHeader.Security.LoadMap[(int)idx], fileParser, ref dataFromFile, ref dataFromPhone, subfileEntry.TocIndex);

                        // Compare
                        bool result = this.CompareDataFromPhoneAndFile(genHeader.Security.LoadMap[(int)idx], file, dataFromFile, dataFromPhone, ref fileCreated);

                        // Change verifyOk if it is false
                        if (verifyOk && !result)
                        {
                            verifyOk = false;
                        }

                        this.progress += (byte)(1 / (8.0 * this.filesToFlash.Count) * 100);
                    }

                    ushort checkSum = 0;
                    this.SendSecEnd(ref checkSum);

                    this.progress = (byte)((i + 1) / (double)this.filesToFlash.Count * 100);
                    if (verifyOk)
                    {
                        this.OnProgress(new FlashProgressEventArgs("Result: OK", this.progress));
                        Tracer<Flash>.WriteInformation("Result: OK");
                    }
                    else
                    {
                        this.OnProgress(new FlashProgressEventArgs("Result: Failed", this.progress));
                        this.OnProgress(new FlashProgressEventArgs(string.Format("Data in files:\n{0}\n{1}", file + "_CorruptedDataBlocks.bin", file + "_CorrectDataBlocks.bin"), this.progress));

                        Tracer<Flash>.WriteInformation("Result: Failed");
                        Tracer<Flash>.WriteInformation("File created: " + file + "_CorruptedDataBlocks.bin");
                        Tracer<Flash>.WriteInformation("File created: " + file + "_CorrectDataBlocks.bin");
                    }

                    fileParser.Dispose();
                }
            }
            catch (Protocol332Exception e)
            {
                this.protocol332.Uninitialize();
                this.protocol332 = null;
                throw new FlashException("Failed to verify flash", e);
            }
        }

        /// <summary>
        /// This method re-creates the given files with the content of the flash memory
        /// </summary>
        /// <param name="targetPath">The filepath to target folder.</param>
        /// <exception cref="FlashException"/>
        public void FlashCreateFile(string targetPath)
        {
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Flash create file", this.progress));

            if (this.filesToFlash.Count < 1)
            {
                Tracer<Flash>.WriteError("No files to verify flash against. User must set some files first.");
                throw new InvalidOperationException("No files to verify flash against. User must set some files first.");
            }

            if (targetPath.EndsWith(@"\"))
            {
                targetPath = targetPath.Remove(targetPath.LastIndexOf('\\'));
            }

            if (this.protocol332 == null)
            {
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            Dictionary<string, bool> fileCreated = new Dictionary<string, bool>();

            try
            {
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    IfxEntry subfileEntry = this.filesToFlash.ElementAt(i);

                    this.OnProgress(new FlashProgressEventArgs("Re-creating subfile " + subfileEntry.FileName, this.progress));
                    Tracer<Flash>.WriteInformation("File {0} with toc index {1}, memory class {2}, path {3}", subfileEntry.FileName, subfileEntry.TocIndex, subfileEntry.MemoryClass.ToString(), subfileEntry.Path);

                    // Create file and copy all the data
                    string file = targetPath + @"\" + Path.GetFileName(subfileEntry.Path) + "_Restored.bin";

                    if (!fileCreated.ContainsKey(subfileEntry.Path) || !fileCreated[subfileEntry.Path])
                    {
                        fileCreated.Add(subfileEntry.Path, true);
                        File.Copy(subfileEntry.Path, file, true);
                    }

                    IfxFileParser fileParser = new IfxFileParser(subfileEntry.Path);
                    FiascoPathfinderOptions pfOptions = fileParser.GetOptions();

                    this.protocol332.CommunicationTimeout = pfOptions.TimeoutComm;

                    GenericHeader genHeader = fileParser.GetGenericHeader(0);
                    uint handlingFlags = 0x0;
                    this.SetHandlingFlags(genHeader, ref handlingFlags, pfOptions, subfileEntry);

                    if ((handlingFlags & 0x00000010) != 0x00000010)
                    {
                        Tracer<Flash>.WriteInformation("Handling loadmaps not wanted");
                        fileParser.Dispose();
                        continue;
                    }

                    if (!genHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                    {
                        throw new FlashException("Memory maps are not the same");
                    }

                    // Get security information for the subfile
                    genHeader.Security = fileParser.GetSecurity(subfileEntry.TocIndex);

                    // SecStart:
                    this.SendSecStart(genHeader.Security);

                    // Iterate loadmap-areas
                    for (uint idx = 0; idx < 8; idx++)
                    {
                        List<byte> dataFromPhone = new List<byte>();
                        if (genHeader.Security.LoadMap[(int)idx].UsedLength == 0 || genHeader.Security.LoadMap[(int)idx].StartAddress == 0)
                        {
                            break;
                        }

                        // Reading
                        this.OnProgress(new FlashProgressEventArgs(string.Format("Loadmap {0}", idx), this.progress));
                        List<Byte> dataFromParser = null;
                        this.ReadLoadmapFromPhoneAndFile(idx, genHeader.Security.LoadMap[(int)idx], fileParser, ref dataFromParser, ref dataFromPhone, subfileEntry.TocIndex);

                        // Write the new data to file
                        BinaryWriter bw = new BinaryWriter(File.Open(file, FileMode.Open));

                        uint offset = fileParser.GetDowloadData(subfileEntry.TocIndex, idx).DataOffset;

                        bw.Seek((int)fileParser.GetFileOffset(offset), SeekOrigin.Begin);
                        bw.Write(dataFromPhone.ToArray());

                        bw.Close();

                        this.progress += (byte)(1 / (8.0 * this.filesToFlash.Count) * 100);
                    }

                    ushort checkSum = 0;
                    this.SendSecEnd(ref checkSum);

                    this.progress = (byte)((i + 1) / (double)this.filesToFlash.Count * 100);
                    this.OnProgress(new FlashProgressEventArgs("File creation finished.", this.progress));
                    this.OnProgress(new FlashProgressEventArgs(string.Format("File created: {0}", file), this.progress));
                    fileParser.Dispose();
                }
            }
            catch (Protocol332Exception e)
            {
                this.protocol332.Uninitialize();
                this.protocol332 = null;
                throw new FlashException("Failed to verify flash", e);
            }
        }

        /// <summary>
        /// This method creates a file which contains only flashed data
        /// </summary>
        /// <param name="targetPath">The filepath to target folder.</param>
        /// <exception cref="FlashException"/>
        public void FlashCreateDataFile(string targetPath)
        {
            this.progress = 0;
            this.OnProgress(new FlashProgressEventArgs("Flash create data file", this.progress));

            if (this.filesToFlash.Count < 1)
            {
                Tracer<Flash>.WriteError("No files to verify flash against. User must set some files first.");
                throw new InvalidOperationException("No files to verify flash against. User must set some files first.");
            }

            if (targetPath.EndsWith(@"\"))
            {
                targetPath = targetPath.Remove(targetPath.LastIndexOf('\\'));
            }

            if (this.protocol332 == null)
            {
                throw new FlashException("Protocol is not initialized. Device is not in flashmode.");
            }

            Dictionary<string, bool> fileCreated = new Dictionary<string, bool>();

            try
            {
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    IfxEntry subfileEntry = this.filesToFlash.ElementAt(i);

                    this.OnProgress(new FlashProgressEventArgs("Re-creating subfile " + subfileEntry.FileName, this.progress));
                    Tracer<Flash>.WriteInformation("File {0} with toc index {1}, memory class {2}, path {3}", subfileEntry.FileName, subfileEntry.TocIndex, subfileEntry.MemoryClass.ToString(), subfileEntry.Path);

                    // Create file and copy all the data
                    string file = targetPath + @"\" + Path.GetFileName(subfileEntry.Path) + "_data.bin";

                    IfxFileParser fileParser = new IfxFileParser(subfileEntry.Path);
                    FiascoPathfinderOptions pfOptions = fileParser.GetOptions();

                    this.protocol332.CommunicationTimeout = pfOptions.TimeoutComm;

                    GenericHeader genHeader = fileParser.GetGenericHeader(0);
                    uint handlingFlags = 0x0;
                    this.SetHandlingFlags(genHeader, ref handlingFlags, pfOptions, subfileEntry);

                    if ((handlingFlags & 0x00000010) != 0x00000010)
                    {
                        Tracer<Flash>.WriteInformation("Handling loadmaps not wanted");
                        fileParser.Dispose();
                        continue;
                    }

                    if (!genHeader.MemoryMap.Value.SequenceEqual(this.refFileGenericHeader.MemoryMap.Value))
                    {
                        throw new FlashException("Memory maps are not the same");
                    }

                    // Get security information for the subfile
                    genHeader.Security = fileParser.GetSecurity(subfileEntry.TocIndex);

                    // SecStart:
                    this.SendSecStart(genHeader.Security);

                    // Iterate loadmap-areas
                    for (uint idx = 0; idx < 8; idx++)
                    {
                        List<byte> dataFromPhone = new List<byte>();
                        if (genHeader.Security.LoadMap[(int)idx].UsedLength == 0 || genHeader.Security.LoadMap[(int)idx].StartAddress == 0)
                        {
                            break;
                        }

                        // Reading
                        this.OnProgress(new FlashProgressEventArgs(string.Format("Loadmap {0}", idx), this.progress));
                        List<Byte> dataFromParser = null;
                        this.ReadLoadmapFromPhoneAndFile(idx, genHeader.Security.LoadMap[(int)idx], fileParser, ref dataFromParser, ref dataFromPhone, subfileEntry.TocIndex);

                        BinaryWriter bw = null;
                        if (!fileCreated.ContainsKey(subfileEntry.Path) || !fileCreated[subfileEntry.Path])
                        {
                            fileCreated.Add(subfileEntry.Path, true);
                            bw = new BinaryWriter(File.Create(file));
                        }
                        else
                        {
                            bw = new BinaryWriter(File.Open(file, FileMode.Append));
                        }

                        bw.Write(dataFromPhone.ToArray());
                        bw.Close();

                        this.progress += (byte)(1 / (8.0 * this.filesToFlash.Count) * 100);
                    }

                    ushort checkSum = 0;
                    this.SendSecEnd(ref checkSum);

                    this.progress = (byte)((i + 1) / (double)this.filesToFlash.Count * 100);
                    OnProgress(new FlashProgressEventArgs("Data file creation finished", this.progress));

                    this.OnProgress(new FlashProgressEventArgs(string.Format("File created: {0}", file), this.progress));
                    fileParser.Dispose();
                }
            }
            catch (Protocol332Exception e)
            {
                this.protocol332.Uninitialize();
                this.protocol332 = null;
                throw new FlashException("Failed to verify flash", e);
            }
        }

        #endregion

        #region Private various methods

        /// <summary>
        /// Method to read loadmap from phone and the correct data from file
        /// </summary>
        /// <param name="loadMapIndex">Index of loadmap to read.</param>
        /// <param name="region">Security region (used to providing address and length infromation).</param>
        /// <param name="fileParser">FileParser object (used to get data from file).</param>
        /// <param name="dataFromFile">List of dynamic bytes, data is returned in this.</param>
        /// <param name="dataFromPhone">List of dynamic bytes, data is returned in this.</param>
        /// <param name="uid">The Unique IDentifier of the current subfile (which loadmap belongs to).</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void ReadLoadmapFromPhoneAndFile(uint loadMapIndex, Security.Region region, IfxFileParser fileParser, ref List<byte> dataFromFile, ref List<byte> dataFromPhone, uint uid)
        {
            Tracer<Flash>.WriteInformation("Start to read from loadmap from address 0x{0:X08}, length {1} bytes", region.StartAddress, region.UsedLength);

            // Set start address to read from
            this.protocol332.SendAndReceive(PackageType.ReqFlashSetReadAddress, BitConverter.GetBytes(region.StartAddress), 2);

            // Make sure devisor is not 0
            int chunkLength = this.protocol332.Settings.Capabilities.PackageSize * 1024;
            if (chunkLength == 0)
            {
                chunkLength = (16 * 1024);
            }

            Tracer<Flash>.WriteInformation("Read using {0} bytes as chunk length", chunkLength);

            int bytesLeft = (int)region.UsedLength;
            while (bytesLeft > 0)
            {
                int nextRead = 0;
                if (bytesLeft > chunkLength)
                {
                    nextRead = chunkLength;
                }
                else
                {
                    nextRead = bytesLeft;
                }

                dataFromPhone.AddRange(
                    this.protocol332.SendAndReceive(
                    PackageType.ReqFlashReadBlock,
                    BitConverter.GetBytes(nextRead),
                    nextRead));

                bytesLeft -= nextRead;
            }

            if (dataFromFile != null)
            {
                DownloadData downloadData = fileParser.GetDowloadData(uid, loadMapIndex);

                dataFromFile.AddRange(
                    fileParser.GetDataFromOffset(
                    downloadData.DataOffset,
                    region.UsedLength));
            }
        }

        /// <summary>
        /// Thus compares data read from  file and from phone memory.
        /// </summary>
        /// <param name="loadMap">The corrent loadmap (used to calculate addresses of compared blocks).</param>
        /// <param name="filepath">The filepath were save corrupted data, if it is detected.</param>
        /// <param name="dataFromFile">The data read from file.</param>
        /// <param name="dataFromPhone">The data read from phone memory.</param>
        /// <param name="fileCreated">The dictionary containing file paths that have already been created</param>
        /// <returns>True if data was OK, false if data was corrupted.</returns>
        private bool CompareDataFromPhoneAndFile(Security.Region loadMap, string filepath, List<byte> dataFromFile, List<byte> dataFromPhone, ref Dictionary<string, bool> fileCreated)
        {
            // Length of data
            int lengthLeft = (int)loadMap.UsedLength;
            bool first = true;
            FileStream badBlocksFile = null;
            FileStream goodBlocksFile = null;

            bool compareOk = true;

            int chunkLength = this.protocol332.Settings.Capabilities.PackageSize * 1024;
            if (chunkLength == 0)
            {
                chunkLength = (16 * 1024);
            }

            while (lengthLeft > 0)
            {
                int nextRead = 0;
                if (lengthLeft > chunkLength)
                {
                    nextRead = chunkLength;
                }
                else
                {
                    nextRead = lengthLeft;
                }

                // Get the data to compare
                List<byte> fileBytes = dataFromFile.GetRange(dataFromFile.Count - lengthLeft, nextRead);
                List<byte> phoneBytes = dataFromPhone.GetRange(dataFromPhone.Count - lengthLeft, nextRead);

                if (!fileBytes.SequenceEqual(phoneBytes))
                {
                    compareOk = false;

                    int address = (int)loadMap.StartAddress + dataFromFile.Count - lengthLeft;

                    // Write start address and length in front of the data
                    fileBytes.InsertRange(0, new List<byte>(BitConverter.GetBytes(address).Reverse()));
                    phoneBytes.InsertRange(0, new List<byte>(BitConverter.GetBytes(address).Reverse()));
                    fileBytes.InsertRange(4, new List<byte>(BitConverter.GetBytes(nextRead).Reverse()));
                    phoneBytes.InsertRange(4, new List<byte>(BitConverter.GetBytes(nextRead).Reverse()));

                    if (first)
                    {
                        first = false;
                        if (!fileCreated.ContainsKey(filepath))
                        {
                            fileCreated.Add(filepath, true);
                            badBlocksFile = new FileStream(filepath + "_CorruptedDataBlocks.bin", FileMode.Create);
                            goodBlocksFile = new FileStream(filepath + "_CorrectDataBlocks.bin", FileMode.Create);
                        }
                        else
                        {
                            badBlocksFile = new FileStream(filepath + "_CorruptedDataBlocks.bin", FileMode.Append);
                            goodBlocksFile = new FileStream(filepath + "_CorrectDataBlocks.bin", FileMode.Append);
                        }

                        this.OnProgress(new FlashProgressEventArgs("Corrupted data detected", this.progress));
                    }

                    badBlocksFile.Write(phoneBytes.ToArray(), 0, phoneBytes.Count);
                    goodBlocksFile.Write(fileBytes.ToArray(), 0, fileBytes.Count);
                }

                lengthLeft -= nextRead;
            }

            if (goodBlocksFile != null)
            {
                goodBlocksFile.Dispose();
            }

            if (badBlocksFile != null)
            {
                badBlocksFile.Dispose();
            }

            return compareOk;
        }

        #endregion

        #region Protected event raisers

        /// <summary>
        /// Used to inform client of progress.
        /// </summary>
        /// <param name="e">FlashProgressEventArgs object.</param>
        protected virtual void OnProgress(FlashProgressEventArgs e)
        {
            Tracer<Flash>.WriteInformation("Progress information (" + e.ProgressPercentage + "): " + e.StatusText);
            if (this.Progress != null)
            {
                this.Progress(this, e);
            }
        }

        /// <summary>
        /// Used to ask client to switch vpp on/off.
        /// </summary>
        /// <param name="e">SwitchVppArg object.</param>
        protected virtual void OnSwitchVpp(SwitchVppArg e)
        {
            if (this.VppOn != null)
            {
                this.VppOn(this, e);
            }
        }

        /// <summary>
        /// Used to ask client to switch Vbat.
        /// </summary>
        protected virtual void OnToggleVbat()
        {
            if (this.ToggleVbat != null)
            {
                Tracer<Flash>.WriteInformation("Toggle VBAT");
                this.ToggleVbat(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private initialize helper methods

        /// <summary>
        /// Initiaize protocol 332 capabilities.
        /// </summary>
        /// <param name="deviceCapabilities">device's Capabilities object read from ebl response.</param>
        /// <returns>Newly initialized Capabilites object.</returns>
        private static Capabilities InitializeCapabilities(Capabilities deviceCapabilities)
        {
            Capabilities capabilities = new Capabilities() 
            { 
                ProtocolVersion = 0x03, 
                PackageSize = 0xFF, 
                CrcMethod = 0x01, 
                CrcType = 0x01, 
                SkipWrPackCnf = 0x01, 
                Compression = 0x01,
                Flags = 0x01, // all extcapabilities is allowed
                EraseSectorVerify = 0x00, // erase verify is not enabled
                FlashDebug = 0x00, // no extra prints
                ProtocolCrc = 0x01,  // CRCs mandatory
                SkipErase = 0x00, // erase always, not recommended during production
                SkipWrPackCrc = 0x01 // disable CRC checking for writes
            };

            if (capabilities.PackageSize > deviceCapabilities.PackageSize)
            {
                capabilities.PackageSize = deviceCapabilities.PackageSize;
            }

            if (capabilities.CrcMethod != deviceCapabilities.CrcMethod)
            {
                capabilities.CrcMethod = 0x00;
            }

            if (capabilities.SkipWrPackCnf != deviceCapabilities.SkipWrPackCnf)
            {
                capabilities.SkipWrPackCnf = 0x00;
            }

            if (capabilities.CrcType != deviceCapabilities.CrcType)
            {
                capabilities.CrcType = 0x00;
            }

            if (capabilities.Compression != deviceCapabilities.Compression)
            {
                capabilities.Compression = 0x00;
            }

            if (capabilities.ProtocolCrc != deviceCapabilities.ProtocolCrc)
            {
                capabilities.ProtocolCrc = 0x00;
            }

            if (capabilities.SkipErase != deviceCapabilities.SkipErase)
            {
                capabilities.SkipErase = 0x00;
            }

            if (capabilities.SkipWrPackCrc != deviceCapabilities.SkipWrPackCrc)
            {
                capabilities.SkipWrPackCrc = 0x00;
            }

            if (capabilities.EraseSectorVerify != deviceCapabilities.EraseSectorVerify)
            {
                capabilities.EraseSectorVerify = 0x00;
            }

            if ((capabilities.Flags & 0x01) != (deviceCapabilities.Flags & 0x01))
            {
                capabilities.Flags &= 0xfe;
            }

            return capabilities;
        }

        private static ExtCapabilities InitializeExtCapabilities(ExtCapabilities deviceExtCapabilities)
        {
            ExtCapabilities newExtCapabilities = new ExtCapabilities() 
            { 
                OosConfig = 0x1f, // all capabilities allowed
                UsbHandlingFlags = 0x01
            };

            // ext_OOS_config
            if ((newExtCapabilities.OosConfig & 0x01) != (deviceExtCapabilities.OosConfig & 0x01))
            {
                newExtCapabilities.OosConfig &= 0xfe;
            }

            if ((newExtCapabilities.OosConfig & 0x02) != (deviceExtCapabilities.OosConfig & 0x02))
            {
                newExtCapabilities.OosConfig &= 0xfd;
            }

            if ((newExtCapabilities.OosConfig & 0x04) != (deviceExtCapabilities.OosConfig & 0x04))
            {
                newExtCapabilities.OosConfig &= 0xfb;
            }

            if ((newExtCapabilities.OosConfig & 0x08) != (deviceExtCapabilities.OosConfig & 0x08))
            {
                newExtCapabilities.OosConfig &= 0xf7;
            }

            if ((newExtCapabilities.OosConfig & 0x10) != (deviceExtCapabilities.OosConfig & 0x10))
            {
                newExtCapabilities.OosConfig &= 0xef;
            }

            // UsbHandlingFlags
            if ((newExtCapabilities.UsbHandlingFlags & 0x01) != (deviceExtCapabilities.UsbHandlingFlags & 0x01))
            {
                newExtCapabilities.UsbHandlingFlags &= 0xfe;
            }

            return newExtCapabilities;
        }

        /// <summary>
        /// Thus toggles device and waits until device sends response that it is booted.
        /// This timeouts if product is not detected in 10 seconds.
        /// </summary>
        /// <param name="productServices">FUSE library product services object.</param>
        /// <param name="id">ConnectionIdentifier used by fuse library.</param>
        /// <returns>False if method timeouted, true if no timeout occurred.</returns>
        private bool ToggleVbatAndWaitForDevice(ProductServices productServices, ConnectionIdentifier id)
        {
            this.deviceAppeared = new AutoResetEvent(false);
            productServices.ProductPresenceChanged += new EventHandler<ProductPresenceEventArgs>(this.OnProductPresenceChanged);

            productServices.RegisterToPresenceEvents(id);
            OnToggleVbat();
            Tracer<Flash>.WriteInformation("Waiting device");
            bool retVal = this.deviceAppeared.WaitOne(10000);
            productServices.UnregisterPresenceEvents(id);

            this.deviceAppeared.Reset();
            productServices.ProductPresenceChanged -= new EventHandler<ProductPresenceEventArgs>(this.OnProductPresenceChanged);
            this.deviceAppeared.Close();
            return retVal;
        }

        /// <summary>
        /// Called when devices product presence changes.
        /// </summary>
        /// <param name="sender">Object which send the notification.</param>
        /// <param name="args">ProductPresenceEventArgs object.</param>
        private void OnProductPresenceChanged(object sender, ProductPresenceEventArgs args)
        {
            if (args.ProductPresenceState == ProductPresenceState.BootCompleted)
            {
                this.deviceAppeared.Set();
            }
        }

        #endregion

        #region Private methods used by SetToFlashMode method

        /// <summary>
        /// Gets the Product identity.
        /// If exception is raised toggle power and try again once.
        /// </summary>
        /// <returns>ProductIdentity object.</returns>
        /// <exception cref="FlashException"/>
        private ProductIdentity GetProductIdentity()
        {
            Tracer<Flash>.WriteInformation("Get product identity.");
            for (int i = 1; i <= 2; i++)
            {
                try
                {
                    ConnectionIdentifier id = this.dracoFuseConnection.GetConnection().ConnectionIdentifier;
                    if (this.dracoFuseConnection.GetProductServices().ReadProductPresence(id) == ProductPresenceState.BootCompleted)
                    {
                        return this.dracoFuseConnection.GetProductServices().ReadProductIdentity(id, ProductIdentityPart.All);
                    }
                }
                catch (FuseException e)
                {
                    if (i == 2)
                    {
                        throw new FlashException("Connection to phone is faulty.", e);
                    }
                }

                // If second try fails throw the exception
                if (i < 2)
                {
                    OnProgress(new FlashProgressEventArgs("Toggle device power", this.progress));
                    if (!this.ToggleVbatAndWaitForDevice(this.dracoFuseConnection.GetProductServices(), this.dracoFuseConnection.GetConnection().ConnectionIdentifier))
                    {
                        throw new FlashException("Failed to detect device");
                    }
                }
                else
                {
                    throw new FlashException("Failed to detect device");
                }
            }

            return null;
        }

        /// <summary>
        /// Downloads (sends) ifx entries.
        /// </summary>
        /// <param name="handlingFlags">handling flags.</param>
        /// <param name="genHeader">Generic header object of subfile.</param>
        /// <param name="options">Pathfinder options object, used to get timeout for USB sending (download).</param>
        /// <param name="fileParser">IfxFileParser object used to get subfile out the ffs file.</param>
        /// <param name="tocIndex">Toc index of subfile (to get download data).</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void Download(uint handlingFlags, GenericHeader genHeader, FiascoPathfinderOptions options, IfxFileParser fileParser, uint tocIndex)
        {
            this.SendSecStart(genHeader.Security);

            // Used to calculate checksum
            ushort checksum = 0x00;

            if ((handlingFlags & 0x2) == 0x2)
            {
                this.DownloadEep(handlingFlags, genHeader, options, fileParser, tocIndex, ref checksum);
            }
            else if ((handlingFlags & 0x00000010) == 0x00000010)
            {
                this.DownloadLoadmap(genHeader, handlingFlags, fileParser, tocIndex, ref checksum);
            }
            else
            {
                DownloadData downloadData = fileParser.GetDowloadData(tocIndex);
                this.DownloadSingle(downloadData.DataOffset, genHeader, 0, handlingFlags, fileParser);
            }

            // SEC_END
            ushort checkSNoutprocessing = 0x00;
            this.SendSecEnd(ref checkSNoutprocessing);

            if (checkSNoutprocessing != checksum && this.protocol332.Settings.Capabilities.CrcType != 1)
            {
                throw new FlashException(string.Format("Device provided checksum (0x{0:X04}) is not mathing one in file (0x{1:X04})", checkSNoutprocessing, checksum));
            }
        }

        /// <summary>
        /// Downloads EEP to device. Performs various EEP operations.
        /// </summary>
        /// <param name="handlingFlags">Handling flags.</param>
        /// <param name="genHeader">Generic header object of subfile.</param>
        /// <param name="options">FiascoPathFinderOptions.</param>
        /// <param name="fileParser">IfxFileParser object.</param>
        /// <param name="tocIndex">TocIndex used to get memory map.</param>
        /// <param name="checksum">Checksum value to be calculated.</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void DownloadEep(uint handlingFlags, GenericHeader genHeader, FiascoPathfinderOptions options, IfxFileParser fileParser, uint tocIndex, ref ushort checksum)
        {
            Tracer<Flash>.WriteInformation("Start download eep.");
            uint eepLength = 0x0;
            uint eepStart = 0x0;
            foreach (MemoryMap.MemoryMapEntry entry in genHeader.MemoryMap.Entry)
            {
                if (entry.Class == 7)
                {
                    eepLength = entry.Length;
                    eepStart = genHeader.MemoryMap.EepStartModeAddr - entry.Start;
                    break;
                }
            }

            DownloadData downloadData = fileParser.GetDowloadData(tocIndex);

            if (eepLength <= (256 * 1024))
            {
                byte[] eepAreaData = fileParser.GetDataFromOffset(downloadData.DataOffset, eepLength);

                checksum ^= BitConverter.ToUInt16(eepAreaData, (int)eepStart);
                if ((handlingFlags & 0x00000020) == 0x00000020)
                {
                    //// EEP dataload with boot test mode
                    Tracer<Flash>.WriteInformation("Download eep in boot test mode.");
                    checksum ^= (ushort)genHeader.MemoryMap.TestModeValue;
                    Array.Copy(BitConverter.GetBytes(genHeader.MemoryMap.TestModeValue), 0, eepAreaData, eepStart, 2);
                }
                else
                {
                    //// EEP dataload with boot normal mode
                    Tracer<Flash>.WriteInformation("Download eep in boot normal mode.");
                    checksum ^= (ushort)genHeader.MemoryMap.NormalModeValue;
                    Array.Copy(BitConverter.GetBytes(genHeader.MemoryMap.NormalModeValue), 0, eepAreaData, eepStart, 2);
                }

                // The regions are written with the patched mode word in place of the file's word.
                this.eepModeWord = new byte[] { eepAreaData[eepStart], eepAreaData[eepStart + 1] };
                this.eepModeAddress = genHeader.MemoryMap.EepStartModeAddr;
                try
                {
                    DownloadLoadmap(genHeader, handlingFlags, fileParser, tocIndex, ref checksum);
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
        /// Downloads loadmap to device.
        /// </summary>
        /// <param name="genericHeader">Generic header object.</param>
        /// <param name="handlingFlags">Handling flags.</param>
        /// <param name="fileParser">IfxFileParser object</param>
        /// <param name="uid">Uid of subfile.</param>
        /// <param name="checksum">Used to calculate checksum.</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void DownloadLoadmap(GenericHeader genericHeader, uint handlingFlags, IfxFileParser fileParser, uint uid, ref ushort checksum)
        {
            Tracer<Flash>.WriteInformation("Downloading loadmap");
            for (uint i = 0; i < 8; i++)
            {
                handlingFlags &= 0xff7fffff;
                if (genericHeader.Security.LoadMap[(int)i].UsedLength == 0)
                {
                    if ((genericHeader.Security.LoadMap[(int)i].ImageFlags & 0x80000000) == 0x80000000)
                    {
                        handlingFlags |= 0x00800000;
                        Tracer<Flash>.WriteInformation("Erasing region {0}", i);
                        this.EraseSingle(i, genericHeader.Security, handlingFlags);
                    }
                }
                else
                {
                    Tracer<Flash>.WriteInformation("Loading region {0}", i);
                    DownloadData downloadData = fileParser.GetDowloadData(uid, i);
                    this.DownloadSingle(downloadData.DataOffset, genericHeader, i, handlingFlags, fileParser);
                    checksum ^= (ushort)downloadData.Crc;
                }
            }
        }

        /// <summary>
        /// Downloads a single unit.
        /// </summary>
        /// <param name="dataOffset">Absolute offset of the data.</param>
        /// <param name="genericHeader">Generic header of the unit.</param>
        /// <param name="loadMapIndex">Index of the loadmap.</param>
        /// <param name="handlingFlags">HandlingFlags for additional operations.</param>
        /// <param name="fileParser">IfxFileParser to get the needed data.</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void DownloadSingle(uint dataOffset, GenericHeader genericHeader, uint loadMapIndex, uint handlingFlags, IfxFileParser fileParser)
        {
            Tracer<Flash>.WriteInformation("Download single loadmap");
            this.EraseSingle(loadMapIndex, genericHeader.Security, handlingFlags);

            if ((handlingFlags & 0x00000001) != 0x00000001)
            {
                throw new FlashException("Other file transfer modes than raw usb are not supported.");
            }

            this.OnProgress(new FlashProgressEventArgs("Downloading region " + loadMapIndex, this.progress));
            Tracer<Flash>.WriteInformation("Writing from file to flash in raw mode. Offset: {0}, address 0x{1:X08}, length {2}", dataOffset, genericHeader.Security.LoadMap[(int)loadMapIndex].StartAddress, genericHeader.Security.LoadMap[(int)loadMapIndex].UsedLength);
            this.RawFileWrite(genericHeader.Security.LoadMap[(int)loadMapIndex].StartAddress, dataOffset, genericHeader.Security.LoadMap[(int)loadMapIndex].UsedLength, fileParser);
            this.WaitEraseOrWriteEnd();            
        }

        /// <summary>
        /// Thus writes given length of data to device flash and waits that write succeeds.
        /// </summary>
        /// <param name="address">Address to start writing to.</param>
        /// <param name="offset">Offset to start reading from. AbsoluteOffset.</param>
        /// <param name="length">Amount of bytes to write.</param>
        /// <param name="fileParser">IfxFileParser object to read the data from.</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void RawFileWrite(uint address, uint offset, uint length, IfxFileParser fileParser)
        {
            Tracer<Flash>.WriteInformation("Raw transfer");
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashSetAddress, BitConverter.GetBytes(address), 2);
            this.protocol332.Send(PackageType.ReqFlashWriteImageRaw, BitConverter.GetBytes(length));

            uint written = 0;
            while (written < length)
            {
                uint nextRead;
                if ((length - written) > (1024 * 1024))
                {
                    nextRead = (1024 * 1024); // write max 1mb chunks
                }
                else
                {
                    nextRead = length - written;
                }

                byte[] data = fileParser.GetDataFromOffset(offset + written, nextRead);

                // While a static EEP is written, the chunk that holds the mode word carries the word
                // that DownloadEep patched, as the checksum assumes.
                if (this.eepModeWord != null && this.eepModeAddress >= address + written && this.eepModeAddress + 2 <= address + written + nextRead)
                {
                    Array.Copy(this.eepModeWord, 0, data, this.eepModeAddress - address - written, 2);
                }

                this.protocol332.SendRaw(data);
                written += nextRead;
            }

            this.protocol332.Receive(Protocol332.PackageType.ReqFlashWriteImageRaw, 4);
        }

        /// <summary>
        /// Erases a single unit memory.
        /// </summary>
        /// <param name="loadMapIndex">Index of loadmap. Used to determine which memory area to erase.</param>
        /// <param name="security">Security object of specific subfile. Used to determine erase areas.</param>
        /// <param name="handlingFlags">HandlingFlags to determine possible erase behaviour.</param>
        /// <exception cref="System.IndexOutOfRangeException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        private void EraseSingle(uint loadMapIndex, Security security, uint handlingFlags)
        {
            uint endAddress = 0;
            this.OnProgress(new FlashProgressEventArgs("Erasing region " + loadMapIndex, this.progress));
            Tracer<Flash>.WriteInformation("Erase single loadmap");

            // If erase whole flash is used, no need to erase more, everything is erased
            if ((handlingFlags & 0x00020000) == 0x00020000)
            {
                Tracer<Flash>.WriteInformation("Everyhting is already erased.");
                return;
            }

            if ((handlingFlags & 0x00040000) == 0x00040000 || (handlingFlags & 0x00800000) == 0x00800000)
            {
                // 0x40000 = "Forced whole area erase"
                // 0x800000 = "Empty Loadmap erase feature"
                endAddress = security.LoadMap[(int)loadMapIndex].StartAddress + security.LoadMap[(int)loadMapIndex].TotalLength - 2;
            }
            else
            {
                endAddress = security.LoadMap[(int)loadMapIndex].StartAddress + security.LoadMap[(int)loadMapIndex].UsedLength - 2;
            }

            this.EraseArea(security.LoadMap[(int)loadMapIndex].StartAddress, endAddress, (handlingFlags & 0x00000008) == 0x00000008);
        }

        /// <summary>
        /// Thus decides which dynamic eep erase to use and usees the better one based on situation.
        /// </summary>
        /// <param name="handlingFlags">Handling flags of specific subfile.</param>
        /// <param name="genericHeader">Generic header object of specific subfile.</param>
        /// <param name="options">FiascoPathFinderOptions object.</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void CondDynEepErase(uint handlingFlags, GenericHeader genericHeader, FiascoPathfinderOptions options)
        {
            if ((handlingFlags & 0x00020000) == 0x00020000)
            {
                this.OnProgress(new FlashProgressEventArgs("Erasing all dyn eep...", this.progress));
                EraseDynEepAll(handlingFlags, genericHeader);
            }
            else if ((handlingFlags & 0x00000800) == 0x00000800)
            {
                this.OnProgress(new FlashProgressEventArgs("Erasing dyn eep...", this.progress));
                EraseDynEep(handlingFlags, genericHeader);
            }
            else
            {
                Tracer<Flash>.WriteInformation("No valid erase reason. Erase dyn eep skipped.");
            }
        }

        /// <summary>
        /// Sends SecStart command.
        /// </summary>
        /// <param name="security">Security object to be sent as a data in SecStart cmd.</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        private void SendSecStart(Security security)
        {
            Tracer<Flash>.WriteInformation("Send sec start");
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqSecStart, security.Value, 2);
        }

        /// <summary>
        /// Erases dynamic eep.
        /// </summary>
        /// <param name="handlingFlags">Used to indicate possible erase behaviour. FFS and Cust erases are taken into account this time.</param>
        /// <param name="genHeader">Generic header object.</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void EraseDynEepAll(uint handlingFlags, GenericHeader genHeader)
        {
            Security security = new Security();
            uint startAddress, endAddress;
            if (this.refFileGenericHeader.Hardware.FlashTechnology == 0)
            {
                // Simple device
                startAddress = 0x40000000;  // Base address in boot mode
                endAddress = 0x40000000 + this.eraseSize - 2; // size is checked by device
                security.LoadMap.Add(
                    new Security.Region()
                    {
                        ImageFlags = 0x00000000, // No special utilization, loadmap will be erased no matter what
                        StartAddress = 0x00000000,
                        TotalLength = 0xFFFFFFFF,
                        UsedLength = 0xFFFFFFFF
                    });
            }
            else
            {
                // Complex device
                startAddress = 0x0;

                if ((handlingFlags & 0x000A0000) == 0x000A0000)
                {
                    endAddress = 0xFFFFFFFE;
                }
                else
                {
                    endAddress = 0xFFFFFFFF;
                }

                foreach (MemoryMap.MemoryMapEntry entry in genHeader.MemoryMap.Entry)
                {
                    if (entry.Class == 6)
                    {
                        security.LoadMap.Add(
                            new Security.Region()
                            {
                                ImageFlags = 0x00000000, // No special utilization, loadmap will be erased no matter what
                                StartAddress = (uint)entry.Start,
                                TotalLength = (uint)(entry.Start + entry.Length - 2),
                                UsedLength = (uint)(entry.Start + entry.Length - 2),
                            });
                        break;
                    }
                }
            }

            this.SendSecStart(security);
            this.EraseArea(startAddress, endAddress, true);
            ushort checkSum = 0;
            this.SendSecEnd(ref checkSum);
        }

        /// <summary>
        /// Erases dynamic eep.
        /// </summary>
        /// <param name="handlingFlags">Handling flags used to indicate possible eep erase behaviour. FFS and Cust erases are disabled this time.</param>
        /// <param name="genHeader">Generic header object.</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void EraseDynEep(uint handlingFlags, GenericHeader genHeader)
        {
            uint startAddress = 0x0;
            uint endAddress = 0x0;

            Security security = new Security(genHeader.Security.Value.ToArray());
            foreach (MemoryMap.MemoryMapEntry entry in genHeader.MemoryMap.Entry)
            {
                if (entry.Class == 6)
                {
                    security.LoadMap.ElementAt(0).ImageFlags = 0x00000000;
                    security.LoadMap.ElementAt(0).StartAddress = (uint)entry.Start;
                    security.LoadMap.ElementAt(0).TotalLength = (uint)(entry.Start + entry.Length - 2);
                    security.LoadMap.ElementAt(0).UsedLength = (uint)(entry.Start + entry.Length - 2);
                    startAddress = (uint)entry.Start;
                    endAddress = (uint)(entry.Start + entry.Length - 2);
                    break;
                }
            }

            this.SendSecStart(security);
            EraseArea(startAddress, endAddress, true);
            ushort checkSum = 0;
            this.SendSecEnd(ref checkSum);
        }

        /// <summary>
        /// Erases the phone memory from given range.
        /// </summary>
        /// <param name="startAddress">Erase start address.</param>
        /// <param name="endAddress">Erase end address.</param>
        /// <param name="waitEraseEnd">Wait erasing end (wait erase command reply).</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        private void EraseArea(uint startAddress, uint endAddress, bool waitEraseEnd)
        {
            List<Byte> eraseAddress = BitConverter.GetBytes(startAddress).ToList();
            eraseAddress.AddRange(BitConverter.GetBytes(endAddress).ToList());
            Tracer<Flash>.WriteInformation("Erasing {0}bytes. Address range: 0x{1:X8} - 0x{2:X8}", endAddress - startAddress, startAddress, endAddress);
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashEraseStart, eraseAddress.ToArray(), 2);

            // waitEraseOrWriteEnd
            if (waitEraseEnd)
            {
                this.WaitEraseOrWriteEnd();
            }
        }

        /// <summary>
        /// Thus sends SecEnd command.
        /// </summary>
        /// <param name="checksum">Will be updated if response contains checksum.</param>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        private void SendSecEnd(ref ushort checksum)
        {
            Tracer<Flash>.WriteInformation("Send sec end");
            int length = 2;
            if (this.protocol332.Settings.Capabilities.CrcMethod == 1)
            {
                length = 4;
            }

            byte[] secEndRead = this.protocol332.SendAndReceive(PackageType.ReqSecEnd, new byte[2] {0x00, 0x00}, length);

            if (secEndRead.ElementAt(0) != 1)
            {
                throw new FlashException("Operation failed. ReqSecEnd reported error.");
            }
            else if (this.protocol332.Settings.Capabilities.CrcMethod == 1)
            {
                checksum = BitConverter.ToUInt16(secEndRead, 2);
            }
        }

        /// <summary>
        /// Waits erase or write to end.
        /// </summary>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        private void WaitEraseOrWriteEnd()
        {
            byte[] eraseWriteReply = new byte[6] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // initial phase mode == 0 (erase in progress)
            byte[] reserved = new byte[2] { 0x00, 0x00 }; // reserved

            Tracer<Flash>.WriteInformation("Wait for erase or write end.");

            var watch = new Stopwatch();
            watch.Start();

            while (eraseWriteReply.ElementAt(0) == 0x00)
            {
                eraseWriteReply = this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashEraseCheck, reserved, 6);
                if (eraseWriteReply.ElementAt(0) == 0x00)
                {
                    // phase mode == 0 (erase in progress)
                    Thread.Sleep(100); // Slow down communication.
                }
            }
         }

        /// <summary>
        /// Sets the handling flags.
        /// </summary>
        /// <param name="genHeader">Generic header object of abstract subfile entry.</param>
        /// <param name="handlingFlags">Variable to update flags into.</param>
        /// <param name="options">System specific phone flashtool options.</param>
        /// <param name="entry">Abstract subfile entry.</param>
        private void SetHandlingFlags(GenericHeader genHeader, ref uint handlingFlags, FiascoPathfinderOptions options, IfxEntry entry)
        {
            if (genHeader.Security.LoadMagic == 0x1fedabe)
            {
                 handlingFlags |= 0x00000010; // use loadmap
            }

            if ((this.protocol332.Settings.ExtCapabilities.UsbHandlingFlags & 0x01) == 0x01)
            {
                handlingFlags |= 0x00000001; // raw usb
            }

            if ((this.protocol332.Settings.ExtCapabilities.UsbHandlingFlags & 0x01) == 0x01 && options.UsePreErase == 1)
            {
                handlingFlags |= 0x00000008; // pre-erase
            }

            switch (entry.MemoryClass)
            {
                case MemoryClass.CodeClass:
                    if ((options.EraseWholeFlash == 1 || options.EraseAllInclBadBlocks == 1) && this.refFileGenericHeader.Hardware.FlashTechnology == 0)
                    {
                        handlingFlags |= 0x00020000; // erase whole flash
                    }
                    else if (this.bootMode != 0xCC)
                    {
                        handlingFlags |= 0x00000800; // erase code dyn eep
                    }

                    if (options.ForceWholeAreaErase == 1)
                    {
                        handlingFlags |= 0x00040000; // forced whole area erase
                    }

                    break;

                case MemoryClass.BootCorePsiClass:
                case MemoryClass.BootCoreSlbClass:
                case MemoryClass.BootCoreEblClass:
                    if (options.ForceWholeAreaErase == 1)
                    {
                        handlingFlags |= 0x00040000; // forced whole area erase
                    }

                    if ((options.EraseWholeFlash == 1 || options.EraseAllInclBadBlocks == 1) && this.refFileGenericHeader.Hardware.FlashTechnology != 0)
                    {
                        handlingFlags |= 0x00020000; // erase whole flash
                    }

                    break;

                case MemoryClass.StatEepClass:
                    if (options.EepDlBootTestMode == 1)
                    {
                        handlingFlags |= 0x00000020; // eep boot test mode
                    }

                    handlingFlags |= 0x00000002; // eep area present
                    break;

                case MemoryClass.CustClass:
                case MemoryClass.StaticFfsClass:
                case MemoryClass.DynamicFfsClass:
                case MemoryClass.DspSwClass:
                case MemoryClass.RootDiskClass:
                case MemoryClass.CustDiskClass:
                case MemoryClass.UserDiskClass:
                    break;
                default:
                    throw new FlashException("Could not find suitable memory class");
            }
        }

        /// <summary>
        /// Sends injected xml if needed by device.
        /// </summary>
        /// <param name="fileParser">The file parser.</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        private void SendInjectedXml(IfxFileParser fileParser)
        {
            // If 0x10 (Config Mgt; AT command inject) is not supported
            // we can proceed onwards.
            if ((this.protocol332.Settings.ExtCapabilities.OosConfig & 16) != 16)
            {
                return;
            }

            Tracer<Flash>.WriteInformation("Find xml element from file");

            // Get the injected xml element
            byte[] xmlElement;
            try
            {
                xmlElement = fileParser.GetInjectedElement(ElementType.InjectedPdfElemType);
            }
            catch (ElementNotFoundException )
            {
                Tracer<Flash>.WriteInformation("Xml element was not found in file");
                return;
            }

            // Write out the xml element
            List<byte> sendData = new List<byte>();
            sendData.AddRange(BitConverter.GetBytes(0x1));
            sendData.AddRange(BitConverter.GetBytes((uint)11));
            sendData.AddRange(BitConverter.GetBytes((uint)xmlElement.Length));
            sendData.AddRange(Enumerable.Repeat((byte)0x0, 4));
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqOutOfSessionControl, sendData.ToArray(), 4);
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqOutOfSessionDataWrite, xmlElement, 2);
            Tracer<Flash>.WriteInformation("Xml file sent");
            OnProgress(new FlashProgressEventArgs("Xml file sent", this.progress));
        }

        /// <summary>
        /// Thus gets flash id of the device and erase size from the reply. This is needed in wipe out eep header calculation.
        /// </summary>
        /// <param name="hardware">Hardware object.</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="System.IndexOutOfRangeException"/>
        private void GetFlashId(Hardware hardware)
        {
            Tracer<Flash>.WriteInformation("Get flash id and erase size");

            // Set address
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqFlashId, hardware.Value, 2);

            // Get flashinfo
            this.protocol332.Send((PackageType)0x84, new byte[2] { 0x00, 0x00 });

            byte[] response = this.protocol332.Receive(PackageType.ReqCfiInfo1, 256);

            // Create flashinfo objects
            List<FlashInfo> listOfFlashInfos = new List<FlashInfo>(3);
            for (int offset = 0; offset < 256; offset += 64)
            {
                listOfFlashInfos.Add(new FlashInfo(response.Skip(offset).Take(64).ToArray()));
            }

            // Return first 192 bytes
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqCfiInfo2, response.Take(192).ToArray(), 2);

            // Write paramaters to screen
            Tracer<Flash>.WriteInformation("FlashId: 0x{0:X8}", (listOfFlashInfos[0].Id << 16) + listOfFlashInfos[0].Manufacturer);
            Tracer<Flash>.WriteInformation("Vpp voltage: {0}", listOfFlashInfos[0].Algorithm >> 16);

            this.OnSwitchVpp(
                new SwitchVppArg(
                (int)(listOfFlashInfos[0].Algorithm >> 16),
                true));

            // Count erase size
            this.eraseSize = 0;
            foreach (FlashInfo flashInfo in listOfFlashInfos)
            {
                this.eraseSize += flashInfo.Size;
            }
        }

        /// <summary>
        /// Checks device capability and modifies it if device has admissible capability which is not compatible with us
        /// and calls initialize on protocol 332.
        /// </summary>
        /// <param name="options">FiascoPathfinderOptions object</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        private void SetCapabilitiesAndInitializeProtocol(FiascoPathfinderOptions options)
        {
            // Make sure Ebl version is proper and get its capabilities
            Tracer<Flash>.WriteInformation("Read Ebl Version");
            List<byte> eblVersion = this.bootComm.Receive(76);
            BootEblVersion deviceEblVersion = new BootEblVersion(eblVersion.ToArray());
            if (deviceEblVersion.ExpectedMemoryClass != 0)
            {
                for (int i = 0; i < this.filesToFlash.Count; i++)
                {
                    if ((int)this.filesToFlash.ElementAt(i).MemoryClass == deviceEblVersion.ExpectedMemoryClass)
                    {
                        // Move it to the front
                        this.filesToFlash.Insert(0, this.filesToFlash.ElementAt(i));
                        this.filesToFlash.RemoveAt(i + 1);
                        break;
                    }
                }
            }

            if (deviceEblVersion.Capabilities.ProtocolVersion != 0x03)
            {
                // Protocol version is not supported
                throw new FlashException("Only protocol 3.32 is supported");
            }

            this.bootMode = deviceEblVersion.BootMode;

            // Set capabilities and extCapabilities and call Protocol 3.32 initialize method.
            Tracer<Flash>.WriteInformation("Initialize capabilities");
            deviceEblVersion.Capabilities = InitializeCapabilities(deviceEblVersion.Capabilities);
            if ((deviceEblVersion.Capabilities.Flags & 0x01) == 0x01)
            {
                deviceEblVersion.ExtCapabilities = InitializeExtCapabilities(deviceEblVersion.ExtCapabilities);
            }

            this.bootComm.Uninitialize();
            this.bootComm = null;
            Tracer<Flash>.WriteInformation("Initialize protocol");
            this.protocol332 = new Protocol332.Protocol332(this.messaging);
            this.protocol332.Initialize(options.TimeoutComm);
            this.protocol332.SendAndReceive(Protocol332.PackageType.ReqSetProtConf, deviceEblVersion.Value, 2);
            this.protocol332.Initialize(deviceEblVersion.Capabilities, deviceEblVersion.ExtCapabilities, options.TimeoutComm);

            OnProgress(new FlashProgressEventArgs("Capabilities are set and protocol initialized", this.progress));
        }

        /// <summary>
        /// Sends ebl.
        /// </summary>
        /// <param name="fileParser">IfxFileParser object.</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="Nokia.Draco.Lepton.Flash.FlashException"/>
        /// <exception cref="Nokia.Draco.Lepton.Flash.ElementNotFoundException"/>
        private void SendEbl(IfxFileParser fileParser)
        {
            // Send Ebl
            byte[] ebl;
            byte checkSumEbl = 0x00;
            this.OnProgress(new FlashProgressEventArgs("Send Ebl", this.progress));

            // Get ebl
            try
            {
                Tracer<Flash>.WriteInformation("Search for PSI element from file");
                ebl = fileParser.GetInjectedElement(ElementType.InjectedEblElemType);

                // Calculate checksum
                foreach (byte oneByte in ebl)
                {
                    checkSumEbl ^= oneByte;
                }
            }
            catch (ElementNotFoundException )
            {
                Tracer<Flash>.WriteInformation("PSI element not in file. Will use predefined ebl loader.");
                ebl = EblXgold213.Value.Skip(2).Take(EblXgold213.Length).ToArray();
                checkSumEbl = EblXgold213.Value.ElementAt(EblXgold213.Length + 2);
            }

            Tracer<Flash>.WriteInformation("Send ebl length");
            byte[] eblLength = BitConverter.GetBytes(ebl.Length).ToArray();
            this.bootComm.Send(new List<byte>(eblLength));

            Tracer<Flash>.WriteInformation("Wait for ebl loader response");
            List<byte> eblReady = this.bootComm.Receive(2);
            if (eblReady.ElementAt(0) != 0xCC || eblReady.ElementAt(1) != 0xCC)
            {
                throw new FlashException("Ebl sending failed. Ebl ready indication after ebl length sending failed");
            }

            Tracer<Flash>.WriteInformation("Send ebl");
            this.bootComm.Send(new List<byte>(ebl));

            Tracer<Flash>.WriteInformation("Send checksum");
            this.bootComm.Send(new List<byte>() { checkSumEbl });

            eblReady.Clear();
            this.bootComm.Receive(2);
            this.OnProgress(new FlashProgressEventArgs("Ebl sent", this.progress));
        }

        /// <summary>
        /// Sends ebl loader.
        /// </summary>
        /// <param name="fileParser">IfxFileParser object.</param>
        /// <exception cref="System.IO.EndOfStreamException"/>
        /// <exception cref="Nokia.Draco.Lepton.Protocol332.Protocol332Exception"/>
        /// <exception cref="Nokia.Draco.Lepton.Flash.FlashException"/>
        /// <exception cref="Nokia.Draco.Lepton.Flash.ElementNotFoundException"/>
        private void SendEblLoader(IfxFileParser fileParser)
        {
            // Send Ebl loader
            byte[] psi;
            byte checkSumPsi = 0x00;
            this.OnProgress(new FlashProgressEventArgs("Send Ebl loader", this.progress));

            // Get PSI
            try
            {
                psi = fileParser.GetInjectedElement(ElementType.InjectedPsiElemType);
                foreach (byte oneByte in psi)
                {
                    checkSumPsi ^= oneByte;
                }
            }
            catch (ElementNotFoundException )
            {
                Tracer<Flash>.WriteInformation("PSI element not in file. Will use predefined ebl loader.");
                psi = Xg213BootLoad.Value.Skip(2).Take(Xg213BootLoad.Length).ToArray();
                checkSumPsi = Xg213BootLoad.Value.ElementAt(Xg213BootLoad.Length + 2);
            }

            // Calculate length.
            List<byte> psiLength = new List<byte>();

            // Start byte
            psiLength.Add(0x30);

            // Length is written 2 bytes.
            psiLength.AddRange(BitConverter.GetBytes(psi.Length).Take(2));

            // End byte
            psiLength.Add(0xFF);

            Tracer<Flash>.WriteInformation("Send length");
            this.bootComm.Send(psiLength);

            Tracer<Flash>.WriteInformation("Send payload");
            this.bootComm.Send(new List<byte>(psi));

            Tracer<Flash>.WriteInformation("Send checksum");
            this.bootComm.Send(new List<byte>() { checkSumPsi });

            // Get confirmation that ebl was sent OK.
            List<byte> reply = this.bootComm.Receive(2);
            if (reply.ElementAt(0) != 1)
            {
                throw new FlashException("Ebl loader sending failed. Unexpected response received.");
            }

            OnProgress(new FlashProgressEventArgs("Ebl loader sent", this.progress));
     
            // Receive ready message.
            reply = this.bootComm.Receive(2);
            if (reply.ElementAt(0) != 0x00 || reply.ElementAt(1) != 0xAA)
            {
                throw new FlashException("Ebl loader sending failed. Ready indication receiving failed");
            }

            Tracer<Flash>.WriteInformation("Ebl loader ready");
        }

        /// <summary>
        /// Thus sends the sync message to be able get the ebl and ebl loader
        /// </summary>
        /// <exception cref="BootTimeCommunicationException"/>
        /// <exception cref="Nokia.Draco.Lepton.Flash.FlashException"/>
        private void SendSyncMessage()
        {
            this.OnProgress(new FlashProgressEventArgs("Send Sync message", this.progress));
            this.bootComm.Send(new List<byte>() { 0x41, 0x54 });
            this.bootComm.Send(new List<byte>() { 0x41, 0x54 });
            List<byte> read = this.bootComm.Receive(24);
            Tracer<Flash>.WriteInformation("Response received: {0}", BitConverter.ToString(read.ToArray()));
            this.OnProgress(new FlashProgressEventArgs("Response received", this.progress));
            if (read.ElementAt(2) != 0x59 && read.ElementAt(2) != 0x55) // 'Y' || 'U'
            {
                throw new FlashException("Synchonization response invalid");
            }

            this.OnProgress(new FlashProgressEventArgs("Sync response verified", this.progress));
        }

        /// <summary>
        /// Writes the name and file version of this library to the trace.
        /// </summary>
        private static void PrintFileVersionInfo()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string fileVersion = FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
            Tracer<Flash>.WriteInformation("Currently using {0} with version {1}", assembly.GetName().Name, fileVersion);
        }
        #endregion

        #region private variables

        /// <summary>
        /// Connection object which provides communication between phone and this lib.
        /// </summary>
        private IDracoConnection connection;

        /// <summary>
        /// List of entries that will be sent to phone.
        /// </summary>
        private List<IfxEntry> filesToFlash;

        /// <summary>
        /// Is the connection casted to IDracoFuseConnection.
        /// </summary>
        private IDracoFuseConnection dracoFuseConnection;

        /// <summary>
        /// Messaging object of the connection casted to IDracoIsiMessaging.
        /// </summary>
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// Signalled when the device has completed booting.
        /// </summary>
        private AutoResetEvent deviceAppeared;

        /// <summary>
        /// Instance object for BootTimeCommunications class.
        /// </summary>
        private BootTimeCommunications bootComm;

        /// <summary>
        /// Instance object for Protocol332 class.
        /// </summary>
        private Protocol332.Protocol332 protocol332;

        /// <summary>
        /// The phone largest block memory area erase size (needed by wipeout eep header calculation).
        /// </summary>
        private uint eraseSize;

        /// <summary>
        /// Indicates the boot mode (used by erasing checks)
        /// </summary>
        private uint bootMode;

        /// <summary>
        /// Integer value of percentage of completed flashing.
        /// </summary>
        private byte progress;

        /// <summary>
        /// Reference generic header of golden file (GENERIC_FOR_COMPARISON is expected, rest should match this file).
        /// </summary>
        private GenericHeader refFileGenericHeader;

        /// <summary>
        /// Mode word that DownloadEep patches into a static EEP. While its regions are written,
        /// RawFileWrite sends it in place of the file's word; null at any other time.
        /// </summary>
        private byte[] eepModeWord;

        /// <summary>
        /// Flash address of eepModeWord.
        /// </summary>
        private uint eepModeAddress;
        #endregion
    }
}
