/*
 * Response for TD-SCDMA RX synchronisation. It only forwards status and info, or nothing, to
 * ResponseSubBlockData and reports its sub-block type.
 */
#region Using Directives
#endregion

namespace Nokia.NtaBlockLibrary
{
    public sealed class TdScdmaRXSyncResponse : ResponseSubBlockData
    {

        public TdScdmaRXSyncResponse()
            :
            base()
        { }

        public TdScdmaRXSyncResponse(int status, int info)
            :
            base(status, info)
        { }
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.TdScdmaRXSyncResponse; }
        }
    }

}
