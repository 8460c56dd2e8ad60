/*
 * Chi copy of the Braretix user interface library's st_sb_touch_rawdata.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
namespace Nokia.Chi.Product.UserInterface
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack = 1 keeps each entry exactly 2 bytes, so a buffer can be read as a run of these values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct st_sb_touch_rawdata
    {//This struct is same as st_sb_touchVga_rawdata since the data reveived are same
       
        /// <summary>
        /// Raw Data
        /// </summary>
        
        public ushort Rawdata;
    }

}
