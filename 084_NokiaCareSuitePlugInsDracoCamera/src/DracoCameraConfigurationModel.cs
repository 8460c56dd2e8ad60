namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Xml;
    using System.Text;
    using System.Linq;

    using Ionic.Zip;

    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.PlugIns.DracoCameraConfiguration.SystemHelper;
    using Nokia.CareSuite.PlugIns.DracoCameraConfiguration.EventArgs;

    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Connectivity.Messaging;

    using Nokia.Fuse.Messages;

 	/// <summary>
 	/// Reads each camera's configuration ID and version from the connected product and finds a
 	/// matching CRC-checked DCC file in the data package folders. It then writes that file's first
 	/// block back in sub-blocks. readingResult is only set by ReadCameraConfiguration, so
 	/// WriteAsync relies on a read having run first.
 	/// </summary>
 	internal sealed class DracoCameraConfigurationModel : IDracoCameraConfigurationModel, IActivatable
  	{
        /// <summary>
        /// The Preference name that is used for keeping the data packages preferences.
        /// </summary>
        private const string DataPackagesSearchPathsPreferencesName = "DataPackages/SearchPaths";

        /// <summary>
        /// The Draco endpoint.
        /// </summary>
        private readonly IDeviceEndpoint<IDracoConnection> draco;

        /// <summary>
        /// The Action Reporting interface.
        /// </summary>
        private readonly IActionReporting actionReporting;

        /// <summary>
        /// The Preferences interface.
        /// </summary>
        private readonly IPreferences preferences;

        /// <summary>
        /// The Application preference accessor.
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// The Selected Connection.
        /// </summary>
        private readonly ISelectedConnection selectedConnection;

        /// <summary>
        /// The System context.
        /// </summary>
        private readonly ISystemContext systemContext;

        /// <summary>
        /// Camera configuraiton reading result got from product
        /// </summary>
        private List<CameraConfigurationInfo> readingResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoCameraConfigurationModel"/> class.
        /// </summary>
        /// <param name="draco">The draco endpoint.</param>
        /// <param name="actionReporting">The action reporting.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="selectedConnection">The Selected Connection.</param>
        public DracoCameraConfigurationModel(
            IDeviceEndpoint<IDracoConnection> draco,
            IActionReporting actionReporting,
            IPreferences preferences,
            ISelectedConnection selectedConnection)
            : this(draco, actionReporting, preferences, selectedConnection, new SystemContext())
        {
        }

        /// <summary>
        /// A List to store the Data package product folders where DCC files/folder is found
        /// </summary>
        private List<string> dataPackageProductFolders = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoCameraConfigurationModel"/> class.
        /// </summary>
        /// <param name="draco">The draco endpoint.</param>
        /// <param name="actionReporting">The action reporting.</param>
        /// <param name="preferences">The preferences.</param>
        /// <param name="selectedConnection">The Selected Connection.</param>
        /// <param name="systemContext">The System context.</param>
        public DracoCameraConfigurationModel(
            IDeviceEndpoint<IDracoConnection> draco,
            IActionReporting actionReporting,
            IPreferences preferences,
            ISelectedConnection selectedConnection,
            ISystemContext systemContext)
        {
            this.draco = draco;
            this.actionReporting = actionReporting;
            this.preferences = preferences;
            this.preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            this.selectedConnection = selectedConnection;
            this.systemContext = systemContext;
        }

        /// <summary>
        /// Invoked when state of Draco is changed.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Invoked when the local DCC files available value is changed.
        /// </summary>
        public event EventHandler<DccFilesAvailableEventArgs> DccFilesAvailableChanged;

        /// <summary>
        /// Invoked when camera configuration write completed.
        /// </summary>
        public event EventHandler<WriteCompletedEventArgs> WriteCompleted;

        /// <summary>
        /// Gets a value indicating whether the product is connected or not.
        /// </summary>
        public bool ProductConnected
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether there are the DCC files under DataPackages.
        /// </summary>
        internal bool DccFilesPresent
        {
            get
            {
                // Search paths are only checked once a product is connected and identified,
                // because the folder name comes from its ProductType.
                bool isConnected = selectedConnection.Connection != null &&
                  selectedConnection.Connection.ProductConnected &&
                  selectedConnection.Connection.ProductIdentified;

                // This getter rebuilds dataPackageProductFolders on every read.
                // GetConfigurationVersion later searches this list, so reading this property
                // changes what is looked up.
                dataPackageProductFolders.Clear();

                var localDataPackageSearchPaths = this.DataPackageSearchPaths();

                if (this.DataPackageSearchPaths().Count > 0)
                {
                    if (isConnected)
                    {
                        try
                        {
                            string phoneType = selectedConnection.Connection.ProductType;

                            foreach (string searchPath in localDataPackageSearchPaths)
                            {
                                string dataPackageProductFolder = System.IO.Path.Combine(searchPath, phoneType);

                                // Skips product types that would resolve outside the search path.
                                if (!IsPathInsideFolder(searchPath, dataPackageProductFolder))
                                {
                                    continue;
                                }

                                if (Directory.Exists(dataPackageProductFolder))
                                {
                                    string[] dccFiles = systemContext.GetDirectoryFiles(
                                        dataPackageProductFolder,
                                        "dcc_*.fpl",
                                        SearchOption.TopDirectoryOnly);

                                    // A folder qualifies if it has a dcc_*.fpl package at top
                                    // level, or else exactly one DCCProductData subfolder.
                                    if (dccFiles.Length > 0)
                                    {
                                        dataPackageProductFolders.Add(dataPackageProductFolder);
                                    }
                                    else
                                    {
                                        string[] directories = systemContext.GetDirectorySubdirectories(
                                               dataPackageProductFolder,
                                               "DCCProductData",
                                               SearchOption.TopDirectoryOnly);

                                        // DCCProductData folder present
                                        if (directories.Length == 1)
                                        {
                                            dataPackageProductFolders.Add(dataPackageProductFolder);
                                        }
                                    }
                                }
                            }

                            if (dataPackageProductFolders.Count > 0)
                            {
                                return true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Subscribes before reading the current state, then raises the state change once. That
            // also runs the preference handler, which reads the cameras if files are present.
            this.draco.Changed += this.HandleDracoStateChanged;
            this.preferences.PreferenceChanged += this.PreferencesOnPreferenceChanged;
            this.ProductConnected = this.draco.IsEndpointReady;
            this.OnStateChanged(new StateChangedEventArgs(this.draco.IsEndpointReady));
        }

        /// <summary>
        /// Dectivates this instance.
        /// </summary>
        public void Deactivate()
        {
            this.draco.Changed -= this.HandleDracoStateChanged;
            this.preferences.PreferenceChanged -= this.PreferencesOnPreferenceChanged;
        }

        /// <summary>
        /// Write camera configuration data to the product. It is an async method.
        /// </summary>
        public void WriteAsync()
        {
            // There is no camera configuration successfully reading.
            if (readingResult.Count == 0)
            {
                this.OnWriteCompleted(new WriteCompletedEventArgs(false, "Reading Camera Configuration failed"));
                return;
            }

            // The write runs on a work item. Completion is reported only through WriteCompleted.
            this.systemContext.QueueWorkItem(this.Write);
        }

        /// <summary>
        /// Write camera configuration data to product.
        /// </summary>
        /// <param name="state">The state.</param>
        internal void Write(object state)
        {
            Exception exception = null;
            IDracoIsiMessaging dracoMessaging = null;
            try
            {
                IDracoConnection connection = this.draco.GetEndpoint();
                dracoMessaging = DracoIsiMessaging.CreateInstance(connection);
                dracoMessaging.Initialize();

                try
                {
                    // Stops at the first camera that fails. Cameras written before it keep their
                    // new data.
                    for (int i = 0; i < readingResult.Count; ++i)
                    {
                        WriteCameraConfigurationData(dracoMessaging, readingResult[i].CameraId, readingResult[i].DccDataInfo);
                    }
                }
                catch (InvalidResponseException ire)
                {
                    exception = ire;
                    Tracer<DracoCameraConfigurationModel>.WriteError(ire);
                    this.WriteActionReportLog("DCC Writing", ActionStatus.Failed, "DCC writing failed");
                    this.OnWriteCompleted(new WriteCompletedEventArgs(false, ire.Message));
                }

                // InvalidResponseException produces a failed WriteCompleted here. Any other
                // exception is reported as a failed WriteCompleted by the outer handler.
                if (exception == null)
                {
                    this.WriteActionReportLog("DCC Writing", ActionStatus.Succeeded, "DCC writing succeeded");
                    this.OnWriteCompleted(new WriteCompletedEventArgs(true, null));
                }
            }
            catch (Exception ex)
            {
                Tracer<DracoCameraConfigurationModel>.WriteError(ex);
                this.WriteActionReportLog("DCC Writing", ActionStatus.Failed, "DCC writing failed");
                this.OnWriteCompleted(new WriteCompletedEventArgs(false, ex.Message));
            }
            finally
            {
                if (dracoMessaging != null)
                {
                    dracoMessaging.Release();
                }
            }
        }

        /// <summary>
        /// Write the camera configuration data.
        /// </summary>
        /// <param name="dracoMessaging">The draco messaging.</param>
        /// <param name="cameraId">The camera Id.</param>
        /// <param name="dccDataInfo">The dcc data info.</param>
        internal void WriteCameraConfigurationData(IDracoIsiMessaging dracoMessaging, int cameraId, DccDataInfo dccDataInfo)
        {
            int offset = 0;
            byte subBlockNo = 1;
            // The data is sent in chunks of at most MaxBlockSize bytes. For example, 70000 bytes
            // go as a 65520-byte chunk and then a 4480-byte chunk. The loop stops at the first
            // error, because any failure throws out of the method.
            while (offset < dccDataInfo.FirstBlockData.Count)
            {
                IsiMessage request = new IsiMessage();
                request.Resource = 97;
                request.MessageId = 151;

                int block = dccDataInfo.FirstBlockData.Count - offset;

                // 65512 + 8 = 65520 bytes of payload per sub-block. The chunk length must still
                // fit the ushort length fields written below.
                const ushort MaxBlockSize = 65512 + 8; // 65512 is the max size defined in specification
                if (block > MaxBlockSize)
                {
                    block = MaxBlockSize;
                }

                // Pads the chunk up to a multiple of 4 bytes. For example, a 10-byte chunk gets 2
                // zero bytes, and a 65520-byte chunk gets none.
                ushort padding = 0;
                while (((block + padding) % 4) != 0)
                {
                    ++padding;
                }

                List<byte> byteData = new List<byte>();
                byteData.Add((byte)cameraId);
                byteData.Add(1); // SubBlock Count
                byteData.Add(0x29); // SubBlock Id
                byteData.Add(0); // 0 -- DCC
                // The length field counts the chunk, its padding and 8 more bytes, written
                // big-endian. A 10-byte chunk with 2 bytes of padding gives 20, sent as 00 14.
                byteData.AddRange(GetByteTableFromUInt16((ushort)(block + padding + 8))); // 8 -- The prefix three bytes and padding.
                byteData.Add(subBlockNo);
                // Total sub-blocks is the ceiling of Count / MaxBlockSize. For 70000 bytes that is
                // (70000 + 65519) / 65520 = 2. It is cast to a byte, so it is only correct up to
                // 255 sub-blocks.
                byteData.Add((byte)((dccDataInfo.FirstBlockData.Count + MaxBlockSize - 1) / MaxBlockSize)); // total subblocks
                // This is the unpadded chunk length, written big-endian. The receiver uses it to
                // tell real data from the padding that follows.
                byteData.AddRange(GetByteTableFromUInt16((ushort)block));
                byteData.AddRange(dccDataInfo.FirstBlockData.GetRange(offset, block));
                offset += block;

                while (padding > 0)
                {
                    byteData.Add(0);
                    --padding;
                }

                request.IsiData = byteData.ToArray();

                try
                {
                    IsiMessage response = dracoMessaging.SendAndReceive(request, TimeSpan.FromSeconds(5));
                    // Success needs response ID 152 and a zero first data byte. Any other ID, or a
                    // non-zero status, counts as a rejected sub-block.
                    if (response[IsiMessage.MessageIdIndex] != 152
                        || (response[IsiMessage.MessageIdIndex] == 152
                        && response[IsiMessage.FirstDataByteIndex] != 0))
                    {
                        throw new InvalidResponseException(string.Format(
                                    CultureInfo.InvariantCulture,
                                    "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                                    "Error",
                                    Environment.NewLine,
                                    BitConverter.ToString(request.Contents).Replace("-", ","),
                                    Environment.NewLine,
                                    BitConverter.ToString(response.Contents).Replace("-", ",")));
                    }

                    ++subBlockNo;
                }
                catch (Exception ex)
                {
                    // Every exception from sending or checking, including the detailed one above,
                    // is wrapped here. The detailed request/response text therefore ends up in
                    // InnerException.
                    throw new InvalidResponseException(string.Format(
                                      CultureInfo.InvariantCulture,
                                      "Invalid response from device"), ex);
                }
            }
        }

        /// <summary>
        /// Reads the configuration version from product.
        /// </summary>
        /// <param name="dracoMessaging">The draco messaging.</param>
        /// <param name="cameraId">The camera Id.</param>
        /// <returns>The configuration version.</returns>
        internal string ReadConfigurationVersionFromProduct(IDracoIsiMessaging dracoMessaging, int cameraId)
        {
            IsiMessage message = new IsiMessage();
            message.Resource = 97;
            message.MessageId = 11;
            message.IsiData = new byte[] 
                { 
                    (byte)cameraId,
                    1, // Sub block count
                    42, // Sub block id: manufacture version
                    0,
                    0,
                    0
                };
            
            IsiMessage response = dracoMessaging.SendAndReceive(message, TimeSpan.FromSeconds(5));

            // Success needs response ID 12 and a zero first data byte.
            if (response[IsiMessage.MessageIdIndex] != 12
                || (response[IsiMessage.MessageIdIndex] == 12
                && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new InvalidResponseException(string.Format(
                            CultureInfo.InvariantCulture,
                            "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                            "Error",
                            Environment.NewLine,
                            BitConverter.ToString(message.Contents).Replace("-", ","),
                            Environment.NewLine,
                            BitConverter.ToString(response.Contents).Replace("-", ",")));
            }

            string version = "";
            try
            {
                // IsiData[9] holds a length that counts one byte more than the text read from
                // offset 10. A length shorter than expected, or an index past the end of the data,
                // throws and is reported as an invalid response format.
                int data_length = response.IsiData[9] - 1;
                string responseString = Encoding.ASCII.GetString(response.IsiData, 10, data_length);
                // Takes the last six characters as three major and three minor characters. For
                // example, with data_length 10, characters 4–6 become the major part and 7–9 the
                // minor part, giving "MMM.mmm". This is the same form as LocalDccFileVersion, so
                // the two can be compared.
                version = String.Format(CultureInfo.InvariantCulture, "{0}.{1}", responseString.Substring(data_length - 6, 3), responseString.Substring(data_length - 3));
            }
            catch (Exception ex)
            {
                throw new InvalidResponseException(String.Format(
                            CultureInfo.InvariantCulture,
                            "Invalid response format.{0}Request: {1}{2}Response: {3}",
                            Environment.NewLine,
                            BitConverter.ToString(message.Contents).Replace("-", ","),
                            Environment.NewLine,
                            BitConverter.ToString(response.Contents).Replace("-", ",")), ex);
            }

            return version;
        }

        /// <summary>
        /// Reads the camera configuration Id from product.
        /// </summary>
        /// <param name="dracoMessaging">The draco messaging.</param>
        /// <param name="cameraId">The camera id.</param>
        /// <returns>The camera configuration Id.</returns>
        internal string ReadCameraConfigurationId(IDracoIsiMessaging dracoMessaging, int cameraId)
        {
            IsiMessage message = new IsiMessage();
            message.Resource = 97;
            message.MessageId = 11;
            message.IsiData = new byte[] 
                { 
                    (byte)cameraId,
                    1, // Sub block count
                    43, // Sub block id: manufacture id
                    0,
                    0,
                    0
                };

            IsiMessage response = dracoMessaging.SendAndReceive(message, TimeSpan.FromSeconds(5));

            if (response[IsiMessage.MessageIdIndex] != 12
                || (response[IsiMessage.MessageIdIndex] == 12
                && response[IsiMessage.FirstDataByteIndex] != 0))
            {
                throw new InvalidResponseException(string.Format(
                            CultureInfo.InvariantCulture,
                            "Invalid response from device, device responded: {0}{1}Request: {2}{3}Response: {4}",
                            "Error",
                            Environment.NewLine,
                            BitConverter.ToString(message.Contents).Replace("-", ","),
                            Environment.NewLine,
                            BitConverter.ToString(response.Contents).Replace("-", ",")));
            }

            string configId;
            try
            {
                // Same layout as the version reply: text starts at offset 10, and its length is
                // IsiData[9] - 1.
                configId = Encoding.ASCII.GetString(response.IsiData, 10, response.IsiData[9] - 1);
            }
            catch (Exception ex)
            {
                throw new InvalidResponseException(String.Format(
                            CultureInfo.InvariantCulture,
                            "Invalid response format.{0}Request: {1}{2}Response: {3}",
                            Environment.NewLine,
                            BitConverter.ToString(message.Contents).Replace("-", ","),
                            Environment.NewLine,
                            BitConverter.ToString(response.Contents).Replace("-", ",")), ex);
            }

            return configId;
        }

        /// <summary>
        /// Gets the first dcc data from file.
        /// </summary>
        /// <param name="configurationId">The camera configuration id.</param>
        /// <returns>The DCC data information.</returns>
        internal DccDataInfo GetConfigurationVersion(string configurationId)
        {
            // Look in the packed fpl files first, then in the DCCProductData folder
            foreach (string productFolder in dataPackageProductFolders)
            {
                string[] fplFiles = systemContext.GetDirectoryFiles(productFolder, "dcc_*.fpl", SearchOption.TopDirectoryOnly);

                foreach (string fplFile in fplFiles)
                {
                    FileStream resourceFileStream = null;
                    try
                    {
                        resourceFileStream = TryReadDccStreamFromFpl(fplFile, configurationId + ".dcc");

                        if (resourceFileStream != null)
                        {
                            DccDataInfo readResult = ReadDataFromStream(resourceFileStream);
                            if (readResult != null)
                            {
                                return readResult;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // And nothing to do... try the other file, if any....
                    }
                    finally
                    {
                        if (resourceFileStream != null)
                        {
                            resourceFileStream.Dispose();
                        }
                    }
                }

                string[] directories = systemContext.GetDirectorySubdirectories(productFolder, "DCCProductData", SearchOption.TopDirectoryOnly);

                // DCCProductData folder present
                if (directories.Length == 1)
                {
                    string dccFolder = System.IO.Path.Combine(productFolder, directories[0]);
                    string dccFile = System.IO.Path.Combine(dccFolder, configurationId + ".dcc");

                    // Rejects configuration IDs that would resolve outside the DCCProductData
                    // folder, such as ones containing "..". Such an ID counts as not found.
                    if (IsPathInsideFolder(dccFolder, dccFile) && File.Exists(dccFile))
                    {
                        using (FileStream phoneFileStream = new FileStream(dccFile, FileMode.Open, FileAccess.Read))
                        {
                            DccDataInfo readResult = ReadDataFromStream(phoneFileStream);
                            if (readResult != null)
                            {
                                return readResult;
                            }
                        }
                    }
                }
            }

            // Implicit failure: file not found!
            throw new ConfigurationNotFoundException("Dynami Camera Configuration could not be sound or read.");
        }

        /// <summary>
        /// Try to find the dcc data file in assigned local search paths.
        /// </summary>
        /// <param name="fplFile">The Fpl file.</param>
        /// <param name="dccFile">The dcc file.</param>
        /// <returns>The dcc data binary file</returns>
        private FileStream TryReadDccStreamFromFpl(string fplFile, string dccFile)
        {
            // Looks inside the package's FileList for Zip entries that list the wanted .dcc name.
            // It extracts that entry to the temp folder and returns the open stream, still
            // positioned at its end. The caller owns and disposes the stream, and the extracted
            // file stays in temp.
            XmlDocument fplDocument = new XmlDocument();
            fplDocument.Load(fplFile);

            // Select just compressed files.
            XmlElement documentRoot = fplDocument.DocumentElement;
            if (documentRoot != null)
            {
                XmlNodeList fileList = documentRoot.SelectNodes("FileList/File[Format=\"Zip\"]");
                if (fileList != null)
                {
                    foreach (XmlNode compressedFile in fileList)
                    {
                        // Retrieve the dcc file name.
                        XmlNode containedResourceFile = compressedFile.SelectSingleNode("FileList/File[Name=\"" + dccFile + "\"]");
                        if (containedResourceFile != null)
                        {
                            // Retrieve the compressed file name.
                            XmlElement compressedFileName = compressedFile["Name"];
                            if (compressedFileName != null)
                            {
                                string compressedFileNameInnerText = compressedFileName.InnerText;
                                string directoryName = Path.GetDirectoryName(fplFile);
                                if (!string.IsNullOrEmpty(compressedFileNameInnerText) && directoryName != null)
                                {
                                    using (ZipFile zip = ZipFile.Read(System.IO.Path.Combine(directoryName, compressedFileNameInnerText)))
                                    {
                                        string temp = Path.GetTempPath();
                                        string extractedPath = System.IO.Path.Combine(temp, dccFile);
                                        // The .dcc name comes from the product's configuration ID.
                                        // The check stops it from placing the extracted file
                                        // outside the temp folder.
                                        if (IsPathInsideFolder(temp, extractedPath) && zip.ContainsEntry(dccFile))
                                        {
                                            var extractedStream = new FileStream(extractedPath, FileMode.Create);
                                            try
                                            {
                                                var entry = zip[dccFile];
                                                entry.Extract(extractedStream);
                                            }
                                            catch
                                            {
                                                extractedStream.Dispose();
                                                throw;
                                            }

                                            return extractedStream;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Not found
            return null;
        }

        /// <summary>
        /// Read the dcc related data.
        /// </summary>
        /// <param name="fileStream">The data file stream</param>
        /// <returns>The local file version and first block data.</returns>
        private DccDataInfo ReadDataFromStream(FileStream fileStream)
        {
            // Rewinds first, because a stream freshly extracted from a zip is left positioned at
            // its end.
            fileStream.Position = 0;

            // Create a byte array of file stream length
            byte[] byteData = new byte[fileStream.Length];

            int bytesToRead = (int)fileStream.Length;

            int offset = 0;
            // Read may return fewer bytes than asked, so the loop keeps reading until the whole
            // file is in memory or the stream ends.
            while (bytesToRead > 0)
            {
                int readBytes = fileStream.Read(byteData, offset, bytesToRead);
                if (readBytes == 0)
                {
                    break;
                }

                offset += readBytes;
                bytesToRead -= readBytes;
            }

            // Returns null when the CRC does not match, so callers get null rather than an
            // exception for corrupt data.
            if (CheckCrc(byteData))
            {
                DccDataInfo dccDataInfo = new DccDataInfo()
                {
                    // There are 3 bytes for major version and 3 bytes for minor version starting from #44 offset
                    LocalDccFileVersion = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Encoding.ASCII.GetString(byteData, 44, 3),
                        Encoding.ASCII.GetString(byteData, 48, 3))
                };

                // Get first block data length
                byte[] firstBlockDataLength = new byte[4];
                // Bytes 4–7 hold the first block length in big-endian order. They are reversed
                // before BitConverter reads them, which assumes a little-endian host.
                Array.Copy(byteData, 4, firstBlockDataLength, 0, 4);
                Array.Reverse(firstBlockDataLength);

                uint firstBlockLen = BitConverter.ToUInt32(firstBlockDataLength, 0);

                byte[] firstBlockData = new byte[firstBlockLen];
                // The first block is copied from byte 0, so it includes the header and its own
                // length field. A length larger than the file makes Array.Copy throw.
                Array.Copy(byteData, 0, firstBlockData, 0, firstBlockLen);

                dccDataInfo.FirstBlockData = new List<byte>(firstBlockData);
                return dccDataInfo;
            }

            return null;
        }

        /// <summary>
        /// Check the crc of the first data block
        /// </summary>
        /// <param name="byteData">The byte data.</param>
        /// <returns>True if CRC valid.</returns>
        private static bool CheckCrc(byte[] byteData)
        {
            // This is an MSB-first CRC-32 with polynomial 0x04C11DB7, starting value 0 and no
            // final XOR. It covers every byte except the last four, which hold the expected value
            // in big-endian order. Data shorter than 4 bytes makes Array.Copy throw.
            uint crc = 0;
            for (int j = 0; j < byteData.Length - 4; j++)
            {
                crc = crc ^ ((uint)(byteData[j] << 24));
                for (uint i = 0; i < 8; i++)
                {
                    if ((crc & 0x80000000) != 0)
                    {
                        crc = (crc << 1) ^ 0x04C11DB7;
                    }
                    else
                    {
                        crc = crc << 1;
                    }
                }
            }

            byte[] crcValue = new byte[4];
            Array.Copy(byteData, (byteData.Length - 4), crcValue, 0, 4);
            Array.Reverse(crcValue);
            return crc == BitConverter.ToUInt32(crcValue, 0);
        }

        /// <summary>
        /// Determines whether a path lies within the given folder.
        /// </summary>
        /// <param name="folder">The base folder.</param>
        /// <param name="path">The path to check.</param>
        /// <returns>True if the path is inside the folder.</returns>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            // An empty folder means the current directory. The trailing separator stops "C:\data"
            // from matching "C:\data2\x". The comparison ignores case, to match Windows paths.
            string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                fullFolder += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the byte table from UInt16 value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The bytes array value.</returns>
        private static byte[] GetByteTableFromUInt16(UInt16 value)
        {
            // Returns the value in big-endian order on a little-endian host. For example, 0x1234
            // becomes 12 34.
            byte[] data = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(data);
            }

            return data;
        }
        /// <summary>
        /// Reads the Data package search paths from preferences.
        /// </summary>
        /// <returns>The list of Data package search paths.</returns>
        private ReadOnlyCollection<string> DataPackageSearchPaths()
        {
            ReadOnlyCollection<string> paths = this.preferencesAccessor.ReadMany<string>("DataPackagesSearchPath");
            List<string> returnValue = new List<string>();

            foreach (string path in paths)
            {
                // Expands the $(CommonApplicationData) token in each stored path to the machine's
                // common application data folder.
                returnValue.Add(path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
            }

            return returnValue.AsReadOnly();
        }

        /// <summary>
        /// Reads the camera configuration of every camera from the product.
        /// </summary>
        private void ReadCameraConfiguration()
        {
            // Builds a fresh result on every read. A camera is added only when its ID, its local
            // DCC file and its phone version were all read. Cameras whose reads fail with the two
            // handled exceptions are logged and skipped. Other exceptions abort the whole read
            // after messaging is released.
            readingResult = new System.Collections.Generic.List<CameraConfigurationInfo>();

            IDracoIsiMessaging dracoMessaging = null;
            try
            {
                IDracoConnection connection = this.draco.GetEndpoint();
                dracoMessaging = DracoIsiMessaging.CreateInstance(connection);
                dracoMessaging.Initialize();

                foreach (CameraId cameraId in Enum.GetValues(typeof(CameraId)))
                {
                    try
                    {
                        CameraConfigurationInfo info = new CameraConfigurationInfo();
                        info.CameraId = (Int32)cameraId;
                        info.ConfigurationId = this.ReadCameraConfigurationId(dracoMessaging, (Int32)cameraId);
                        try
                        {
                            // The finally block reads the phone version even when no local file is
                            // found. The lookup's exception then still propagates, so the camera
                            // is not added.
                            info.DccDataInfo = this.GetConfigurationVersion(info.ConfigurationId);
                        }
                        finally
                        {
                            info.PhoneDccFileVersion = this.ReadConfigurationVersionFromProduct(dracoMessaging, (Int32)cameraId);
                        }

                        readingResult.Add(info);
                    }
                    catch (Exception ex)
                    {
                        if (ex is InvalidResponseException || ex is ConfigurationNotFoundException)
                        {
                            // One camera module can be just not present so error but no stopping the process
                            Tracer<DracoCameraConfigurationModel>.WriteError(ex);
                            this.WriteActionReportLog("Reading camera configuration Id", ActionStatus.Failed, "Reading the camera configuration Id failed");
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                if (dracoMessaging != null)
                {
                    dracoMessaging.Release();
                }
            }
        }

        /// <summary>
        /// Write an <see cref="ActionReport"/> to the Action Reporting.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="actionStatus">The action status.</param>
        /// <param name="reportText">The report.</param>
        private void WriteActionReportLog(string action, ActionStatus actionStatus, string reportText)
        {
            this.actionReporting.Send(new ActionReport("Camera Configuration", action, actionStatus, null, null, reportText));
        }

        /// <summary>
        /// Handles the Draco state changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The data which describes the event.</param>
        private void HandleDracoStateChanged(object sender, DeviceEndpointEventArgs<IDracoConnection> e)
        {
            this.ProductConnected = e.IsEndpointReady;
            this.OnStateChanged(new StateChangedEventArgs(e.IsEndpointReady));
        }

        /// <summary>
        /// This method is invoked when there is a change in preference settings.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The data which describes the change.</param>
        private void PreferencesOnPreferenceChanged(object sender, PreferenceChangedEventArgs e)
        {
            // When there is a change on Search Preference or have dcc files after product connect
            if (String.Equals(e.PreferencesName, DataPackagesSearchPathsPreferencesName)
                && this.DccFilesPresent)
            {
                this.ReadCameraConfiguration();
            }

            // Notify dcc files available change to update UI
            this.OnDccFilesAvailableChanged(new DccFilesAvailableEventArgs(this.DccFilesPresent, readingResult));
        }

        /// <summary>
        /// Give notifications about a change in Product state.
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        private void OnStateChanged(StateChangedEventArgs eventArgs)
        {
            EventHandler<StateChangedEventArgs> localEvent = ProductStateChanged;
            if (localEvent != null)
            {
                localEvent(this, eventArgs);
            }

            // After the product connected, check the preference set and decide the value of DccFilesPresent
            PreferencesOnPreferenceChanged(this, new PreferenceChangedEventArgs(DataPackagesSearchPathsPreferencesName));
        }

        /// <summary>
        /// Give notifications about a change in DCC files Exist state.
        /// </summary>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnDccFilesAvailableChanged(DccFilesAvailableEventArgs eventArgs)
        {
            EventHandler<DccFilesAvailableEventArgs> localEvent = DccFilesAvailableChanged;
            if (localEvent != null)
            {
                localEvent(this, eventArgs);
            }
        }

        /// <summary>
        /// Give notifications about camera configuration write completed.
        /// </summary>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnWriteCompleted(WriteCompletedEventArgs eventArgs)
        {
            EventHandler<WriteCompletedEventArgs> localEvent = WriteCompleted;
            if (localEvent != null)
            {
                localEvent(this, eventArgs);
            }
        }
    }
}
