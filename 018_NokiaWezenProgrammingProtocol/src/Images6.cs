/*
 * Raw field bytes that Bb6ImageTlv and Bb6FileTlv copy verbatim into fixed slots, so each array
 * must already be encoded at its slot's width.
 */
namespace Nokia.Wezen.Programming.Protocol
{
    public struct ImageWriteInfo {
        public byte[] Size;
        public byte[] Address;
        public byte[] Offset;
        public byte[] StorageType;
        public byte[] StorageIndex;
    }

    public struct FileWriteInfo
    {
        public byte[] Size;
        public byte[] Offset;
        public byte[] StorageType;
        public byte[] StorageIndex;
        public byte[] PartitionIndex;
        public byte[] FileName;
    }
}
