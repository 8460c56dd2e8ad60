/*
 * Computes CRC-32 checksums of files and answers whether a file matches an expected checksum given
 * as a hex string, caching one result per file. IsFileCrcEqual turns the path into a cache key,
 * then recomputes through UpdateInfoForFile and CalculateCrc32 only when the file is new to the
 * cache or its write time or length has changed. Each entry ties the checksum to the write time
 * and length it was computed for. All cache access runs under one lock.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    public class DataPackageChecker : IDataPackageChecker
    {
        [CLSCompliant(false)]
        public static uint CalculateCrc32(string fileName)
        {
            // The 256-entry table is rebuilt on every call. Entry i is byte value i after eight
            // shift-and-xor steps with the polynomial, so the main loop handles one byte per
            // lookup.
            uint[] table = new uint[256];
            const uint crc32Polynomial = 0xedb88320;

            // Generate CRC32 table
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int j = 8; j > 0; j--)
                {
                    if ((crc & 1) == 1)
                    {
                        crc = (crc >> 1) ^ crc32Polynomial;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
                table[i] = crc;
            }

            // Calculate CRC-32 for the file.
            uint checksum = 0xffffffffu;

            // Opens the file read-only but still lets other readers use it. An absent or locked
            // file throws here, and IsFileCrcEqual catches that and returns false.
            using (var inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                while (true)
                {
                    var buffer = new byte[65536];
                    int bytesRead = inputStream.Read(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    for (int i = 0; i < bytesRead; i++)
                    {
                        // The byte is xored with the low byte of the running value to choose a
                        // table entry. That entry is then xored with the running value shifted
                        // right by eight bits.
                        checksum = (checksum >> 8) ^ table[buffer[i] ^ (checksum & 0x000000FF)];
                    }
                }
            }

            // Starting from all ones and inverting at the end is the usual CRC-32 convention, so
            // an empty file yields 0.
            checksum = ~checksum;

            return checksum;
        }

        public bool IsFileCrcEqual(string filePath, string crc)
        {
            lock (readFileLock)
            {
                try
                {
                    var fileInfo = new FileInfo(filePath);
                    if (!fileInfo.Exists)
                    {
                        return false;
                    }

                    // FileInfo.DirectoryName is absolute, so the key is the full path. Because the
                    // dictionary ignores case, relative or differently cased spellings of one file
                    // share an entry.
                    filePath = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);

                    if (crcCollection.ContainsKey(filePath))
                    {
                        var currentFileInfo = crcCollection[filePath];

                        var newFileInfo = new BasicFileInfo(crc, fileInfo);

                        if (currentFileInfo.Equals(newFileInfo))
                        {
                            return true;
                        }

                        // If the file changed since it was cached, its checksum is recomputed.
                        // Otherwise the cached checksum stands, and a mismatch below means the
                        // expected value differs.
                        if (currentFileInfo.LastWriteTime != fileInfo.LastWriteTime || currentFileInfo.Length != fileInfo.Length)
                        {
                            UpdateInfoForFile(fileInfo);
                        }
                        return crcCollection[filePath].Equals(newFileInfo);
                    }

                    UpdateInfoForFile(fileInfo);

                    // On the first check of a file, only the checksum is compared; for example, an
                    // expected "1a2b" parses to 0x1A2B. Any exception in the try block, including
                    // a string that is not hex, ends in false.
                    return crcCollection[filePath].Crc == Convert.ToUInt32(crc, 16);
                }
                catch { }
            }

            return false;
        }

        /// <summary>
        /// The path is turned into its full path before lookup, the form of the cached keys.
        /// </summary>
        public void ClearCachedCrcValue(string filePath)
        {
            lock (readFileLock)
            {
                crcCollection.Remove(Path.GetFullPath(filePath));
            }
        }

        /// <summary>
        /// Reads the whole file and stores its checksum with the write time and length from the
        /// same FileInfo, replacing any earlier entry.
        /// </summary>
        private void UpdateInfoForFile(FileInfo fileInfo)
        {
            string filePath = Path.Combine(fileInfo.DirectoryName, fileInfo.Name);
            var crc = CalculateCrc32(filePath);
            var fileInformation = new BasicFileInfo(crc, fileInfo.LastWriteTime, fileInfo.Length);
            crcCollection[filePath] = fileInformation;
        }

        private readonly object readFileLock = new object();
        /// <summary>
        /// Entries are only replaced by UpdateInfoForFile or dropped by ClearCachedCrcValue.
        /// </summary>
        private readonly Dictionary<string, BasicFileInfo> crcCollection = new Dictionary<string, BasicFileInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Snapshot of one file. Equality needs the checksum, length and write time all to match.
        /// </summary>
        private class BasicFileInfo : IEquatable<BasicFileInfo>
        {
            public BasicFileInfo(uint crc, DateTime lastWriteTime, long length)
            {
                Crc = crc;
                LastWriteTime = lastWriteTime;
                Length = length;
            }

            public BasicFileInfo(uint crc, FileInfo fileInfo)
                : this(crc, fileInfo.LastWriteTime, fileInfo.Length)
            {
            }
            public BasicFileInfo(string crc, FileInfo fileInfo)
                : this(Convert.ToUInt32(crc, 16), fileInfo.LastWriteTime, fileInfo.Length)
            {
            }

            public uint Crc { get; private set; }

            public long Length { get; private set; }

            public DateTime LastWriteTime { get; private set; }

            public static bool operator ==(BasicFileInfo info1, BasicFileInfo info2)
            {
                return info1.Equals(info2);
            }
            
            public static bool operator !=(BasicFileInfo info1, BasicFileInfo info2)
            {
                return !info1.Equals(info2);
            }

            public bool Equals(BasicFileInfo info)
            {
                return Crc == info.Crc && Length == info.Length && LastWriteTime == info.LastWriteTime;
            }
        }
    }
}
