/*
 * Chi copy of the Braretix user interface library's TS_SB_TOUCHPAD_HWINFO.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{

    /// <summary>
    /// The three Filler bytes bring the header to 8 bytes so TouchFWVersion sits on a 4-byte
    /// boundary.
    /// </summary>
    public struct TS_SB_TOUCHPAD_HWINFO
    {

       
        public byte SubBlockID;
        public byte SubBlockLength;
        public byte TouchICvendor;
        public byte TouchICid;
        public byte TouchPanelVendor;
        public byte Filler1;
        public byte Filler2;
        public byte Filler3;
        public uint TouchFWVersion;
        
    }

}
