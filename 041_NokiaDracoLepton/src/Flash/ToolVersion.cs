namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Linq;

    /// <summary>
    /// This class represents Pathfinder EBL file tool version element.
    /// </summary>
    internal class ToolVersion
    {
        /// <summary>
        /// Size of tool version element
        /// </summary>
        public const int SizeInFile = 20;

        /// <summary>
        /// Initializes a new instance of the ToolVersion class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public ToolVersion(byte[] data)
        {
            this.Header = new ElementHeader(data.Take(12).ToArray());
            this.Required = BitConverter.ToUInt32(data, 12);
        }

        /// <summary>
        /// Gets element header
        /// </summary>
        public ElementHeader Header { get; private set; }

        /// <summary>
        /// Gets Fiasco tool required version value
        /// </summary>
        public uint Required { get; private set; }
    }
}
