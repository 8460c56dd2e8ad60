/*
 * Represents a Cdma2k TX DAC response sub-block with no data of its own. Its constructors pass
 * either band and channel, or status and info, straight to Cdma2kResponseSubBlock, and it reports
 * a fixed sub-block type.
 */
using System;
using System.Linq;
using Nokia.NtaBlockLibrary.DataConversion;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.Parsing.IniParsing;



namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Class that contains a single instance of TXDac response from Proxy
    /// </summary>
    public sealed class Cdma2kTXDacResponse : Cdma2kResponseSubBlock
    {
        public Cdma2kTXDacResponse() { }
        public Cdma2kTXDacResponse(Cdma2kBand rfBand, string channel) : base(rfBand, channel) { }
        public Cdma2kTXDacResponse(Int32 status, Int32 info) : base(status, info) { }
     

        public override SubBlockType SubBlockType
        {
            get { return Nokia.NtaBlockLibrary.SubBlockType.Cdma2kTXDacResponse; }
        }
    }


    }
