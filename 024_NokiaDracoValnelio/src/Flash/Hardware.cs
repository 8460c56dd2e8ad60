/*
 * Decodes a hardware description record of 0xAC (172) bytes into a platform id, a boot speed value
 * and a flash technology index, keeping the raw bytes alongside.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;
    using System.Linq;

    /// <summary>
    /// Class representing a HardwareFile structure.
    /// </summary>
    internal class Hardware
    {
        /// <summary>
        /// Size of the structure in bytes.
        /// </summary>
        public const uint SizeInFile = 0xAC;
        private int platform;
        private int bootSpeed;
        private int flashTechnology;
        private byte[] val;

        /// <summary>
        /// Initializes a new instance of the Hardware class.
        /// </summary>
        /// <param name="data">Raw data the structure is generated from.</param>
        public Hardware(byte[] data)
        {
            // Null is rejected up front with the parameter name. The other record classes instead
            // leave it to BitConverter or Take to throw.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // The array is stored by reference, so Value shows later changes while the decoded
            // fields keep their construction values.
            this.Value = data;

            // These are signed reads at offsets 0, 8 and 20. The last one needs bytes 20 to 23, so
            // at least 24 bytes are required, and a stored value above int.MaxValue reads back
            // negative.
            this.Platform = BitConverter.ToInt32(data, 0);
            this.BootSpeed = BitConverter.ToInt32(data, 8);
            this.FlashTechnology = BitConverter.ToInt32(data, 20);
        }

        /// <summary>
        /// Gets hardware platform ID.
        /// </summary>
        public int Platform
        {
            get { return this.platform; }

            private set { this.platform = value; }
        }

        /// <summary>
        /// Gets value used to determine the boot speed in Hertz.
        /// </summary>
        public int BootSpeed
        {
            get { return this.bootSpeed; }

            private set { this.bootSpeed = value; }
        }

        /// <summary>
        /// Gets flash technology index.
        /// </summary>
        public int FlashTechnology
        {
            get { return this.flashTechnology; }

            private set { this.flashTechnology = value; }
        }

        /// <summary>
        /// Gets value of this structure.
        /// </summary>
        public byte[] Value
        {
            get { return this.val; }

            private set { this.val = value; }
        }
    }
}
