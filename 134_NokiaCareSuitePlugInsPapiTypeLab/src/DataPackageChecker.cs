/*
 * Checks whether a file's CRC-32 matches an expected hexadecimal value, caching each computed
 * checksum with the file's last write time and length so unchanged files are not read again.
 * IsFileCrcEqual turns the path into a full path and looks it up in the cache. When there is no
 * entry, or the size or timestamp has changed, it recomputes through UpdateInfoForFile and
 * CalculateCrc32. ClearCachedCrcValue drops an entry so the next check reads the file again. All
 * cache access is serialized by one lock.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    public class DataPackageChecker : IDataPackageChecker
    {
        private readonly object readFileLock = new object();
        /// <summary>
        /// Keys are full paths compared case-insensitively, so "C:\A.bin" and "c:\a.bin" share one
        /// entry.
        /// </summary>
        private readonly Dictionary<string, BasicFileInfo> crcCollection = new Dictionary<string, BasicFileInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        ///     Determines whether [is crc32 calculated to file] [the specified file path].
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="crc">The crc.</param>
        /// <returns>True. If the specified file is calculated to the specified CRC32</returns>
        public bool IsFileCrcEqual(string filePath, string crc)
        {
            // The lock also covers the file read, so two checks never compute or store the same
            // entry at once.
            lock (readFileLock)
            {
                // Any exception ends as false, including an unreadable file or a crc string that
                // is not valid hexadecimal or is too large for 32 bits.
                try
                {
                    var fileInfo = new FileInfo(filePath);
                    if (!fileInfo.Exists)
                    {
                        return false;
                    }

                    // A relative path is resolved by FileInfo, so this yields the same full-path
                    // key form that UpdateInfoForFile stores.
                    filePath = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);
                    if (crcCollection.ContainsKey(filePath))
                    {
                        var info = crcCollection[filePath];
                        // This matches only if the cached CRC equals the expected one and the
                        // cached size and timestamp equal the file's current ones; then the file
                        // is not read.
                        if (info.Equals(new BasicFileInfo(crc, fileInfo)))
                        {
                            return true;
                        }

                        // If the metadata is unchanged but the CRC differs, the cached CRC is
                        // trusted and false is returned without rereading the file.
                        if (info.LastWriteTime != fileInfo.LastWriteTime || info.Length != fileInfo.Length)
                        {
                            UpdateInfoForFile(fileInfo);
                        }

                        return crcCollection[filePath].Equals(new BasicFileInfo(crc, fileInfo));
                    }

                    // This is the first sight of the path, so only the CRC needs comparing,
                    // because the metadata was just taken from this same fileInfo.
                    UpdateInfoForFile(fileInfo);
                    // For example, "CBF43926" parses to 0xCBF43926.
                    return crcCollection[filePath].Crc == Convert.ToUInt32(crc, 16);
                }
                catch
                {
                }

                return false;
            }
        }

        /// <summary>
        ///  Clears the cached crc value for specified package file. 
        /// </summary>
        /// <param name="filePath">The package file path.</param>
        public void ClearCachedCrcValue(string filePath)
        {
            lock (readFileLock)
            {
                // The path is turned into its full path, the form of the keys stored by the
                // check.
                crcCollection.Remove(Path.GetFullPath(filePath));
            }
        }

        private void UpdateInfoForFile(FileInfo fileInfo)
        {
            var fullPath = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);
            var crc32 = CalculateCrc32(fullPath);
            var info = new BasicFileInfo(crc32, fileInfo.LastWriteTime, fileInfo.Length);
            crcCollection[fullPath] = info;
        }

        /// <summary>
        /// This is the reflected CRC-32 with polynomial 0xEDB88320, initial value 0xFFFFFFFF and a
        /// final complement; the bytes of "123456789" give 0xCBF43926.
        /// </summary>
        [CLSCompliant(false)]
        public static uint CalculateCrc32(string fileName)
        {
            // The 256-entry table is rebuilt on every call.
            uint[] crc32Table = new uint[256];
            uint dwCrc32;

            for (uint i = 0; i < 256; i++)
            {
                var dwTemp = i;
                // Eight right shifts per byte value, XOR-ing in the polynomial whenever the bit
                // shifted out is 1.
                for (var j = 8; j > 0; j--)
                {
                    if (1 == (dwTemp & 1))
                    {
                        dwTemp = (dwTemp >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        dwTemp >>= 1;
                    }
                }

                crc32Table[i] = dwTemp;
            }

            dwCrc32 = 0xFFFFFFFF;

            // The file is read in 64 KiB chunks, so large files are never held whole in memory.
            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                while (true)
                {
                    var buffer = new byte[65536];
                    var bytesRead = fileStream.Read(buffer, 0, buffer.Length);
                    // For an empty file the loop ends at once, and 0xFFFFFFFF complemented gives a
                    // CRC of 0.
                    if (0 == bytesRead)
                    {
                        break;
                    }

                    for (var i = 0; i < bytesRead; i++)
                    {
                        // The low byte of the running CRC XOR the input byte indexes the table,
                        // and that entry is XOR-ed with the CRC shifted right by 8.
                        dwCrc32 = (dwCrc32 >> 8) ^ crc32Table[buffer[i] ^ (dwCrc32 & 0x000000FF)];
                    }
                }
            }

            // one's complement
            dwCrc32 = ~dwCrc32;

            return dwCrc32;
        }

        /// <summary>
        ///     <see cref="FileInfo" /> wrapper class required to work with DateTime and CRC.
        /// </summary>
        private class BasicFileInfo : IEquatable<BasicFileInfo>
        {
            public BasicFileInfo(uint crc, DateTime lastWriteTime, long length)
            {
                this.Crc = crc;
                this.LastWriteTime = lastWriteTime;
                this.Length = length;
            }

            public BasicFileInfo(uint crc, FileInfo fileInfo)
                : this(crc, fileInfo.LastWriteTime, fileInfo.Length)
            {
            }

            /// <summary>
            /// The hex string is parsed here, so a bad value throws inside the caller's try block.
            /// </summary>
            public BasicFileInfo(string crc, FileInfo fileInfo)
                : this(Convert.ToUInt32(crc, 16), fileInfo.LastWriteTime, fileInfo.Length)
            {
            }

            public uint Crc
            {
                get;
                private set;
            }

            public long Length
            {
                get;
                private set;
            }

            public DateTime LastWriteTime
            {
                get;
                private set;
            }

            public static bool operator ==(BasicFileInfo info1, BasicFileInfo info2)
            {
                return info1.Equals(info2);
            }

            public static bool operator !=(BasicFileInfo info1, BasicFileInfo info2)
            {
                return !info1.Equals(info2);
            }

            /// <summary>
            /// All three fields must match exactly, including the DateTime down to its ticks.
            /// </summary>
            public bool Equals(BasicFileInfo info)
            {
                return this.Crc == info.Crc && this.Length == info.Length &&
                       this.LastWriteTime == info.LastWriteTime;
            }
        }
    }
}
