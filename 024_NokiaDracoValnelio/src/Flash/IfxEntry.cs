/*
 * Describes one image element to be flashed: where its deliverable lives, its table-of-contents
 * index, its memory class and weight, and its binary file name. Entries compare by memory class
 * weight alone, so sorting a list of them orders elements by that weight in ascending order, and
 * the other fields play no part in the order.
 */
namespace Nokia.Draco.Valnelio.Flash 
{
    using System;

    /// <summary>
    /// Class that contains information of a image element inside of a firmware.
    /// </summary>
    internal class IfxEntry : IComparable<IfxEntry>
    {
        /// <summary>
        /// Path to the CODE deliverable.
        /// </summary>
        private string path;

        /// <summary>
        /// Index of the file's entrey in the "table of content".
        /// </summary>
        private uint tocIndex;

        /// <summary>
        /// Class of memory the file is assigned to.
        /// </summary>
        private MemoryClass memoryClass;

        /// <summary>
        /// Numerical indicator of memory'd priority. 
        /// </summary>
        private byte memClassWeight;
        private string fileName;

        /// <summary>
        /// Initializes a new instance of the IfxEntry class.
        /// </summary>
        /// <param name="path">Path to the CODE deliverable.</param>
        /// <param name="tocIndex">File's entrey index in the "table of content".</param>
        /// <param name="memoryClass">Class of memory the file is assigned to.</param>
        /// <param name="memoryClassWeight">Memory's priority.</param>
        /// <param name="fileName">Name of the binary file in the deliverable.</param>
        public IfxEntry(string path, uint tocIndex, MemoryClass memoryClass, byte memoryClassWeight, string fileName)
        {
            // All five values are set once here through private setters, and strings are stored as
            // given, including null or empty.
            this.Path = path;
            this.TocIndex = tocIndex;
            this.MemoryClass = memoryClass;
            this.MemoryClassWeight = memoryClassWeight;
            this.FileName = fileName;
        }

        /// <summary>
        /// Gets path to the CODE deliverable.
        /// </summary>
        public string Path
        {
            get { return this.path; }

            private set { this.path = value; }
        }

        /// <summary>
        /// Gets file's entrey index in the "table of content".
        /// </summary>
        public uint TocIndex
        {
            get { return this.tocIndex; }

            private set { this.tocIndex = value; }
        }

        /// <summary>
        /// Gets class of memory the file is assigned to.
        /// </summary>
        public MemoryClass MemoryClass
        {
            get { return this.memoryClass; }

            private set { this.memoryClass = value; }
        }

        /// <summary>
        /// Gets numerical indicator of memory'd priority. 
        /// </summary>
        public byte MemoryClassWeight
        {
            // The weight is a byte, so only values 0 to 255 can be expressed, and CompareTo works
            // on them directly.
            get { return this.memClassWeight; }

            private set { this.memClassWeight = value; }
        }

        /// <summary>
        /// Gets name of the binary file.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }

            private set { this.fileName = value; }
        }

        /// <summary>
        /// Compares this entrey with another one by memory class weight.
        /// </summary>
        /// <param name="other">Other entrey.</param>
        /// <returns>
        /// A 32-bit signed integer that indicates the relative order of the objects being compared. The return value has these meanings:
        /// Value Meaning Less than zero This object is less than the other parameter. Zero This object is equal to other. Greater than zero This object is greater than other.
        /// </returns>
        public int CompareTo(IfxEntry other)
        {
            // Byte comparison gives the order. With weights 1 and 3, this.CompareTo(other) is
            // negative, so the weight-1 entry sorts first. Other must not be null, since its
            // weight is read directly.
            if (this.MemoryClassWeight.CompareTo(other.MemoryClassWeight) != 0)
            {
                return this.MemoryClassWeight.CompareTo(other.MemoryClassWeight);
            }
            else
            {
                // Equal weights return zero regardless of path, index or file name, so entries
                // with the same weight count as equal, and their relative order after a sort such
                // as List.Sort is not guaranteed.
                return 0;
            }
        }
    }
}
