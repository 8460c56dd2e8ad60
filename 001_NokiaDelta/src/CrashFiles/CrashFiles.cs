/*
 * Lists, downloads and erases crash dump files on the handset by sending requests over a
 * Connection, each with a five-second timeout. GetFileList fetches the names, and ReadFiles and
 * EraseAllFiles then send one get or delete request per name. Names travel as raw big-endian
 * UTF-16 bytes, after a big-endian character count, padded with zeros to four-byte groups. Every
 * response must carry the expected reply id and a zero status byte, or CrashFilesException is
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using Nokia.Delta.Connectivity;
using Nokia.Delta.Diagnostics;
using Nokia.Delta.Utility;

namespace Nokia.Delta.CrashFiles
{
    public class CrashFiles
    {
        /// <summary>
        /// These are values of the first payload byte of every response. Only Ok lets processing go
        /// on; any other value just names the error in the exception text.
        /// </summary>
        private enum MonResponseStatus : int
        {
            Ok            = 0x00,
            NoItemFound   = 0x04,
            LengthLonger  = 0x0F,
        }

        private enum MsgId : int
        {
            MonMulderDumpFileListReq   = 0x67,
            MonMulderDumpFileListResp  = 0x68,
            MonMulderDumpFileGetReq    = 0x69,
            MonMulderDumpFileGetResp   = 0x6A,
            MonMulderDumpFileDelReq    = 0x6B,
            MonMulderDumpFileDelResp   = 0x6C,
        };

        private const byte PnMonRes = 0x38;
        private Connection connection;
        private readonly TimeSpan defaultTimeout = TimeSpan.FromSeconds(5);

        public CrashFiles(Connection deltaConnection)
        {
            connection = deltaConnection;
        }

        public void EraseAllFiles()
        {
            Tracer<CrashFiles>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            IEnumerable<IEnumerable<byte>> fileList = GetFileList();
            // Names are listed once up front, so files created on the handset during erasing are
            // not included. The first failing delete throws, and the remaining files are left in
            // place.
            foreach (IEnumerable<byte> file in fileList)
            {
                EraseFile(file);
            }
        }

        public void ReadFiles(string path)
        {
            Tracer<CrashFiles>.WriteInformation(MethodBase.GetCurrentMethod().Name);

            // The trailing separator keeps the prefix check below from matching a sibling folder:
            // with base C:\dumps\, a path in C:\dumps2\ does not match.
            if (!path.EndsWith(@"\"))
            {
                path += @"\";
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            string fullBasePath = Path.GetFullPath(path);

            IEnumerable<IEnumerable<byte>> fileList = GetFileList();
            foreach (IEnumerable<byte> file in fileList)
            {
                // Decodes the name as big-endian UTF-16 and strips trailing NUL characters.
                string sFile = Encoding.BigEndianUnicode.GetString(file.ToArray(), 0, file.Count());
                string fileName = sFile.TrimEnd('\x0000');
                sFile = path + fileName;

                // Rejects names whose full path lands outside the target folder, such as names
                // containing ..\ segments.
                if (!Path.GetFullPath(sFile).StartsWith(fullBasePath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new CrashFilesException("Invalid file name received from device: {0}", fileName);
                }

                //File already exists, append a running index digit in filename
                if (File.Exists(sFile))
                {
                    // Picks the first free suffix: if dump.bin and dump.bin_1 both exist, the file
                    // is saved as dump.bin_2. The suffix goes after any extension.
                    int nn = 1;
                    while (File.Exists(String.Format("{0}_{1}",sFile, nn)))
                    {
                        nn++;
                    }
                    sFile = String.Format("{0}_{1}", sFile, nn);
                }

                IEnumerable<byte> fileContent = ReadFile(file);
                // CreateNew throws rather than overwrite if the chosen name appeared after the
                // checks above.
                FileStream fs = new FileStream(sFile, FileMode.CreateNew);
                fs.Write(fileContent.ToArray(), 0, fileContent.Count());
                fs.Close();
                fs.Dispose();
            }
        }

        private IEnumerable<IEnumerable<byte>> GetFileList()
        {
            Tracer<CrashFiles>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            List<byte> data = new List<byte> { 0x00, 0x00 };
            //Create the message
            IsiMessage request = new IsiMessage()
            {
                Resource = PnMonRes,
                MessageId = (byte)MsgId.MonMulderDumpFileListReq,
                IsiData = data.ToArray()
            };

            //Send the message to device
            IsiMessage response = connection.SendAndReceive(request, defaultTimeout);

            //Check the obtained message id
            if (response.MessageId != (byte)MsgId.MonMulderDumpFileListResp)
            {
                throw new CrashFilesException("Received wrong message id. Wanted {0}, got {1}", (byte)MsgId.MonMulderDumpFileListResp, response.MessageId);
            }

            //Still need to check the status byte
            if (response.IsiData[0] != (byte)MonResponseStatus.Ok)
            {
                throw new CrashFilesException("Device reported error: {0}", (MonResponseStatus)response.IsiData[0]);
            }

            // The file count is read from payload bytes 3 and 4 in machine byte order, and name
            // entries start at byte 6.
            short fileCount = BitConverter.ToInt16(response.IsiData, 3);
            List<IEnumerable<byte>> files = new List<IEnumerable<byte>>();
            int index = 6;

            for (int i = 0; i < fileCount; i++)
            {
                // Each entry begins with a big-endian 16-bit count of UTF-16 characters, doubled
                // to give the byte length of the name that follows.
                int fileLength = BitConverter.ToInt16(response.IsiData.Skip(index).Take(2).Reverse().ToArray(), 0);
                fileLength *= sizeof(byte) * 2;

                files.Add(response.IsiData.Skip(index + 2).Take(fileLength));

                // Skips the length field and the name, plus two padding bytes when the name length
                // is a multiple of four, so each entry takes whole four-byte groups. A 5-character
                // name (10 bytes) and a 4-character name (8 bytes) both move the index by 12.
                index += fileLength + 2;
                index += fileLength % 4 == 0 ? 2 : 0;
                Encoding.BigEndianUnicode.GetString(files.Last().ToArray(), 0, files.Last().Count());
            }

            return files;
        }

        /// <summary>
        /// Builds a delete request from two zero bytes, the big-endian character count and the raw
        /// name bytes, then zero padding so that everything after the first two bytes fills whole
        /// four-byte groups.
        /// </summary>
        private void EraseFile(IEnumerable<byte> filePath)
        {
            Tracer<CrashFiles>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            List<byte> data = new List<byte> { 0x00, 0x00 };

            short length = (short)(filePath.Count() / 2);
            data.AddRange(BitConverter.GetBytes(length).Reverse());

            data.AddRange(filePath);
            // Example: a 4-character name gives 2+2+8 = 12 bytes; 10 mod 4 is 2, so two zero bytes
            // are added, for 14 bytes in total.
            if ((data.Count() - 2) % 4 != 0)
            {
                data.AddRange(Enumerable.Repeat<byte>(0x00, 4 - (data.Count() - 2) % 4));
            }

            IsiMessage request = new IsiMessage()
            {
                Resource = PnMonRes,
                MessageId = (byte)MsgId.MonMulderDumpFileDelReq,
                IsiData = data.ToArray()
            };

            IsiMessage response = connection.SendAndReceive(request, defaultTimeout);
            if (response.MessageId != (byte)MsgId.MonMulderDumpFileDelResp)
            {
                throw new CrashFilesException("Received wrong message id. Wanted {0}, got {1}", (byte)MsgId.MonMulderDumpFileDelResp, response.MessageId);
            }

            if (response.IsiData[0] != (byte)MonResponseStatus.Ok)
            {
                throw new CrashFilesException("Device reported error: {0}", (MonResponseStatus)response.IsiData[0]);
            }
        }

        /// <summary>
        /// Builds a get request laid out like EraseFile's, but with four extra zero bytes before
        /// the length. A 4-character name gives 2+4+2+8 = 16 bytes, padded by 2 to 18.
        /// </summary>
        private IEnumerable<byte> ReadFile(IEnumerable<byte> filePath)
        {
            Tracer<CrashFiles>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            List<byte> data = new List<byte> { 0x00, 0x00 };
            data.AddRange(new byte[]{0x00, 0x00, 0x00, 0x00});

            short length = (short)(filePath.Count() / 2);
            data.AddRange(BitConverter.GetBytes(length).Reverse());

            data.AddRange(filePath);
            if ((data.Count() - 2) % 4 != 0)
            {
                data.AddRange(Enumerable.Repeat<byte>(0x00, 4 - (data.Count() - 2) % 4));
            }

            IsiMessage request = new IsiMessage()
            {
                Resource = PnMonRes,
                MessageId = (byte)MsgId.MonMulderDumpFileGetReq,
                IsiData = data.ToArray()
            };

            IsiMessage response = connection.SendAndReceive(request, defaultTimeout);
            if (response.MessageId != (byte)MsgId.MonMulderDumpFileGetResp)
            {
                throw new CrashFilesException("Received wrong message id. Wanted {0}, got {1}", (byte)MsgId.MonMulderDumpFileGetResp, response.MessageId);
            }

            if (response.IsiData[0] != (byte)MonResponseStatus.Ok)
            {
                throw new CrashFilesException("Device reported error: {0}", (MonResponseStatus)response.IsiData[0]);
            }

            // The content length is a big-endian 32-bit value at payload bytes 2 to 5, reversed
            // before conversion. The file data starts at byte 6 and is cut to that length.
            UInt32 contentLength = Binary.ToUInt32(response.IsiData.Skip(0x02).Take(4).Reverse());
            return response.IsiData.Skip(6).Take((int)contentLength);
        }
    }
}
