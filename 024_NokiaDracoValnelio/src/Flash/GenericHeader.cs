/*
 * Holds the locations of two image sections as integer offset and length pairs, plus the parsed
 * hardware, memory map and security parts, as a mutable container that the reader fills in through
 * public setters.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    internal class GenericHeader
    {
        /// <summary>
        /// Offsets and lengths are plain ints with no checks, so zero or negative values are stored
        /// as given.
        /// </summary>
        private int psiOffset;
        private int psiLength;
        private int eblOffset;
        private int eblLength;
        /// <summary>
        /// Hardware, MemoryMap and Security start as null until assigned.
        /// </summary>
        private Hardware hardware;
        private MemoryMap memMap;
        private Security security;

        public int PsiOffset
        {
            get { return this.psiOffset; }
            set { this.psiOffset = value; }
        }

        public int PsiLength
        {
            get { return this.psiLength; }
            set { this.psiLength = value; }
        }

        public int EblOffset
        {
            get { return this.eblOffset; }
            set { this.eblOffset = value; }
        }

        public int EblLength
        {
            get { return this.eblLength; }
            set { this.eblLength = value; }
        }

        public Hardware Hardware
        {
            get { return this.hardware; }
            set { this.hardware = value; }
        }

        public MemoryMap MemoryMap
        {
            get { return this.memMap; }
            set { this.memMap = value; }
        }

        public Security Security
        {
            get { return this.security; }
            set { this.security = value; }
        }
    }
}
