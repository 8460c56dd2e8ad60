/*
 * Offsets in a PN_INFO response subblock, counted from the byte before the subblock id: the
 * subblock id and length follow, then a filler and the length of the information string (with
 * its terminating NUL), then the string. The extension subblock (0x64) carries two more bytes
 * before its string length; a serial number default subblock is four bytes long.
 */
namespace Nokia.Sirrah.Info
{
    internal enum ProductionInfoResponseSubblock : int
    {
        InfoStringLengthIndex = 4,
        InfoStringStart = 5,
        ExtInfoStringLengthIndex = 6,
        ExtInfoStringStart = 7,
        SnDefaultLen = 4
    }
}
