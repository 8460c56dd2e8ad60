namespace Nokia.Draco.Lepton.Flash
{
    using System;

    /// <summary>
    /// This class represents Pathfinder EBL file hardware element.
    /// </summary>
    internal class Hardware
    {
        /// <summary>
        /// Flash Hardware element's size in file
        /// </summary>
        public const uint SizeInFile = 172;

        /// <summary>
        /// Initializes a new instance of the Hardware class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public Hardware(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.Value = data;

            this.Platform = BitConverter.ToInt32(data, 0);
            this.BootSpeed = BitConverter.ToInt32(data, 8);
            this.FlashTechnology = BitConverter.ToInt32(data, 20);
        }

        /// <summary>
        /// Gets platfrom type
        /// </summary>
        public int Platform { get; private set; }

        /// <summary>
        /// Gets boot speed
        /// </summary>
        public int BootSpeed { get; private set; }

        /// <summary>
        /// Gets flash technology
        /// </summary>
        public int FlashTechnology { get; private set; }

        /// <summary>
        /// Gets bytes array value representing this class
        /// </summary>
        public byte[] Value { get; private set; }
    }
}
