/*
 * Wraps a fixed 12-byte capability record so that each setting is read and written at its own byte
 * offset, from ProtocolVersion at offset 0 to SkipWrPackCrc at offset 11. The array is the only
 * state: every property indexes straight into it, and Value returns that same array, so setting a
 * property changes what Value later returns. Protocol332 reads PackageSize to size its packets,
 * and reads SkipWrPackCrc and ProtocolCrc to decide how checksums are handled.
 */
namespace Nokia.Draco.Valnelio.Protocol332
{
    /// <summary>
    /// Protocol 3.32 Capabilities
    /// </summary>
    public class Capabilities
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">byte data array</param>
        public Capabilities(byte[] data)
        {
            // The given array is stored itself, not copied, so writes through the properties
            // change the caller's array. Nothing checks its length, so an array shorter than
            // StructSize makes the higher-offset properties throw IndexOutOfRangeException when
            // they are used.
            Value = data;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Capabilities()
        {
            // Starts as twelve zero bytes, so every setting reads 0 until it is assigned.
            value = new byte[StructSize];
        }
        
        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        public byte[] Value
        {
            get { return value; }
            // Private so that the backing array can only be replaced by a constructor; callers
            // change settings through the byte properties.
            private set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets the ProtocolVersion.
        /// </summary>
        public byte ProtocolVersion
        {
            get { return value[0]; }
            set { this.value[0] = value; }
        }
        
        /// <summary>
        /// Gets or sets the PackageSize.
        /// </summary>
        public byte PackageSize
        {
            // Protocol332.Initialize counts this in units of 1024 bytes, so a value of 8 gives
            // packets of up to 8192 payload bytes.
            get { return value[1]; }
            set { this.value[1] = value; }
        }

        /// <summary>
        /// Gets or sets the CrcMethod.
        /// </summary> 
        public byte CrcMethod
        {
            get { return value[2]; }
            set { this.value[2] = value; }
        }

        /// <summary>
        /// Gets or sets the CrcType.
        /// </summary> 
        public byte CrcType
        {
            get { return value[3]; }
            set { this.value[3] = value; }
        }

        /// <summary>
        /// Gets or sets the SkipWrPackCnf.
        /// </summary>
        public byte SkipWrPackCnf
        {
            get { return value[4]; }
            set { this.value[4] = value; }
        }

        /// <summary>
        /// Gets or sets the Compression.
        /// </summary>
        public byte Compression
        {
            get { return value[5]; }
            set { this.value[5] = value; }
        }

        /// <summary>
        /// Gets or sets the Flags.
        /// </summary>
        public byte Flags
        {
            get { return value[6]; }
            set { this.value[6] = value; }
        }

        /// <summary>
        /// Gets or sets the EraseSectorVerify.
        /// </summary>
        public byte EraseSectorVerify
        {
            get { return value[7]; }
            set { this.value[7] = value; }
        }

        /// <summary>
        /// Gets or sets the FlashDebug.
        /// </summary> 
        public byte FlashDebug
        {
            get { return value[8]; }
            set { this.value[8] = value; }
        }

        /// <summary>
        /// Gets or sets the ProtocolCrc.
        /// </summary>
        public byte ProtocolCrc
        {
            get { return value[9]; }
            set { this.value[9] = value; }
        }

        /// <summary>
        /// Gets or sets the SkipErase.
        /// </summary>
        public byte SkipErase
        {
            get { return value[10]; }
            set { this.value[10] = value; }
        }

        /// <summary>
        /// Gets or sets the SkipWrPackCrc.
        /// </summary>
        public byte SkipWrPackCrc
        {
            get { return value[11]; }
            set { this.value[11] = value; }
        }
        /// <summary>
        /// Size of the structure
        /// </summary>
        public const int StructSize = 12;
        private byte[] value;
    }
}
