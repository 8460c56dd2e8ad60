using System;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.DataConversion;
using Nokia.NtaBlockLibrary.Parsing.IniParsing;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary
{ 
    public sealed class LteRXSnrResponse : ResponseSubBlockData
    {
        public LteRXSnrResponse() { }

        public LteRXSnrResponse(Int32 status, Int32 info) : base(status, info) { }

        public override SubBlockType SubBlockType
        {
            get { return Nokia.NtaBlockLibrary.SubBlockType.LteRXSnrResponse; }
        }

        /// <summary>
        /// Signal power to Noise ratio
        /// </summary>
        public short SNR { get; set; }
        /// <summary>
        /// IQ Difference between I channel and Q channel
        /// </summary>
        public short IQDifference { get; set; }
    }
}
