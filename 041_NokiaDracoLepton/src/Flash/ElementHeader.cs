namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class represents EBL file element header.
    /// </summary>
    internal class ElementHeader
    {
        /// <summary>
        /// Size of element header in the file
        /// </summary>
        public const int SizeInFile = 12;

        /// <summary>
        /// Initializes a new instance of the ElementHeader class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public ElementHeader(byte[] data)
        {
            this.Value = data;
            this.Type = (ElementType)BitConverter.ToUInt32(data, 0);
            this.Size = BitConverter.ToUInt32(data, 4);
            this.UId = BitConverter.ToUInt32(data, 8);
        }

        /// <summary>
        /// Gets or sets element type
        /// </summary>
        public ElementType Type { get; set; }

        /// <summary>
        /// Gets or sets element whole size in the file
        /// </summary>
        public uint Size { get; set; }

        /// <summary>
        /// Gets or sets element unique id
        /// </summary>
        public uint UId { get; set; }

        /// <summary>
        /// Gets bytes array value of this class
        /// </summary>
        public byte[] Value { get; private set; }
    }
}
