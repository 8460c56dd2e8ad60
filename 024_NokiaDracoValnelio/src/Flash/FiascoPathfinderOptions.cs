namespace Nokia.Draco.Valnelio.Flash
{
    using System;

    /// <summary>
    /// Flash tool options of an IFX (Fiasco/Pathfinder) file: the 47-byte options sub-file that
    /// IfxFileParser.GetOptions reads. Layout as read here: communication timeout (32-bit, little
    /// endian) at 0, then one byte each: use pre-erase (4), erase whole flash (5), erase all
    /// including bad blocks (6), force whole area erase (7), EEP download boot test mode (8) and
    /// conditional dynamic EEP erase (9); the rest is reserved.
    /// </summary>
    public class FiascoPathfinderOptions
    {
        /// <summary>
        /// Initializes a new instance of the FiascoPathfinderOptions class.
        /// </summary>
        /// <param name="data">The bytes of the options sub-file.</param>
        public FiascoPathfinderOptions(byte[] data)
        {
            this.TimeoutComm = BitConverter.ToInt32(data, 0);
            this.UsePreErase = data[4];
            this.EraseWholeFlash = data[5];
            this.EraseAllInclBadBlocks = data[6];
            this.ForceWholeAreaErase = data[7];
            this.EepDlBootTestMode = data[8];
            this.CondDynEepErase = data[9];
        }

        /// <summary>
        /// Gets the communication timeout.
        /// </summary>
        public int TimeoutComm { get; private set; }

        /// <summary>
        /// Gets whether areas are erased before they are written (1).
        /// </summary>
        public byte UsePreErase { get; private set; }

        /// <summary>
        /// Gets whether the whole flash is erased (1).
        /// </summary>
        public byte EraseWholeFlash { get; private set; }

        /// <summary>
        /// Gets whether the whole flash, bad blocks included, is erased (1).
        /// </summary>
        public byte EraseAllInclBadBlocks { get; private set; }

        /// <summary>
        /// Gets whether a whole area is erased before it is written (1).
        /// </summary>
        public byte ForceWholeAreaErase { get; private set; }

        /// <summary>
        /// Gets whether the EEP download runs in boot test mode (1).
        /// </summary>
        public byte EepDlBootTestMode { get; private set; }

        /// <summary>
        /// Gets whether the dynamic EEP is erased on condition (1).
        /// </summary>
        public byte CondDynEepErase { get; private set; }
    }
}
