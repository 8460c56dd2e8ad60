namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class represents injection data of element common in EBL file.
    /// </summary>
    internal class InjectionData
    {
        /// <summary>
        /// Size of injection data element
        /// </summary>
        public const uint SizeInFile = 20;

        /// <summary>
        /// Initializes a new instance of the InjectionData class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public InjectionData(byte[] data)
        {
            this.Length = BitConverter.ToUInt32(data, 8);
            this.Offset = BitConverter.ToUInt32(data, 16);
        }

        /// <summary>
        /// Gets length of injected element in the whole ebl file
        /// </summary>
        public uint Length { get; private set; }

        /// <summary>
        /// Gets offset of injected element data
        /// </summary>
        public uint Offset { get; private set; }
    }
}
