/*
 * Chi copy of the Braretix user interface library's LedChannels.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
using System;

namespace Nokia.Chi.Product.UserInterface
{
    /// <summary>
    /// LedChannel and LedChannelName are parallel arrays, with LedChannelsAmount giving the count.
    /// </summary>
    public struct LedChannels
    {
        public int Status;
        public int LedChannelsAmount;
        [CLSCompliant(false)]
        public uint[] LedChannel;
        public string[] LedChannelName;
    }
}
