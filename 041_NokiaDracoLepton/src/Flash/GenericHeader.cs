namespace Nokia.Draco.Lepton.Flash
{
    /// <summary>
    /// This class is a data container for generic header class that groups
    /// hardware, memory map, security elements from Pathfinder EBL file.
    /// </summary>
    internal class GenericHeader
    {
        /// <summary>
        /// Gets or sets Ops Subfile location offset
        /// </summary>
        public int PsiOffset { get; set; }

        /// <summary>
        /// Gets or sets Ops Subfile legth
        /// </summary>
        public int PsiLength { get; set; }

        /// <summary>
        /// Gets or sets Eng Mode element location offset
        /// </summary>
        public int EblOffset { get; set; }

        /// <summary>
        /// Gets or sets Eng Mode element legth
        /// </summary>
        public int EblLength { get; set; }

        /// <summary>
        /// Gets or sets HwConfiguration element which represents hardware configuration
        /// </summary>
        public Hardware Hardware { get; set; }

        /// <summary>
        /// Gets or sets MemMap element which represents available memory types/blocks
        /// </summary>
        public MemoryMap MemoryMap { get; set; }

        /// <summary>
        /// Gets or sets SecurityReg element which represents security regions on flash
        /// </summary>
        public Security Security { get; set; }
    }
}
