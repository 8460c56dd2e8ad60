/*
 * Holds the values Protocol332 reads on every send and receive: the two capability records, the
 * timeout in milliseconds, the largest payload per frame and the full frame length. The
 * constructor fills in defaults, which stay in force when Protocol332.Initialize(int) or
 * Initialize(Protocol332Settings) is used. Initialize with capabilities builds a fresh object and
 * recomputes the two sizes from PackageSize.
 */
namespace Nokia.Draco.Valnelio.Protocol332
{
    /// <summary>
    /// Protocol 332 settings and capabilities
    /// </summary>
    public class Protocol332Settings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Protocol332Settings()
        {
            // defaults
            Capabilities = new Capabilities
            {
                ProtocolVersion = 3,
                PackageSize = 255,
                CrcMethod = 1,
                CrcType = 1,
                SkipWrPackCnf = 1,
                Compression = 1,
                Flags = 1,
                EraseSectorVerify = 0,
                FlashDebug = 0,
                ProtocolCrc = 1,
                SkipErase = 1,
                SkipWrPackCrc = 1
            };
            
            // Only offsets 0 and 1 are set, to 0x1f and 0x01; the other ten bytes stay zero.
            ExtCapabilities = new ExtCapabilities
            {
                OosConfig = 0x1f,
                UsbHandlingFlags = 0x01
            };

            // In milliseconds; Protocol332 uses it as the timeout for each send and as the total
            // time budget for one Receive.
            CommunicationTimeout = 5000;
            MaxPacketSize = 2056;
            // In the defaults the frame length equals the packet size, with no header bytes added,
            // unlike the PackageSize-based calculation in Protocol332.Initialize.
            FrameLength = MaxPacketSize;    
        }

        /// <summary>
        /// Gets or sets the Capabilities.
        /// </summary>
        public Capabilities Capabilities 
        {
            get { return capabilities; }
            set { capabilities = value; }
        }

        /// <summary>
        /// Gets or sets the ExtCapabilities.
        /// </summary>
        public ExtCapabilities ExtCapabilities 
        {
            get { return extCapabilities; }
            set { extCapabilities = value; }
        }

        /// <summary>
        /// Gets or sets the CommunicationTimeout in ms.
        /// </summary>
        public int CommunicationTimeout
        {
            get { return communicationTimeout; }
            set { communicationTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the MaxPackageSizeBytes.
        /// </summary> 
        public int MaxPacketSize 
        {
            get { return maxPacketSize; }
            set { maxPacketSize = value; }
        }

        /// <summary>
        /// Gets or sets the FrameLength.
        /// </summary>
        public int FrameLength 
        {
            get { return frameLength; }
            set { frameLength = value; }
        }

        private Capabilities capabilities;
        private ExtCapabilities extCapabilities;
        private int communicationTimeout;
        private int maxPacketSize;
        private int frameLength;
    }
}
