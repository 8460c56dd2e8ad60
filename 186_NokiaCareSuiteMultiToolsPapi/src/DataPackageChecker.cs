/*
 * Computes CRC-32 checksums of files and caches one result per path, keyed by the file's
 * last-write time, so an unchanged file is not reread. IsFileCrcEqual uses the cache when the
 * timestamp still matches and otherwise reads the file, stores the computed value and compares it.
 * MarkFileAsChecked stores a caller-supplied CRC without reading the file. IsFileChecked answers
 * only from the cache, and ClearCachedCrcValue drops an entry so the next check reads the file
 * again. All cache access shares one lock, and a CRC computation inside IsFileCrcEqual holds that
 * lock, so other callers wait until it finishes. Expected CRC strings are parsed as hexadecimal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.MultiTools.Papi
{
    /// <summary>
    /// Calculates the CRC of the given file and stores it in the cache.
    /// </summary>
    public class DataPackageChecker : IDataPackageChecker
    {
        /// <summary>
        /// File read Lock
        /// </summary>
        private object readFileLock = new object();

        /// <summary>
        /// File CRC collection
        /// </summary>
        private Dictionary<string, KeyValuePair<string, UInt32>> crcCollection = new Dictionary<string, KeyValuePair<string, UInt32>>();

        /// <summary>
        /// Calculate the CRC of the given file.
        /// </summary>
        /// <param name="fileName">Absolute Path to the file</param>
        /// <returns>computed crc value</returns>
        public static uint CalculateCrc32(string fileName)
        {
            // Rebuilds the 256-entry lookup table on every call: entry i is i shifted right eight
            // times, XORed with the reflected CRC-32 polynomial whenever the bit shifted out was
            // 1.
            uint[] crcTable = new uint[256];
            uint dwPolynomial = 0xEDB88320;
            uint i, j;
            for (i = 0; i < 256; i++)
            {
                uint dwCrc = i;
                for (j = 8; j > 0; j--)
                {
                    if ((dwCrc & 1) == 1)
                    {
                        dwCrc = (dwCrc >> 1) ^ dwPolynomial;
                    }
                    else
                    {
                        dwCrc >>= 1;
                    }
                }
                crcTable[i] = dwCrc;
            }

            // The register starts at all ones and is inverted at the end, the usual CRC-32 preset
            // and final XOR; an empty file feeds no bytes, so the result is ~0xffffffff, which is
            // 0.
            uint crc = 0xffffffff;
            int bufferSize = 65536;
            using (FileStream streamDescriptor = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                while (true)
                {
                    // Only the first bytesRead bytes of the buffer are used, so a short final read
                    // is handled correctly.
                    byte[] buffer = new byte[bufferSize];
                    int bytesRead = streamDescriptor.Read(buffer, 0, buffer.Length);

                    if (bytesRead == 0) // End of File
                    {
                        break;
                    }

                    for (int i1 = 0; i1 < bytesRead; i1++)
                    {
                        // For each byte, the low 8 bits of the register XORed with the byte select
                        // a table entry, and the register shifted right by 8 is XORed with that
                        // entry.
                        crc = (crc >> 8) ^ crcTable[(buffer[i1] ^ crc) & 0xff];
                    }
                }

                crc = ~crc;
            }

            return crc;
        }

        /// <summary>
        /// Checks whether the CRC calculated for a given file matches with a given CRC.
        /// </summary>
        /// <param name="filePath">Absolute Path to the file</param>
        /// <param name="crc">CRC to check</param>
        /// <returns>
        /// True if the calculated CRC matches with the given CRC, false otherwise
        /// </returns>
        public bool IsFileCrcEqual(string filePath, string crc)
        {
            // The lock covers both the cache lookup and any CRC computation, so two threads cannot
            // compute and Add the same path at once.
            lock (readFileLock)
            {
                try
                {
                    var dataPackageFile = new FileInfo(filePath);
                    if (!dataPackageFile.Exists)
                    {
                        return false;
                    }

                    // Freshness is checked by comparing this formatted invariant-culture text with
                    // the stored text, not by comparing DateTime values.
                    string fileTimestamp = dataPackageFile.LastWriteTimeUtc.ToString(CultureInfo.InvariantCulture);
                    if (crcCollection.ContainsKey(filePath))
                    {
                        if (fileTimestamp == crcCollection[filePath].Key)
                        {
                            // Cache hit on an unchanged file: the file is not read. The expected
                            // value is parsed as hex, so "1A2B" becomes 0x1A2B; a malformed string
                            // throws and falls into the catch, which returns false.
                            return crcCollection[filePath].Value == Convert.ToUInt32(crc, 16);
                        }
                        else
                        {
                            // The stale entry is removed first so the Add below does not throw for
                            // a duplicate key.
                            crcCollection.Remove(filePath);
                        }
                    }

                    var calculatedCrc = DataPackageChecker.CalculateCrc32(filePath);
                    // The cache holds the computed CRC, not the expected one, so a later call with
                    // a different expected value is still compared against the file's real
                    // checksum.
                    crcCollection.Add(filePath, new KeyValuePair<string, UInt32>(fileTimestamp, calculatedCrc));
                    return calculatedCrc == Convert.ToUInt32(crc, 16);
                }
                catch
                {
                    // An I/O error while reading or an unparsable crc string is reported as a
                    // mismatch rather than thrown.
                    return false;
                }
            }
        }

        /// <summary>
        /// Dropping the entry makes the next IsFileCrcEqual read and checksum the file again.
        /// </summary>
        public void ClearCachedCrcValue(string filePath)
        {
            lock (readFileLock)
            {
                if (crcCollection.ContainsKey(filePath))
                {
                    crcCollection.Remove(filePath);
                }
            }
        }

        /// <summary>
        /// Never reads file content. It returns true only when an entry exists, its timestamp still
        /// equals the file's current one, and its value equals the parsed crc. Unlike
        /// IsFileCrcEqual, exceptions here propagate to the caller.
        /// </summary>
        public bool IsFileChecked(string filePath, string crc)
        {
            lock (readFileLock)
            {
                if (crcCollection.ContainsKey(filePath))
                {
                    string fileTimestamp = new FileInfo(filePath).LastWriteTimeUtc.ToString(CultureInfo.InvariantCulture);
                    return fileTimestamp == crcCollection[filePath].Key && crcCollection[filePath].Value == Convert.ToUInt32(crc, 16);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Stores the caller's crc for the file's current timestamp, replacing any entry. Until the
        /// file changes, IsFileCrcEqual and IsFileChecked compare against this value without
        /// reading the file.
        /// </summary>
        public void MarkFileAsChecked(string filePath, string crc)
        {
            lock (readFileLock)
            {
                var dataPackageFile = new FileInfo(filePath);
                string fileTimestamp = dataPackageFile.LastWriteTimeUtc.ToString(CultureInfo.InvariantCulture);
                crcCollection[filePath] = new KeyValuePair<string, UInt32>(fileTimestamp, Convert.ToUInt32(crc, 16));
            }
        }
    }
}
