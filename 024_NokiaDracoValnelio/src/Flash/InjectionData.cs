/*
 * Decodes a 20-byte injection record into a block length and a block offset, both unsigned 32-bit
 * values.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;

    /// <summary>
    /// Class representing a InjectionData structure.
    /// </summary>
    internal class InjectionData
    {
        /// <summary>
        /// Size of the structure.
        /// </summary>
        public const uint SizeInFile = 20;

        /// <summary>
        /// Gets the length of a single block of data.
        /// </summary>
        private uint length;

        /// <summary>
        /// Gets an offset of a block of data.
        /// </summary>
        private uint offs;

        /// <summary>
        /// Initializes a new instance of the InjectionData class.
        /// </summary>
        /// <param name="data">Data the structure is generated from.</param>
        public InjectionData(byte[] data)
        {
            // Only offsets 8 and 16 are read. The record must be at least 20 bytes long, since the
            // read at 16 needs four bytes, or BitConverter throws, and a null array throws
            // ArgumentNullException.
            this.Length = BitConverter.ToUInt32(data, 8);
            this.Offset = BitConverter.ToUInt32(data, 16);
        }

        /// <summary>
        /// Gets length of the data buffer.
        /// </summary>
        public uint Length
        {
            // Both values are set only in the constructor and stay as decoded.
            get { return this.length; }

            private set { this.length = value; }
        }

        /// <summary>
        /// Gets offset of the target memory.
        /// </summary>
        public uint Offset
        {
            get { return this.offs; }

            private set { this.offs = value; }
        }
    }
}
