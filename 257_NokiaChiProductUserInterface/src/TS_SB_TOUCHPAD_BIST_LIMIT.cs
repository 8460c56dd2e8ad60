/*
 * Chi copy of the Braretix user interface library's TS_SB_TOUCHPAD_BIST_LIMIT.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{

    /// <summary>
    /// Field order mirrors the subblock read and written by the BIST limit calls; each quantity has
    /// a Max and Min pair.
    /// </summary>
    public struct TS_SB_TOUCHPAD_BIST_LIMIT
    {
        #region Local Variables

        public byte SubBlockID;
        public byte SubBlockLength;
        /// <summary>
        /// Version of the limit set, kept with the limits so a write sends back what was read.
        /// </summary>
        public ushort BISTLimitVersion;
        public int RawMutualMax;
        public int RawMutualMin;
        public int RawSelfRxMax;
        public int RawSelfRxMin;
        public int RawSelfTxMax;
        public int RawSelfTxMin;
        public int RawButtonMutualMax;
        public int RawButtonMutualMin;
        public int RawButtonSelfMax;
        public int RawButtonSelfMin;
        public int IDACLocalMutualMax;
        public int IDACLocalMutualMin;
        public int IDACLocalSelfRxMax;
        public int IDACLocalSelfRxMin;
        public int IDACLocalSelfTxMax;
        public int IDACLocalSelfTxMin;
        public int IDACLocalButtonMutualMax;
        public int IDACLocalButtonMutualMin;
        public int IDACLocalButtonSelfMax;
        public int IDACLocalButtonSelfMin;

        #endregion


    }

}
