using System;
using System.Net.NetworkInformation;

using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using Nokia.RD.MessageAPI.FM;
using Nokia.Marvin.Utilities;

namespace Nokia.Braretix.Product.FM
{
    /// <summary>
    /// IBraretixFM.
    /// </summary>
    public interface IBraretixFM : IInitializable, IReleasable
    {
        /// <summary>
        /// Timeout to configure. Value in milliseconds.
        /// </summary>
        long ConfigureTimeout { get; set; }

        /// <summary>
        /// Timeout, enough time for multiple packets to come. Time is a TimeSpan type.
        /// </summary>
        TimeSpan ResponseTimeout { get; set; }

        /// <summary>
        /// OperationMode of FM Radio to set (Normal/Analog-Only)
        /// </summary>
        /// <param name="operationMode">Normal/Analog-Only</param>
        int RadioOnReq(OperationMode operationMode);

        /// <summary>
        /// Turn off the radio
        /// </summary>
        int RadioOffReq();

        /// <summary>
        /// Starts a search operation to find the next or previous valid FM frequency
        /// </summary>
        /// <param name="request">struct st_radio_rearch_req_data</param>
        /// <returns>current frequency</returns>
        int RadioSearchReq(st_radio_rearch_req_data request);

        /// <summary>
        /// Returns the RX level of the radio
        /// </summary>
        /// <returns>RX level in dBm</returns>
        int RadioRxLevelGetReq();

    }

    /// <summary>
    /// st_radio_rearch_req_data
    /// </summary>
    public struct st_radio_rearch_req_data
    {
        /// <summary>
        /// Written as the first payload byte of the search request.
        /// </summary>
        public byte SearchType;
        public byte DetectionLevel;
        /// <summary>
        /// Sent as four bytes, most significant first.
        /// </summary>
        public uint Frequency;
        /// <summary>
        /// Written after the four frequency bytes.
        /// </summary>
        public byte SearchLevelDBm;
    }

}
