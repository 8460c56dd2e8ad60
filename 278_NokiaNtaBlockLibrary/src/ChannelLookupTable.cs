/*
 * Maps a band and a channel name to a channel number by storing both as one string key in a
 * dictionary.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    #region ChannelLookupTable
    public class ChannelLookupTable : Dictionary<string, int>
    {
        #region GSM
        /// <summary>
        /// Builds the key from the band's enum name, an underscore and the channel name, so name
        /// "10" under band B becomes "B_10". The base Add throws ArgumentException when that key
        /// already exists, and all three overloads share one key space.
        /// </summary>
        public void Add(GsmBand band, string channelName, int channelNumber)
        {
            base.Add(band.ToString() + "_" + channelName, channelNumber);
        }
        #endregion

        #region WCDMA

        public void Add(WcdmaBand band, string channelName, int channelNumber)
        {
            base.Add(band.ToString() + "_" + channelName, channelNumber);
        }

        #endregion

        #region TD-SCDMA
        public void Add(TdScdmaBand band, string channelName, int channelNumber)
        {
            base.Add(band.ToString() + "_" + channelName, channelNumber);
        }
        #endregion
    }
    #endregion
}
