/*
 * Decodes a 40-byte generic header element into an element header and an element data part, while
 * keeping the raw bytes.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;
    using System.Linq;

    /// <summary>
    /// Class representing a GenericHeaderElement structure.
    /// </summary>
    internal class GenericHeaderElement
    {
        /// <summary>
        /// Size of this structure in file.
        /// </summary>
        public const int SizeInFile = 40;
        private ElementHeader header;
        private ElementData data;
        private byte[] val;

        /// <summary>
        /// Initializes a new instance of the GenericHeaderElement class.
        /// </summary>
        /// <param name="data">Data read from a file.</param>
        public GenericHeaderElement(byte[] data)
        {
            // The original array is stored by reference, so later changes to it show in Value but
            // not in Header or Data, which are decoded once below.
            this.Value = data;
            // The first 12 bytes are copied into a new array, and ElementHeader reads its three
            // fields from that copy.
            this.Header = new ElementHeader(data.Take(12).ToArray());
            // FileType and Marker come from offsets 12 and 16, right after the header, so the
            // input needs at least 20 bytes or BitConverter throws.
            this.Data = new ElementData()
                {
                    FileType = BitConverter.ToUInt32(data, 12),
                    Marker = BitConverter.ToUInt32(data, 16)
                };
        }

        /// <summary>
        /// Gets the ElementHeader field of this structure.
        /// </summary>
        public ElementHeader Header
        {
            get { return this.header; }

            private set { this.header = value; }
        }

        /// <summary>
        /// Gets the ElementData field of this structure.
        /// </summary>
        public ElementData Data
        {
            get { return this.data; }

            private set { this.data = value; }
        }

        /// <summary>
        /// Gets the value of this structure.
        /// </summary>
        public byte[] Value
        {
            get { return this.val; }

            private set { this.val = value; }
        }
    }
}
