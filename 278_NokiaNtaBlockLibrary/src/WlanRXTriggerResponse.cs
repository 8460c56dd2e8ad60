/*
 * Response for a WLAN RX trigger with no fields of its own. Status and info are forwarded to
 * ResponseSubBlock, and SubBlockType identifies it.
 */
#region Using Directives



#endregion

namespace Nokia.NtaBlockLibrary
{
    public sealed class WlanRXTriggerResponse : ResponseSubBlock
    {
        public WlanRXTriggerResponse()
            :
            base()
        { }

        public WlanRXTriggerResponse(int status, int info)
            :
            base(status, info)
        { }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.WlanRXTriggerResponse; }
        }
    }
}
