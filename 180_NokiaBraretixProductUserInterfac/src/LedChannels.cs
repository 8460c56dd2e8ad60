/*
 * Holds the LED configuration read back as a status, a channel count, and arrays of channel values
 * and names.
 */
using System;

namespace Nokia.Braretix.Product.UserInterface
{
    public struct LedChannels
    {
        public int Status;
        public int LedChannelsAmount;
        [CLSCompliant(false)]
        public uint[] LedChannel;
        public string[] LedChannelName;
    }
}
