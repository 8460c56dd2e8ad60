/*
 * Decodes a 20-byte tool version element into its 12-byte element header and the required version
 * number that follows it.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;
    using System.Linq;

    /// <summary>
    /// Class representing a ToolVersion structure.
    /// </summary>
    internal class ToolVersion
    {
        /// <summary>
        /// Size of this structure in file.
        /// </summary>
        public const int SizeInFile = 20;

        /// <summary>
        /// Stores the element header.
        /// </summary>
        private ElementHeader header;

        /// <summary>
        /// Stores the required tool version.
        /// </summary>
        private uint required;

        /// <summary>
        /// Initializes a new instance of the ToolVersion class.
        /// </summary>
        /// <param name="data">File header data.</param>
        public ToolVersion(byte[] data)
        {
            // The first 12 bytes are copied into a new array, and ElementHeader decodes type, size
            // and id from it.
            this.Header = new ElementHeader(data.Take(12).ToArray());
            // The required version sits right after the header at offset 12, so at least 16 bytes
            // are needed, and bytes past 16 are not read here.
            this.Required = BitConverter.ToUInt32(data, 12);
        }

        /// <summary>
        /// Gets the element header.
        /// </summary>
        public ElementHeader Header
        {
            get { return this.header; }

            private set { this.header = value; }
        }

        /// <summary>
        /// Gets the required tool version.
        /// </summary>
        public uint Required
        {
            get { return this.required; }

            private set { this.required = value; }
        }
    }
}
