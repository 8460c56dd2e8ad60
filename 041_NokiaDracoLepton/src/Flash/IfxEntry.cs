namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class represents an entry in Pathfinder EBL file's table of content.
    /// </summary>
    internal class IfxEntry : IComparable<IfxEntry>
    {
        /// <summary>
        /// Initializes a new instance of the IfxEntry class.
        /// </summary>
        /// <param name="path">Path to Pathfinder EBL file</param>
        /// <param name="tocIndex">Index in Pathfinder EBL file's table of content</param>
        /// <param name="memoryClass">File's memory class</param>
        /// <param name="memoryClassWeight">File's memory class weight</param>
        /// <param name="fileName">File's file name</param>
        public IfxEntry(string path, uint tocIndex, MemoryClass memoryClass, byte memoryClassWeight, string fileName)
        {
            this.Path = path;
            this.TocIndex = tocIndex;
            this.MemoryClass = memoryClass;
            this.MemoryClassWeight = memoryClassWeight;
            this.FileName = fileName;
        }

        /// <summary>
        /// Gets path to Pathfinder EBL file
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Gets index in Pathfinder EBL file's table of content
        /// </summary>
        public uint TocIndex { get; private set; }

        /// <summary>
        /// Gets file's memory class
        /// </summary>
        public MemoryClass MemoryClass { get; private set; }

        /// <summary>
        /// Gets file's memory class weight
        /// </summary>
        public byte MemoryClassWeight { get; private set; }

        /// <summary>
        /// Gets file's file name
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Compares this instance with a specified Object and indicates whether this instance precedes, follows, or
        /// occurs in the same position in the sort order as the specified Object.
        /// </summary>
        /// <param name="other">A reference to specific IfxEntry to which this instance will be compared</param>
        /// <returns>Indication of where this instance's position in the sort order</returns>
        public int CompareTo(IfxEntry other)
        {
            // Entries are sorted by memory class weight, lowest weight first.
            if (this.MemoryClassWeight.CompareTo(other.MemoryClassWeight) != 0)
            {
                return this.MemoryClassWeight.CompareTo(other.MemoryClassWeight);
            }

            // Entries with the same memory class weight keep an equal position in the sort order.
            else
            {
                return 0;
            }
        }
    }
}
