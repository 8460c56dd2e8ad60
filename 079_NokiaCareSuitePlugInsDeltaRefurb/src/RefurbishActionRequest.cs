/*
 * Lists actions refurbishing can request from the user; the dialog presenter answers
 * ReconnectTheDevice with a Retry/Cancel prompt.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    internal enum RefurbishActionRequest
    {
        ReconnectTheDevice = 0
    }
}
