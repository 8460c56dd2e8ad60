namespace Nokia.Draco.Lepton.Flash
{
    /// <summary>
    /// This class represents common elements data.
    /// </summary>
    internal class ElementData
    {
        /// <summary>
        /// Size of element data in the file
        /// </summary>
        public const int SizeInFile = 28;

        /// <summary>
        /// Gets or sets element file type value
        /// </summary>
        public uint FileType { get; set; }

        /// <summary>
        /// Gets or sets element marker value
        /// </summary>
        public uint Marker { get; set; }
    }
}
