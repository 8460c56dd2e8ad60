namespace Nokia.Wezen.Programming.ImageHandling
{
    #region Enums

    public enum AuthenticationLevel
    {
        None = 0,
        Care = 1,
        Manufacturing = 2,
        RnD = 3
    }

    enum ImageFileType
    {
        Image = 0x00,
        File = 0x01
    }

    enum ControlCommandId
    {
        ImageWrite = 0x00,
        ImageErase = 0x01,
        FileWrite = 0x02,
        FileErase = 0x03,
        UpdateKeyStorage = 0x04
    }

    enum CertificateTlvId
    {
        Wp7CertificateTlv = 0x21010000
    }

    enum HashType
    {
        Sha1 = 0x1,
        Sha256 = 0x02
    }
    #endregion

    #region Delegates

    /// <summary>
    /// Called each time when process is ready to read
    /// specified amount data
    /// </summary>
    /// <param name="buffer">for data chunk</param>
    /// <param name="count">number of bytes to be copied</param>
    /// <param name="data">object that was set</param>
    public delegate void ReaderCallback(byte[] buffer, ulong count, EscoCallbackData data);
    #endregion

    #region Structs

    struct TargetStorageInfo
    {
        public byte[] Address;
        public byte[] Length;
        public byte[] StorageType;
        public byte[] StorageIndex;
        public byte[] PartitionIndex;
        public byte[] FileName;
    }
    #endregion
}
