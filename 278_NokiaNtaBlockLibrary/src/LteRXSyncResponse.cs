/*
 * Represents an LTE RX sync response that carries only the status and info handled by
 * ResponseSubBlockData, plus a fixed sub-block type tag.
 */
using System;
using Nokia.NtaBlockLibrary.UISupport;
using Nokia.NtaBlockLibrary.DataConversion;
using Nokia.NtaBlockLibrary.Parsing.IniParsing;
using Nokia.NtaBlockLibrary.Utility;

namespace Nokia.NtaBlockLibrary
{
    public sealed class LteRXSyncResponse : ResponseSubBlockData
    {
        public LteRXSyncResponse() { }

        public LteRXSyncResponse(Int32 status, Int32 info) : base(status, info) { }

        public override SubBlockType SubBlockType
        {
            get { return Nokia.NtaBlockLibrary.SubBlockType.LteRXSyncResponse; }
        }

    }
}
