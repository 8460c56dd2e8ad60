namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class represents table of content element from EBL file.
    /// </summary>
    internal class Toc
    {
        /// <summary>
        /// TOC size in file
        /// </summary>
        public const int SizeInFile = 12;

        /// <summary>
        /// Stored data
        /// </summary>
        private byte[] value;

        /// <summary>
        /// Initializes a new instance of the Toc class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public Toc(byte[] data)
        {
            this.Value = data;
        }

        /// <summary>
        /// Gets number of entries
        /// </summary>
        public uint NumberOfEntries { get; private set; }

        /// <summary>
        /// Gets offset of subfile amount information
        /// </summary>
        public uint DataOffset { get; private set; }

        /// <summary>
        /// Gets bytes array value of this class
        /// </summary>
        public byte[] Value 
        { 
            get
            {
                return this.value;
            }

            private set
            {
                this.value = value;
                this.NumberOfEntries = BitConverter.ToUInt32(value, 0);
                this.DataOffset = BitConverter.ToUInt32(value, 8);
            }
        }
    }
}
