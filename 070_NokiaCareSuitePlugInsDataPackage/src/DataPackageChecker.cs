namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// <placeholder>
    /// Checks whether files passed during the file search are correct.
    /// </placeholder>
    /// </summary>
    public class DataPackageChecker : IDataPackageChecker
    {
        /// <summary>
        /// <placeholder>
        /// Lock calculating crc value for the file.
        /// </placeholder>
        /// </summary>
        private readonly object readFileLock = new object();

        /// <summary>
        /// <placeholder>
        /// Collection containing crc values calculated for the file.
        /// </placeholder>
        /// </summary>
        private readonly Dictionary<string, BasicFileInfo> crcCollection = new Dictionary<string, BasicFileInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// <placeholder>
        /// Calculates CRC32 for the file.
        /// </placeholder>
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>CRC32 of the file.</returns>
        [System.CLSCompliant(false)]
        public static uint CalculateCrc32(string fileName)
        {
            // Builds the standard reflected CRC-32 table with polynomial 0xEDB88320, and rebuilds
            // it on every call.
            uint[] crcTable = new uint[256];
            uint crc;
            for (uint i = 0; i < 256; i++)
            {
                crc = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((crc & 1) == 1)
                    {
                        crc = (crc >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }

                crcTable[i] = crc;
            }

            // Starting at all ones and inverting at the end matches the common CRC-32 convention.
            // An empty file gives 0.
            crc = 0xFFFFFFFF;
            // FileShare.Read lets other readers keep the file open, but a file held open for
            // writing makes this throw.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                while (true)
                {
                    byte[] buffer = new byte[65536];

                    int bytesRead = fs.Read(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                    {
                        break;
                    }

                    for (int i = 0; i < bytesRead; i++)
                    {
                        // Table-driven step for a reflected CRC: the low byte of crc is combined
                        // with the input byte to index the table.
                        crc = (crc >> 8) ^ crcTable[buffer[i] ^ (crc & 0xff)];
                    }
                }
            }

            crc = ~crc;
            return crc;
        }

        /// <summary>
        /// <placeholder>
        /// Checks crc of the given file.
        /// </placeholder>
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <param name="crc">Crc in string format.</param>
        /// <returns>Flag indicating whether CRC of the file is equal to the expected value.</returns>
        public bool IsFileCrcEqual(string filePath, string crc)
        {
            // The lock serialises cache access and CRC computation, so concurrent checks of one
            // file compute it only once.
            lock (this.readFileLock)
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    if (!fileInfo.Exists)
                    {
                        return false;
                    }

                    // Rebuilds the path from FileInfo so different spellings of the same file map
                    // to one cache key. The comparer also ignores case.
                    filePath = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);
                    if (this.crcCollection.ContainsKey(filePath))
                    {
                        BasicFileInfo existingInfo = this.crcCollection[filePath];
                        // A cache hit counts only if CRC, length and last write time all match the
                        // current file, so the file is not reread.
                        if (existingInfo.Equals(new BasicFileInfo(crc, fileInfo)))
                        {
                            return true;
                        }

                        // Recomputes only when the file's timestamp or size changed. Otherwise a
                        // stored CRC that still differs means a mismatch.
                        if (existingInfo.LastWriteTime != fileInfo.LastWriteTime || existingInfo.Length != fileInfo.Length)
                        {
                            this.UpdateInfoForFile(fileInfo);
                        }

                        return this.crcCollection[filePath].Equals(new BasicFileInfo(crc, fileInfo));
                    }

                    this.UpdateInfoForFile(fileInfo);
                    // The expected CRC is parsed as hex, for example "1A2B3C4D". Non-hex text or a
                    // value over 32 bits throws and ends in false below.
                    return this.crcCollection[filePath].Crc == Convert.ToUInt32(crc, 16);
                }
                catch
                {
                }

                // Any exception, such as an I/O error, bad hex or a null path, is reported as a
                // CRC mismatch.
                return false;
            }
        }

        /// <summary>
        /// <placeholder>
        /// Clears the cached crc value.
        /// </placeholder>
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        public void ClearCachedCrcValue(string filePath)
        {
            lock (this.readFileLock)
            {
                // The path is turned into its full path, the form of the keys stored by
                // IsFileCrcEqual.
                this.crcCollection.Remove(Path.GetFullPath(filePath));
            }
        }

        /// <summary>
        /// <placeholder>
        /// Updates information for given file.
        /// </placeholder>
        /// </summary>
        /// <param name="fileInfo">File info.</param>
        private void UpdateInfoForFile(FileInfo fileInfo)
        {
            string fileName = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);
            uint crc = CalculateCrc32(fileName);
            BasicFileInfo newInfo = new BasicFileInfo(crc, fileInfo.LastWriteTime, fileInfo.Length);
            // Replaces any earlier entry for the same path.
            this.crcCollection[fileName] = newInfo;
        }

        /// <summary>
        /// <placeholder>
        /// Represents a basic info of file.
        /// </placeholder>
        /// </summary>
        private class BasicFileInfo : IEquatable<BasicFileInfo>
        {
            /// <summary>
            /// <placeholder>
            /// Initializes a new instance of the <see cref="BasicFileInfo"/> class.
            /// </placeholder>
            /// </summary>
            /// <param name="crc">CRC of the file.</param>
            /// <param name="lastWriteTime">Last write time.</param>
            /// <param name="length">Size of the file.</param>
            public BasicFileInfo(uint crc, DateTime lastWriteTime, long length)
            {
                this.Crc = crc;
                this.LastWriteTime = lastWriteTime;
                this.Length = length;
            }

            /// <summary>
            /// <placeholder>
            /// Initializes a new instance of the <see cref="BasicFileInfo"/> class.
            /// </placeholder>
            /// </summary>
            /// <param name="crc">CRC of the file.</param>
            /// <param name="fileInfo">File info.</param>
            public BasicFileInfo(uint crc, FileInfo fileInfo)
                : this(crc, fileInfo.LastWriteTime, fileInfo.Length)
            {
            }

            /// <summary>
            /// <placeholder>
            /// Initializes a new instance of the <see cref="BasicFileInfo"/> class.
            /// </placeholder>
            /// </summary>
            /// <param name="crc">CRC of the file.</param>
            /// <param name="fileInfo">File info.</param>
            public BasicFileInfo(string crc, FileInfo fileInfo)
                : this(Convert.ToUInt32(crc, 16), fileInfo.LastWriteTime, fileInfo.Length)
            {
            }

            /// <summary>
            /// <placeholder>
            /// Gets the CRC of the file.
            /// </placeholder>
            /// </summary>
            public uint Crc { get; private set; }

            /// <summary>
            /// <placeholder>
            /// Gets the length of the file.
            /// </placeholder>
            /// </summary>
            public long Length { get; private set; }

            /// <summary>
            /// <placeholder>
            /// Gets the last write timeOf the file.
            /// </placeholder>
            /// </summary>
            public DateTime LastWriteTime { get; private set; }

            /// <summary>
            /// <placeholder>
            /// Equality comparison.
            /// </placeholder>
            /// </summary>
            /// <param name="info1">Info one.</param>
            /// <param name="info2">Info two.</param>
            /// <returns>Flag indicating whether info one is equal to info two.</returns>
            public static bool operator ==(BasicFileInfo info1, BasicFileInfo info2)
            {
                return info1.Equals(info2);
            }

            /// <summary>
            /// <placeholder>
            /// Non-equality comparison.
            /// </placeholder>
            /// </summary>
            /// <param name="info1">Info one.</param>
            /// <param name="info2">Info two.</param>
            /// <returns>Flag indicating whether info one is not equal to info two.</returns>
            public static bool operator !=(BasicFileInfo info1, BasicFileInfo info2)
            {
                return !info1.Equals(info2);
            }

            /// <inheritdoc/>
            public bool Equals(BasicFileInfo info)
            {
                // A file counts as equal only when CRC, size and last write time all match. A null
                // argument throws.
                return this.Crc == info.Crc && this.Length == info.Length && this.LastWriteTime == info.LastWriteTime;
            }
        }
    }
}
