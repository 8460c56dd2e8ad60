/*
 * Response sub-block for an audio RX trigger that adds no fields of its own. Status and info live
 * in the base class, and SubBlockType fixes the kind it reports as AudioRXTriggerResponse.
 */
#region Using Directives



#endregion

namespace Nokia.NtaBlockLibrary
{
    public sealed class AudioRXTriggerResponse : ResponseSubBlock
    {
        public AudioRXTriggerResponse()
            :
            base()
        { }
        public AudioRXTriggerResponse(int status, int info)
            :
            base(status, info)
        { }
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.AudioRXTriggerResponse; }
        }

        public override object Clone()
        {
            throw new NtaBlockException("Not yet implemented");
        }
    }
}
