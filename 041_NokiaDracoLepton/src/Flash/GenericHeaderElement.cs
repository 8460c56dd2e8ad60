namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Linq;

    /// <summary>
    /// This class is used to access data from generic hearder element in Pathfinder EBL file.
    /// </summary>
    internal class GenericHeaderElement
    {
        /// <summary>
        /// Size of generic header element
        /// </summary>
        public const int SizeInFile = 40;

        /// <summary>
        /// Initializes a new instance of the GenericHeaderElement class.
        /// </summary>
        /// <param name="data">Bytes array</param>
        public GenericHeaderElement(byte[] data)
        {
            this.Value = data;
            this.Header = new ElementHeader(data.Take(12).ToArray());
            this.Data = new ElementData()
            {
                FileType = BitConverter.ToUInt32(data, 12),
                Marker = BitConverter.ToUInt32(data, 16)
            };
        }

        /// <summary>
        /// Gets element header
        /// </summary>
        public ElementHeader Header { get; private set; }

        /// <summary>
        /// Gets element data
        /// </summary>
        public ElementData Data { get; private set; }

        /// <summary>
        /// Gets bytes array value representing this element 
        /// </summary>
        public byte[] Value { get; private set; }
    }
}
