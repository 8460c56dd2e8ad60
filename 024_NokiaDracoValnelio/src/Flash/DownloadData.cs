/*
 * Decodes a 28-byte download record into a load map index, a CRC, and the length and offset of a
 * data block, all read as unsigned 32-bit values.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;

    /// <summary>
    /// Class representing a DownloadData structure.
    /// </summary>
    internal class DownloadData
    {
        /// <summary>
        /// Size of the structure.
        /// </summary>
        public const uint SizeInFile = 28;

        /// <summary>
        /// Index of a load map entry.
        /// </summary>
        private uint loadMapIndex;

        /// <summary>
        /// CRC of the block of data.
        /// </summary>
        private uint crc;

        /// <summary>
        /// Length of the data block.
        /// </summary>
        private uint length;

        /// <summary>
        /// File offset  of the data block.
        /// </summary>
        private uint offs;

        /// <summary>
        /// Initializes a new instance of the DownloadData class.
        /// </summary>
        /// <param name="data">Data the structure is generated from.</param>
        public DownloadData(byte[] data)
        {
            // Reads are at offsets 0, 12, 16 and 24 in the machine's byte order. The last read
            // needs bytes 24 to 27, so the full 28-byte record is required or BitConverter throws.
            this.LoadMapIndex = BitConverter.ToUInt32(data, 0);
            this.Crc = BitConverter.ToUInt32(data, 12);
            // DataLength and DataOffset together give a block's range: with offset 100 and length
            // 50, the block covers bytes 100 to 149. Both are uint, so adding them in an unchecked
            // context wraps past 4,294,967,295.
            this.DataLength = BitConverter.ToUInt32(data, 16);
            this.DataOffset = BitConverter.ToUInt32(data, 24);
        }

        /// <summary>
        /// Gets offset of a block of data.
        /// </summary>
        public uint DataOffset
        {
            get { return this.offs; }

            private set { this.offs = value; }
        }

        /// <summary>
        /// Gets length of a block of data.
        /// </summary>
        public uint DataLength
        {
            get { return this.length; }

            private set { this.length = value; }
        }

        /// <summary>
        /// Gets CRC of a block of data.
        /// </summary>
        public uint Crc
        {
            get { return this.crc; }

            private set { this.crc = value; }
        }

        /// <summary>
        /// Gets an index of a block of data.
        /// </summary>
        public uint LoadMapIndex
        {
            get { return this.loadMapIndex; }

            private set { this.loadMapIndex = value; }
        }
    }
}
