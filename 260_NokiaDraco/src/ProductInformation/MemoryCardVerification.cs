namespace Nokia.Draco.ProductInformation
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;

    using Connectivity;
    using Connectivity.Messaging;
    using Diagnostics;
    using Nokia.Fuse.Linq;
    using VariantPackage;

    /// <summary>
    /// Memory card verification.
    /// </summary>
    public class MemoryCardVerification
    {
        /// <summary>
        /// Timeout for receiving of expected response message.
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Connection used to exchange messages with device.
        /// </summary>
        private IDracoConnection connection;

        /// <summary>
        /// Communication layer to the messaging service.
        /// </summary>
        private IDracoIsiMessaging messaging;

        /// <summary>
        /// The VPL file path.
        /// </summary>
        private string vplPath;

        /// <summary>
        /// VplParser for utilising the VPL.
        /// </summary>
        private VplParser vplParser;

        /// <summary>
        /// The mode service class.
        /// </summary>
        private Mode.Mode mode;

        /// <summary>
        /// Initializes a new instance of the MemoryCardVerification class.
        /// </summary>
        /// <param name="connection">Connection object</param>
        /// <param name="vplPath">Path to VPL</param>
        private MemoryCardVerification(IDracoConnection connection, string vplPath)
        {
            this.connection = connection;
            this.vplPath = vplPath;
        }

        /// <summary>
        /// Create a new MemoryCardVerification class instance.
        /// </summary>
        /// <param name="connection">Connection object</param>
        /// <param name="vplPath">Path to VPL</param>
        /// <returns>MemoryCardVerification class instance</returns>
        public static MemoryCardVerification CreateInstance(IDracoConnection connection, string vplPath)
        {
            Tracer<MemoryCardVerification>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            return new MemoryCardVerification(connection, vplPath);
        }

        /// <summary>
        /// Initializes MemoryCardVerification class.
        /// </summary>
        public void Initialize()
        {
            Tracer<MemoryCardVerification>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            this.messaging = this.connection.GetMessaging() as IDracoIsiMessaging;
            this.mode = Mode.Mode.CreateInstance(this.connection);
            this.mode.Initialize();
            this.vplParser = VplParser.ParseVpl(this.vplPath);
        }

        /// <summary>
        /// Parses string into enum.
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="value">Enum string representation</param>
        /// <returns>Enum</returns>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Does memory card verification.
        /// </summary>
        public bool DoMemoryCardVerification()
        {
            var cardVerRefs = this.vplParser.Query("VariantPackingList/Variant/FileList/File[FileSubType='CardVerRef']", false, true).Cast<XElement>();
            if (!cardVerRefs.Any())
            {
                throw new MemoryCardVerificationException("Unable to do memory card verification: CardVerRef reference not found in VPL");
            }

            var cardVerRef = File.FromXElements(cardVerRefs).FirstOrDefault();
            var cVerfLocalPath = this.vplParser.FilePath(cardVerRef.Name);

            if (!System.IO.File.Exists(cVerfLocalPath))
            {
                if (!cardVerRef.Optional)
                {
                    throw new MemoryCardVerificationException("Unable to do memory card verification: CardVerRef reference file '{0}' not found", cVerfLocalPath);
                }

                return false;
            }

            var cVerfInfo = XDocument.Load(cVerfLocalPath);

            var cVerfFs = from fs in cVerfInfo.Descendants("CardVerRef") select (string)fs.Attribute("filesys");
            var fileSystem = FileSystem.CreateInstance(this.connection);
            fileSystem.Initialize();
            var currentSystem = fileSystem.GetFileSystem();

            if (currentSystem != ParseEnum<FileSystem.FileSystemType>(cVerfFs.First()))
            {
                throw new MemoryCardVerificationException("File system on device differs from requested file system: requested {0}, present {1}", cVerfFs.First(), currentSystem);
            }

            if (currentSystem != FileSystem.FileSystemType.File2)
            {
                throw new MemoryCardVerificationException("Device file system not supported");
            }

            var cVerfDrive = (from fs in cVerfInfo.Descendants("CardVerRef") select (string)fs.Attribute("drive")).First();
            var cVerfType = (from fs in cVerfInfo.Descendants("CardVerRef") select (string)fs.Element("FlashType")).First();
            if (cVerfType == "ID_INPHONE" || cVerfType == "ID_OFFLINE")
            {
                var referenceData = from cvr in cVerfInfo.Descendants("CardVerRef")
                                    from tbv in cvr.Descendants("ToBeVerifiedElements")
                                    select new { cvr, tbv } into b from e in b.tbv.Elements()
                                    select new
                                    {
                                        cid = (string)b.tbv.Attribute("cid"),
                                        contents = e.ToString()
                                    };

                foreach (var current in referenceData.ToList())
                {
                    var referenceFile = string.Format("{0}\\{1}", cVerfDrive, current.cid);
                    var handle = fileSystem.OpenFile(referenceFile, FileSystem.AccessFlags.FILE2_O_RDONLY);
                    var readData = fileSystem.ReadFile(handle);
                    fileSystem.CloseFile(handle);

                    var referenceDoc = XDocument.Parse(current.contents);
                    var readDoc = XDocument.Parse(System.Text.Encoding.ASCII.GetString(readData.ToArray()));

                    var searchResult = readDoc.Descendants(referenceDoc.Root.Name.ToString());

                    bool compValue = searchResult.Any(node => XNode.DeepEquals(node, referenceDoc.Root));
                    if (!compValue)
                    {
                        throw new MemoryCardVerificationException(string.Format("The ToBeVerifiedElements do not match: Reference: {0}\r\nTarget:{1}", current.contents, System.Text.Encoding.ASCII.GetString(readData.ToArray())));
                    }
                }
            }
            else if (cVerfType == "ID_EMPTYCARD")
            {
                var directoryInfo = fileSystem.GetDirectoryListing(cVerfDrive + "\\", true, true, true, true);
                return !directoryInfo.Items.Any();
            }
            else if (cVerfType == "ID_NOCARD")
            {
                return !fileSystem.IsCardInserted();
            }
            else
            {
                throw new MemoryCardVerificationException("Use case '{0}' not supported", cVerfType);
            }

            return true;
        }

        /// <summary>
        /// Memory card verification exception class.
        /// </summary>
        public class MemoryCardVerificationException : Exception
        {
            /// <summary>
            /// Initializes a new instance of the MemoryCardVerificationException class.
            /// </summary>
            /// <param name="message">Message to be printed with exception</param>
            public MemoryCardVerificationException(string message)
                : base(message)
            {
                Tracer<MemoryCardVerification>.WriteError(message);
            }

            /// <summary>
            /// Initializes a new instance of the MemoryCardVerificationException class.
            /// </summary>
            /// <param name="format">Formatting string for result message</param>
            /// <param name="args">Format arguments</param>
            public MemoryCardVerificationException(string format, params object[] args)
                : base(string.Format(format, args))
            {
                Tracer<MemoryCardVerification>.WriteError(string.Format(format, args));
            }
        }

        /// <summary>
        /// Device resources.
        /// </summary>
        internal enum DeviceResource : byte
        {
            /// <summary>
            /// Non-volatile data resource.
            /// </summary>
             NonVolatileData = 0x43
        }

        /// <summary>
        /// Message IDs.
        /// </summary>
        internal enum MessageId : byte
        {
            /// <summary>
            /// Set as default request message.
            /// </summary>
            SetDefaultReq = 0x01,

            /// <summary>
            /// Set as default response message.
            /// </summary>
            SetDefaultResp = 0x02
        }
    }
}
