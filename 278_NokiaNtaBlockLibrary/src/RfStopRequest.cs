namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Request sub block that stops the RF tests of a sequence.
    /// </summary>
    public sealed class RfStopRequest : SubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfStopRequest; }
        }
    }
}
