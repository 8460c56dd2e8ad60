/*
 * Decodes a fixed-size flash chip descriptor from raw bytes into four unsigned 32-bit fields, and
 * the object stays read-only after construction.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;
    using Nokia.Draco.Diagnostics;

    /// <summary>
    /// A structure that describes a flash chip. 
    /// </summary>
    internal class FlashInfo
    {
        /// <summary>
        /// The size of the structure
        /// </summary>
        public const int StructSize = 64;

        /// <summary>
        /// Stores the flash manufacturer
        /// </summary>
        private uint manufacturer;

        /// <summary>
        /// Stores the flash id
        /// </summary>
        private uint id;

        /// <summary>
        /// Stores the algorithm used
        /// </summary>
        private uint algorithm;

        /// <summary>
        /// Stores the size of the flash
        /// </summary>
        private uint size;

        /// <summary>
        /// Initializes a new instance of the FlashInfo class
        /// </summary>
        /// <param name="data">Data to populate the structure</param>
        public FlashInfo(byte[] data)
        {
            // Fields are read with BitConverter in the machine's byte order at offsets 4, 8, 12
            // and 28. The array needs at least 32 bytes (offset 28 plus four) or BitConverter
            // throws, and a null array throws ArgumentNullException.
            this.Manufacturer = BitConverter.ToUInt32(data, 4);
            this.Id = BitConverter.ToUInt32(data, 8);
            this.Algorithm = BitConverter.ToUInt32(data, 12);
            // Size comes from offset 28, not from the bytes right after Algorithm, so the values
            // are not read from one contiguous run.
            this.Size = BitConverter.ToUInt32(data, 28);
        }

        /// <summary>
        /// Gets the flash manufacturer
        /// </summary>
        public uint Manufacturer
        {
            // All setters are private, so the four values stay as decoded from the descriptor for
            // the object's lifetime.
            get { return this.manufacturer; }
            private set { this.manufacturer = value; }
        }

        /// <summary>
        /// Gets the id of the flashchip
        /// </summary>
        public uint Id
        {
            get { return this.id; }
            private set { this.id = value; }
        }

        /// <summary>
        /// Gets the algorithm of the flashchip
        /// </summary>
        public uint Algorithm
        {
            get { return this.algorithm; }
            private set { this.algorithm = value; }
        }

        /// <summary>
        /// Gets the size of the flash chip
        /// </summary>
        public uint Size
        {
            get { return this.size; }
            private set { this.size = value; }
        }
    }
}
