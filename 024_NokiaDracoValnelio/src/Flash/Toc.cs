/*
 * Decodes a 12-byte table-of-contents record into an entry count and a data section offset,
 * keeping the raw bytes alongside.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;

    /// <summary>
    /// Class representing a Toc structure.
    /// </summary>
    internal class Toc
    {
        /// <summary>
        /// Size of the structure in file's bytes.
        /// </summary>
        public const int SizeInFile = 12;
        private byte[] value;
        private uint nOfEntries;
        private uint offset;

        /// <summary>
        /// Initializes a new instance of the Toc class.
        /// </summary>
        /// <param name="data">Raw data that the class is generated from.</param>
        public Toc(byte[] data)
        {
            // Assigning Value is what parses the fields, so the constructor only needs this one
            // line.
            this.Value = data;
        }

        /// <summary>
        /// Gets number of entries in this structure.
        /// </summary>
        public uint NumberOfEntries
        {
            get { return this.nOfEntries; }

            private set { this.nOfEntries = value; }
        }

        /// <summary>
        /// Gets this structure data's section offset.
        /// </summary>
        public uint DataOffset
        {
            get { return this.offset; }

            private set { this.offset = value; }
        }

        /// <summary>
        /// Gets a value of this structure.
        /// </summary>
        public byte[] Value
        {
            get
            {
                return this.value;
            }

            private set
            {
                // The raw array is stored first and then decoded. A null array throws from
                // BitConverter, and an array shorter than 12 bytes throws on the read at offset 8.
                this.value = value;
                // Count and offset are read in the machine's byte order, as BitConverter does.
                this.NumberOfEntries = BitConverter.ToUInt32(value, 0);
                this.DataOffset = BitConverter.ToUInt32(value, 8);
            }
        }
    }
}
