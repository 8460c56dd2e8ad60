namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class is used to access data from FIASCO-ID_TARGET protocol response for identify flash target command.
    /// </summary>
    internal class FlashInfo
    {
        /// <summary>
        /// Structure size property
        /// </summary>
        public const int StructSize = 64;

        /// <summary>
        /// Initializes a new instance of the FlashInfo class.
        /// </summary>
        /// <param name="data">Bytes array from identify flash target command response</param>
        public FlashInfo(byte[] data)
        {
            this.Manufacturer = BitConverter.ToUInt32(data, 4);
            this.Id = BitConverter.ToUInt32(data, 8);
            this.Algorithm = BitConverter.ToUInt32(data, 12);

            this.Size = BitConverter.ToUInt32(data, 28);
        }

        /// <summary>
        /// Gets flash manufacturer
        /// </summary>
        public uint Manufacturer { get; private set; }

        /// <summary>
        /// Gets flash device id
        /// </summary>
        public uint Id { get; private set; }

        /// <summary>
        /// Gets algorith version filename
        /// </summary>
        public uint Algorithm { get; private set; }

        /// <summary>
        /// Gets flash device size in bytes
        /// </summary>
        public uint Size { get; private set; }
    }
}
