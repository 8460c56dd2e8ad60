namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Linq;

    /// <summary>
    /// This class represents table of content entry from EBL file.
    /// </summary>
    internal class TocEntry
    {
        /// <summary>
        /// TOC entry size in the file
        /// </summary>
        public const int SizeInFile = 144;

        /// <summary>
        /// Initializes a new instance of the TocEntry class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public TocEntry(byte[] data)
        {
            this.Value = data;
            this.UId = BitConverter.ToUInt32(data, 0);
            this.MemoryClass = BitConverter.ToUInt32(data, 4);
            this.FileName = data.Skip(16).ToArray();
        }

        /// <summary>
        /// Gets unique id
        /// </summary>
        public uint UId { get; private set; }

        /// <summary>
        /// Gets memory class associated with this entry
        /// </summary>
        public uint MemoryClass { get; private set; }

        /// <summary>
        /// Gets file name
        /// </summary>
        public byte[] FileName { get; private set; }

        /// <summary>
        /// Gets bytes array value of this class
        /// </summary>
        public byte[] Value { get; private set; }
    }
}
