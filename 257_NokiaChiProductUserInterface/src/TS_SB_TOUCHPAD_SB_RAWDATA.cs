/*
 * Chi copy of the Braretix user interface library's TS_SB_TOUCHPAD_SB_RAWDATA.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack = 1 puts fields back to back with no padding, e.g. FirmwareVer starts at byte 5, not 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TS_SB_TOUCHPAD_SB_RAWDATA
    {

        /// <summary>
        /// Number of Subblocks
        /// </summary>
        public byte NumberOfSB;
        /// <summary>
        /// Mutual or Self RX/TX
        /// </summary>
        public byte DataType;
        /// <summary>
        /// IC Vendor
        /// </summary>
        public byte ICVendor;
        /// <summary>
        /// Panel Vendor
        /// </summary>
        public byte PanelVendor;
        /// <summary>
        /// Padding
        /// </summary>
        public byte Filler;
        /// <summary>
        /// Firmware version
        /// </summary>
        public uint FirmwareVer;

        #region Subblock

        /// <summary>
        /// Subblock ID
        /// </summary>
        public byte SblockID;
        /// <summary>
        /// Subblock Length
        /// </summary>
        public byte SblockLength;
        /// <summary>
        /// Number of raw data values
        /// </summary>
        public ushort NumofRawdata;
        /// <summary>
        /// Padding
        /// </summary>
        public byte Reserved;
        /// <summary>
        /// Rawdata dump
        /// </summary>
        public short[] Rawdata;//Received as unsigned short
        #endregion
    }

}
