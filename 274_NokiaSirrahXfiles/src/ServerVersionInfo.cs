/*
 * Holds a server's major and minor version bytes, set through the constructor and read-only
 * outside this class.
 */
namespace Nokia.Sirrah.Xfiles
{
    internal class ServerVersionInfo
    {
        public ServerVersionInfo(byte versionMajor, byte versionMinor)
        {
            VersionMajor = versionMajor;
            VersionMinor = versionMinor;
        }

        public byte VersionMajor { get; private set; }

        public byte VersionMinor { get; private set; }
    }
}
