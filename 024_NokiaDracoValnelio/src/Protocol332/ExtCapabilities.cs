/*
 * Wraps a 12-byte extended capability record in the same way as Capabilities: each property reads
 * or writes one byte of a single array, and Value returns that array unchanged. Only offsets 0, 1
 * and 3 have properties.
 */
namespace Nokia.Draco.Valnelio.Protocol332
{
    /// <summary>
    /// Extended capabilities for 3.32 Protocol
    /// </summary>
    public class ExtCapabilities
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">byte data array</param>
        public ExtCapabilities(byte[] data)
        {
            // Stores the given array itself, without copying it or checking its length.
            Value = data;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtCapabilities()
        {
            // A fresh record holds twelve zero bytes; Protocol332Settings then sets OosConfig and
            // UsbHandlingFlags.
            Value = new byte[StructSize];
        }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        public byte[] Value
        {
            get { return data; }
            private set { data = value; }
        }
        
        /// <summary>
        /// Gets or sets the OosConfig.
        /// </summary>
        public byte OosConfig
        {
            get { return Value[0]; }
            set { Value[0] = value; }
        }

        /// <summary>
        /// Gets or sets the UsbHandlingFlags.
        /// </summary>
        public byte UsbHandlingFlags
        {
            get { return Value[1]; }
            set { Value[1] = value; }
        }

        /// <summary>
        /// Gets or sets the Spare4.
        /// </summary>
        public byte Spare4
        {
            get { return Value[3]; }
            set { Value[3] = value; }
        }

        /// <summary>
        /// size of the structure
        /// </summary>
        public const int StructSize = 12;
        private byte[] data;
    }
}
