using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    /// <summary />
    public class DataPackageChecker : IDataPackageChecker
    {
        private Object readFileLock = new Object();
        private Dictionary<String, KeyValuePair<String, uint>> crcCollection = new Dictionary<String, KeyValuePair<String, uint>>();

        /// <summary />
        public static uint CalculateCrc32(String fileName)
        {
            var crcTable = new uint[256];

            for (uint tableIndex = 0; tableIndex < 256; tableIndex++)
            {
                var checksum = tableIndex;
                for (var i = 8; i > 0; i--)
                {
                    if ((checksum & 1) == 1)
                        checksum = (checksum >> 1) ^ 0xEDB88320;
                    else
                        checksum >>= 1;
                }
                crcTable[tableIndex] = checksum;
            }

            var crc32Result = uint.MaxValue;

            using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                while (true)
                {
                    var buff = new Byte[65536];
                    var readSize = fileStream.Read(buff, 0, buff.Length);
                    if (readSize == 0)
                        break;

                    for (var i = 0; i < readSize; i++)
                        crc32Result = (crc32Result >> 8) ^ crcTable[buff[i] ^ (crc32Result & 0x000000FF)];
                }
            }

            crc32Result = ~crc32Result;
            return crc32Result;
        }

        /// <summary />
        public Boolean IsFileCrcEqual(String filePath, String crc)
        {
            lock (this.readFileLock)
            {
                try
                {
                    var fileInfo = new FileInfo(filePath);
                    if (!fileInfo.Exists)
                        return false;

                    var lastWriteTime = fileInfo.LastWriteTimeUtc.ToString(CultureInfo.InvariantCulture);
                    if (crcCollection.ContainsKey(filePath))
                    {
                        if (lastWriteTime == crcCollection[filePath].Key)
                            return (crcCollection[filePath].Value == Convert.ToUInt32(crc, 16));
                        crcCollection.Remove(filePath);
                    }
                    var crc32 = CalculateCrc32(filePath);
                    crcCollection.Add(filePath, new KeyValuePair<String, uint>(lastWriteTime, crc32));
                    return (crc32 == Convert.ToUInt32(crc, 16));
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public void ClearCachedCrcValue(String filePath)
        {
            lock (this.readFileLock)
            {
                if (crcCollection.ContainsKey(filePath))
                {
                    crcCollection.Remove(filePath);
                }
            }
        }

        public Boolean IsFileChecked(String filePath, String crc)
        {
            lock (this.readFileLock)
            {
                if (crcCollection.ContainsKey(filePath)
                    && new FileInfo(filePath).LastWriteTimeUtc.ToString(CultureInfo.InvariantCulture) == crcCollection[filePath].Key)
                {
                    return (crcCollection[filePath].Value == Convert.ToUInt32(crc, 16));
                }

                return false;
            }
        }

        public void MarkFileAsChecked(String filePath, String crc)
        {
            lock (this.readFileLock)
            {
                FileInfo fileInfo = new FileInfo(filePath);
                var lastWriteTime = fileInfo.LastWriteTimeUtc.ToString(CultureInfo.InvariantCulture);
                crcCollection[filePath] = new KeyValuePair<String, uint>(lastWriteTime, Convert.ToUInt32(crc, 16));
            }
        }
    }
}
