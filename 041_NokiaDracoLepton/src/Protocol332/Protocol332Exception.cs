/*
 * Carries protocol failures, most of which are raised by Protocol332, and holds the fallback
 * settings used when no device capabilities are given. Each constructor that takes a message
 * writes it to the error trace as the exception is built. Protocol332Settings fills in fixed
 * capability values, a 5000 ms timeout and frame sizes.
 */
using System;
using System.Runtime.Serialization;
using Nokia.Draco.Diagnostics;

namespace Nokia.Draco.Lepton.Protocol332
{
    [Serializable]
    public class Protocol332Exception : Exception
    {
        public Protocol332Exception() { }

        /// <summary>
        /// Logs the message, then returns it unchanged for the base constructor, so tracing happens
        /// even if the exception is never caught.
        /// </summary>
        private static string TraceMessage(string message)
        {
            Tracer<Protocol332Exception>.WriteError(message);
            return message;
        }
        public Protocol332Exception(string message)
            : base(TraceMessage(message)) { }

        public Protocol332Exception(string message, Exception inner)
            : base(TraceMessage(message), inner) { }

        /// <summary>
        /// Used by serialization; this path does not trace.
        /// </summary>
        protected Protocol332Exception(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }

    /// <summary>
    /// Defaults used by Protocol332.Initialize(int); the other overloads replace or rebuild these
    /// values.
    /// </summary>
    public class Protocol332Settings
    {
        public Protocol332Settings()
        {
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
                                   SkipWrPackCrc = 1,
                               };

            ExtCapabilities = new ExtCapabilities
                                  {
                                      OosConfig = 31,
                                      UsbHandlingFlags = 1,
                                  };

            CommunicationTimeout = 5000;
            MaxPacketSize = 2056;
            // Unlike Initialize with capabilities, no header space is added, so frame length and
            // packet size are equal here.
            FrameLength = MaxPacketSize;
        }

        public Capabilities Capabilities { get; set; }
        public ExtCapabilities ExtCapabilities { get; set; }
        public int CommunicationTimeout { get; set; }
        public int MaxPacketSize { get; set; }
        public int FrameLength { get; set; }
    }
}
