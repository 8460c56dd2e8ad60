namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// file messages for platform file server
    /// </summary>
    internal enum PnFileMessageId
    {
        /// <summary>
        /// fman; read contents of a file, content is given as parameter
        /// </summary>
        FileReadFromFileReq = 14,

        /// <summary>
        /// fman; read contents of a file
        /// </summary>
        FileReadFromFileResp = 15,

        /// <summary>
        /// fman; read header of a file, header is given as parameter
        /// </summary>
        FileReadHeaderReq = 20,

        /// <summary>
        /// fman; read header of a file
        /// </summary>
        FileReadHeaderResp = 21,

        /// <summary>
        /// fman; delete a file
        /// </summary>
        FileDeleteItemReq = 30,

        /// <summary>
        /// fman; delete a file
        /// </summary>
        FileDeleteItemResp = 31,

        /// <summary>
        /// fman; get contents of a directory
        /// </summary>
        FileQueryFileListReq = 50,

        /// <summary>
        /// fman; get contents of a directory
        /// </summary>
        FileQueryFileListResp = 51,

        /// <summary>
        /// fman; calculate checksum of a file
        /// </summary>
        FileCalculateChecksumReq = 66,

        /// <summary>
        /// fman; checksum calculation of a file
        /// </summary>
        FileCalculateChecksumResp = 67,

        /// <summary>
        /// fman; request file system info
        /// </summary>
        FileSystemReq = 118,

        /// <summary>
        /// fman; request file system info
        /// </summary>
        FileSystemResp = 119,

        /// <summary>
        /// file2; read contents of a file from given offset
        /// </summary>
        File2OffsetReadReq = 94,

        /// <summary>
        /// file2; read contents of a file from given offset
        /// </summary>
        File2OffsetReadResp = 95,

        /// <summary>
        /// file2; delete a file or a directory
        /// </summary>
        File2ItemDeleteReq = 98,

        /// <summary>
        /// file2; delete a file or a directory
        /// </summary>
        File2ItemDeleteResp = 99,

        /// <summary>
        /// file2; calculate checksum of a file
        /// </summary>
        File2CrcCalculationReq = 102,

        /// <summary>
        /// file2; checksum calculation of a file
        /// </summary>
        File2CrcCalculationResp = 103,

        /// <summary>
        /// file2; get contents of a directory
        /// </summary>
        File2DirectoryListGetReq = 104,

        /// <summary>
        /// file2; get contents of a directory
        /// </summary>
        File2DirectoryListGetResp = 105,

        /// <summary>
        /// file2; get file propeties
        /// </summary>
        File2PropertiesGetReq = 108, 

        /// <summary>
        /// file2; get file propeties
        /// </summary>
        File2PropertiesGetResp = 109,

        /// <summary>
        /// file2; open a file
        /// </summary>
        File2FileOpenReq = 114,

        /// <summary>
        /// file2; open a file
        /// </summary>
        File2FileOpenResp = 115,

        /// <summary>
        /// file2; close a file
        /// </summary>
        File2FileCloseReq = 116,

        /// <summary>
        /// file2; close a file
        /// </summary>
        File2FileCloseResp = 117,

        /// <summary>
        /// file2; like file2, but supports directory names of > 512 bytes
        /// </summary>
        File2DirectoryListGetNewReq = 153,

        /// <summary>
        /// file2; directory list get
        /// </summary>
        File2DirectoryListGetNewResp = 154,

        /// <summary>
        /// file2; directory list get
        /// </summary>
        File2PropertiesGetNewReq = 155,

        /// <summary>
        /// file2; directory list get
        /// </summary>
        File2PropertiesGetNewResp = 156,

        /// <summary>
        /// file2; like file2, but with 64 bit support
        /// </summary>
        File2OffsetRead64Req = 169,

        /// <summary>
        /// file2; like file2, but with 64 bit support
        /// </summary>
        File2OffsetRead64Resp = 170,
    }
}
