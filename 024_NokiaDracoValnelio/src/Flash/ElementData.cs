/*
 * Holds the file type and marker fields of an element's data part. GenericHeaderElement fills both
 * through the public setters after reading them from offsets 12 and 16.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    /// <summary>
    /// Class representing a ElementData structure.
    /// </summary>
    internal class ElementData
    {
        /// <summary>
        /// Size of this structure in file.
        /// </summary>
        public const int SizeInFile = 28;

        /// <summary>
        /// Stores the file type on the target.
        /// </summary>
        private uint fileType;

        /// <summary>
        /// Stores a marker.
        /// </summary>
        private uint marker;

        /// <summary>
        /// Gets or sets the file type on the target.
        /// </summary>
        public uint FileType
        {
            // Values are stored as given with no checks, and a new instance holds zero in both
            // fields until they are set.
            get { return this.fileType; }

            set { this.fileType = value; }
        }

        /// <summary>
        /// Gets or sets a marker.
        /// </summary>
        public uint Marker
        {
            get { return this.marker; }

            set { this.marker = value; }
        }
    }
}
