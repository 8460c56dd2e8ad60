/*
 * Decodes one 144-byte table-of-contents entry into an id, a memory class number and the raw file
 * name bytes, keeping the whole record as well.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;
    using System.Linq;

    /// <summary>
    /// Class representing a toc entry structure.
    /// </summary>
    internal class TocEntry
    {
        /// <summary>
        /// Size of the structure in bytes.
        /// </summary>
        public const int SizeInFile = 144;
        private uint uid;
        private uint memClass;
        private byte[] fileName;
        private byte[] value;

        /// <summary>
        /// Initializes a new instance of the TocEntry class.
        /// </summary>
        /// <param name="data">Raw data representing the structure.</param>
        public TocEntry(byte[] data)
        {
            // The whole record is kept by reference, and the fields below are decoded once, so
            // they do not follow later changes to it.
            this.Value = data;

            // Id and memory class come from offsets 0 and 4, so at least 8 bytes are needed or
            // BitConverter throws.
            this.UId = BitConverter.ToUInt32(data, 0);
            this.MemoryClass = BitConverter.ToUInt32(data, 4);
            // Everything from byte 16 to the end is copied as the name without decoding. For a
            // 144-byte record that is 128 bytes, and a record of 16 bytes or fewer gives an empty
            // array.
            this.FileName = data.Skip(16).ToArray();
        }

        /// <summary>
        /// Gets file's id.
        /// </summary>
        public uint UId
        {
            get { return this.uid; }

            private set { this.uid = value; }
        }

        /// <summary>
        /// Gets name of the file.
        /// </summary>
        public byte[] FileName
        {
            get { return this.fileName; }

            private set { this.fileName = value; }
        }

        /// <summary>
        /// Gets the nature of the memory into which the file must be downloaded.
        /// </summary>
        public uint MemoryClass
        {
            get { return this.memClass; }

            private set { this.memClass = value; }
        }

        /// <summary>
        /// Gets the value of this structure.
        /// </summary>
        public byte[] Value
        {
            get { return this.value; }

            private set { this.value = value; }
        }
    }
}
