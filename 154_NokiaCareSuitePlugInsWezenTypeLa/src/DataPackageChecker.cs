namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// The data package checker.
    /// </summary>
    public class DataPackageChecker : IDataPackageChecker
    {
        /// <summary>
        ///  The cache of crc/FileInfo for each file path.
        /// </summary>
        /// Key is the file path, value is a basic file info instance.
        private readonly Dictionary<string, BasicFileInfo> crcCollection = new Dictionary<string, BasicFileInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The lock on file reading operation.
        /// </summary>
        private readonly object readFileLock = new object();

        /// <summary>
        /// Calculates the 32-bit standard cyclic redundancy.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// The new calculated crc
        /// </returns>
        [CLSCompliant(false)]
        public static uint CalculateCrc32(string fileName)
        {
            // Reflected form of the standard CRC-32 polynomial. Together with the all-ones start
            // and the final complement, it gives the usual CRC-32: the nine ASCII bytes
            // "123456789" yield 0xCBF43926.
            const uint Dividor = 0xEDB88320;
            // The lookup table is rebuilt on every call. It is not shared between calls or
            // threads.
            uint[] crcTable = new uint[256];
            uint i;
            uint value2;
            int j;
            for (i = 0; i < 256; i++)
            {
                value2 = i;
                for (j = 8; j > 0; j--)
                {
                    if ((value2 & 1) == 1)
                    {
                        value2 = (value2 >> 1) ^ Dividor;
                    }
                    else
                    {
                        value2 >>= 1;
                    }
                }

                crcTable[i] = value2;
            }

            // Start with all bits set so that leading zero bytes still change the result.
            uint crcValue = 0xFFFFFFFF;
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                while (true)
                {
                    var data = new byte[1024 * 64];
                    // Read may return fewer bytes than requested, so only the first len bytes of
                    // the buffer are processed.
                    int len = fs.Read(data, 0, data.Length);
                    if (len == 0)
                    {
                        break;
                    }

                    for (int index = 0; index < len; index++)
                    {
                        // Combine the low byte of the running value with the data byte to pick a
                        // table entry, then shift the rest down by one byte.
                        crcValue = (crcValue >> 8) ^ crcTable[(data[index] ^ crcValue) & 0xFF];
                    }
                }
            }

            // The final complement is part of the standard, so a hex string from another CRC-32
            // tool compares equal.
            crcValue = ~crcValue;
            return crcValue;
        }

        /// <summary>
        /// This done is a helper class for the fileInfo and crc info.
        /// </summary>
        private class BasicFileInfo : IEquatable<BasicFileInfo>
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="BasicFileInfo"/> class.
            /// </summary>
            /// <param name="crc">
            /// The crc.
            /// </param>
            /// <param name="lastWriteTime">
            /// The last write time.
            /// </param>
            /// <param name="length">
            /// The length.
            /// </param>
            public BasicFileInfo(uint crc, DateTime lastWriteTime, long length)
            {
                this.Crc = crc;
                this.LastWriteTime = lastWriteTime;
                this.Length = length;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="BasicFileInfo"/> class.
            /// </summary>
            /// <param name="crc">
            /// The crc.
            /// </param>
            /// <param name="fileInfo">
            /// The file info.
            /// </param>
            public BasicFileInfo(uint crc, FileInfo fileInfo)
                : this(crc, fileInfo.LastWriteTime, fileInfo.Length)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="BasicFileInfo"/> class.
            /// </summary>
            /// <param name="crc">
            /// The crc.
            /// </param>
            /// <param name="fileInfo">
            /// The file info.
            /// </param>
            public BasicFileInfo(string crc, FileInfo fileInfo)
                : this(Convert.ToUInt32(crc, 16), fileInfo.LastWriteTime, fileInfo.Length)
            {
            }

            /// <summary>
            /// Gets the Crc32.
            /// </summary>
            public uint Crc { get; private set; }

            /// <summary>
            /// Gets the Length.
            /// </summary>
            public long Length { get; private set; }

            /// <summary>
            /// Gets the LastWriteTime.
            /// </summary>
            public DateTime LastWriteTime { get; private set; }

            /// <summary>
            /// Overloads the equal operator.
            /// </summary>
            /// <param name="info1">The first info.</param>
            /// <param name="info2">The second info.</param>
            /// <returns>
            /// true if the two parameters are equal, otherwise false.
            /// </returns>
            public static bool operator ==(BasicFileInfo info1, BasicFileInfo info2)
            {
                // Equality means the CRC, length and last write time all match.
                return info1.Equals(info2);
            }

            /// <summary>
            /// Overloads the not equal operator.
            /// </summary>
            /// <param name="info1">The first info.</param>
            /// <param name="info2">The second info.</param>
            /// <returns>
            /// false if the two parameters are equal, otherwise true.
            /// </returns>
            public static bool operator !=(BasicFileInfo info1, BasicFileInfo info2)
            {
                return !info1.Equals(info2);
            }

            /// <summary>
            /// Compare with another file info.
            /// </summary>
            /// <param name="info">
            /// The another file info.
            /// </param>
            /// <returns>
            ///  true if it equals to another file info, else false.
            /// </returns>
            public bool Equals(BasicFileInfo info)
            {
                // Write time and length are part of equality, so a changed file never matches an
                // old entry.
                return this.Crc == info.Crc && this.Length == info.Length && this.LastWriteTime == info.LastWriteTime;
            }
        }

        /// <summary>
        /// Checks if file's crc is equal to the specified crc
        /// </summary>
        /// <param name="filePath">Absolute path for which we will get and return the file crc</param>
        /// <param name="crc">Crc to check</param>
        /// <returns>True if the crc is equal to the specified crc, else False</returns>
        public bool IsFileCrcEqual(string filePath, string crc)
        {
            bool tokenTaken = false;
            try
            {
                // The ref flag records whether the lock was actually taken, so the finally block
                // releases it only when it is held.
                Monitor.Enter(this.readFileLock, ref tokenTaken);
                var fileInfo = new FileInfo(filePath);
                if (!fileInfo.Exists)
                {
                    return false;
                }

                // Rebuild the key the same way UpdateInfoForFile does. The lookup then finds the
                // entry stored there, ignoring case.
                filePath = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);
                if (this.crcCollection.ContainsKey(filePath))
                {
                    var basicInfo = this.crcCollection[filePath];
                    // A match needs the cached CRC, length and write time all to equal the
                    // expected CRC paired with the file's current metadata. An unchanged file with
                    // a matching CRC returns without reading it.
                    if (basicInfo.Equals(new BasicFileInfo(crc, fileInfo)))
                    {
                        return true;
                    }

                    // The file is re-read only when its write time or size changed. An unchanged
                    // file whose cached CRC differs stays a mismatch without another read.
                    if (basicInfo.LastWriteTime != fileInfo.LastWriteTime || basicInfo.Length != fileInfo.Length)
                    {
                        this.UpdateInfoForFile(fileInfo);
                    }

                    // Read from the dictionary again because UpdateInfoForFile may have replaced
                    // the entry.
                    return this.crcCollection[filePath].Equals(new BasicFileInfo(crc, fileInfo));
                }

                // First sight of this file, so compute and cache its CRC.
                this.UpdateInfoForFile(fileInfo);
                // The metadata was just stored from this fileInfo, so only the CRC needs
                // comparing. The crc text is parsed as hex, e.g. "CBF43926" gives 0xCBF43926.
                return this.crcCollection[filePath].Crc == Convert.ToUInt32(crc, 16);
            }
            catch
            {
                // Any failure counts as a mismatch. This includes text that is not hex, a read or
                // access error, or a file removed mid-check.
                return false;
            }
            finally
            {
                if (tokenTaken)
                    Monitor.Exit(this.readFileLock);
            }
        }

        /// <summary>
        /// Clears the cached crc/FileInfo for the specified file path.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        public void ClearCachedCrcValue(string filePath)
        {
            bool tokenTaken = false;
            try
            {
                Monitor.Enter(this.readFileLock, ref tokenTaken);
                // Keys are the combined full paths stored by IsFileCrcEqual and compared ignoring
                // case, so the argument is turned into its full path first.
                this.crcCollection.Remove(Path.GetFullPath(filePath));
            }
            finally
            {
                if (tokenTaken)
                    Monitor.Exit(this.readFileLock);
            }
        }

        /// <summary>
        /// Updates the info for file.
        /// </summary>
        /// <param name="fileInfo">
        /// The file info.
        /// </param>
        private void UpdateInfoForFile(FileInfo fileInfo)
        {
            var path = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);
            // The CRC is computed from disk while the lock is held, so concurrent checks wait for
            // the whole read.
            var crc = CalculateCrc32(path);
            var basicInfo = new BasicFileInfo(crc, fileInfo.LastWriteTime, fileInfo.Length);
            // Overwrites any earlier entry for this path.
            this.crcCollection[path] = basicInfo;
        }
    }
}
