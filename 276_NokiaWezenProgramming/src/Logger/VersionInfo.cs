/*
 * Groups protocol, version, build and timestamp values, each held as a raw byte array.
 */
using Nokia.Wezen.Programming.Helpers;

namespace Nokia.Wezen.Programming.Logger
{
    struct VersionInfo
    {
        public byte[] protocol;
        public byte[] version;
        public byte[] build;
        public byte[] timestamp;
    }
}
