using System;
using System.Linq;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Class that contains a single instance of TXDac response from Proxy
    /// </summary>
    public sealed class WcdmaTXDacResponse : WcdmaResponseSubBlock
    {
        public WcdmaTXDacResponse() { }

        public WcdmaTXDacResponse(WcdmaBand rfBand, ushort channel) 
            : base(rfBand, channel){}
        
        public WcdmaTXDacResponse(Int32 status, Int32 info) : base(status, info) { }

        public override SubBlockType SubBlockType
        {
            get { return Nokia.NtaBlockLibrary.SubBlockType.WcdmaTXDacResponse; }
        }
    }

}
