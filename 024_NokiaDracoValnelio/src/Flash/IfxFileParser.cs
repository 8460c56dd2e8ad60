using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Nokia.Draco.Diagnostics;

namespace Nokia.Draco.Valnelio.Flash
{
    /// <summary>
    /// Class represents IFX parsing module
    /// </summary>
    internal class IfxFileParser : IDisposable
    {
        /// <summary>
        /// Helping file path
        /// </summary>
        private readonly string filePath;

        /// <summary>
        /// Reads from a binary stream.
        /// </summary>
        private readonly BinaryReader fileReader;

        /// <summary>
        /// Disposed flag
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Offset to options sub file.
        /// </summary>
        private uint optionsOffset;

        /// <summary>
        /// Offset to data sub file.
        /// </summary>
        private uint subfileOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="IfxFileParser"/> class.
        /// </summary>
        /// <param name="path">Absolute path to the input file.</param>
        public IfxFileParser(string path)
        {
            this.filePath = path;
            this.fileReader = new BinaryReader(File.OpenRead(path));
            try
            {
                this.CheckTocMagicNumber();
                this.SubfileOffset = this.ReadSubFileOffset(false);
                this.OptionsOffset = this.ReadSubFileOffset(true);
                this.CheckFileHeader();
                this.CheckFileVersion();
            }
            catch
            {
                this.fileReader.Dispose();
                throw;
            }

            this.disposed = false;
        }


        /// <summary>
        /// Gets offset to the options file.
        /// </summary>
        protected uint OptionsOffset
        {
            get { return this.optionsOffset; }
            set { this.optionsOffset = value; }
        }

        /// <summary>
        /// Gets ors sets the subfile offset.
        /// </summary>
        protected uint SubfileOffset
        {
            get { return this.subfileOffset; }
            set { this.subfileOffset = value; }
        }

        /// <summary>
        /// Gets the parsed options.
        /// </summary>
        /// <returns>IFX file options.</returns>
        public FiascoPathfinderOptions GetOptions()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            this.fileReader.BaseStream.Seek(this.OptionsOffset, SeekOrigin.Begin);

            return new FiascoPathfinderOptions(this.ReadFromStream(47));
        }

        /// <summary>
        /// Gets the parsed data sub files.
        /// </summary>
        /// <returns>IFX sub files.</returns>
        public List<IfxEntry> GetSubFiles()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }


            uint tocElementOffset = this.FindElementOffset(ElementType.TocElemType);

            this.fileReader.BaseStream.Seek(tocElementOffset + 12, SeekOrigin.Begin);

            Toc tocHeader = new Toc(this.ReadFromStream(12));

            if (tocHeader.NumberOfEntries < 1)
            {
                throw new IfxFileParserException("There are no TOC entries.");
            }

            this.fileReader.BaseStream.Seek(this.SubfileOffset + tocHeader.DataOffset, SeekOrigin.Begin);

            List<IfxEntry> entries = new List<IfxEntry>();

            for (uint i = 0; i < tocHeader.NumberOfEntries; i++)
            {
                TocEntry entry = new TocEntry(this.ReadFromStream(144));

                entries.Add(
                    new IfxEntry(
                        this.filePath,
                        i,
                        (MemoryClass)entry.MemoryClass,
                        GetMemClassWeight(entry.MemoryClass),
                        System.Text.Encoding.ASCII.GetString(entry.FileName).TrimEnd('\0')));
            }

            return entries;
        }

        /// <summary>
        /// Gets the generic header, where all file related data is stored.
        /// </summary>
        /// <param name="tocIndex">Index value.</param>
        /// <returns>File generic header.</returns>
        public GenericHeader GetGenericHeader(uint tocIndex = 0)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            return new GenericHeader
                   {
                       Hardware = this.GetHardware(tocIndex),
                       Security = this.GetSecurity(tocIndex),
                       MemoryMap = this.GetMemoryMap(tocIndex),
                   };
        }

        /// <summary>
        /// Gets the memory map.
        /// </summary>
        /// <param name="uid">UID of the memory map.</param>
        /// <returns>Parsed memory maps.</returns>
        public MemoryMap GetMemoryMap(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint memMapElementOffset = this.FindElementOffset(ElementType.MemorymapElemType, uid);

            this.fileReader.BaseStream.Seek(memMapElementOffset + 12, SeekOrigin.Begin);

            return new MemoryMap(this.ReadFromStream(1628));
        }

        /// <summary>
        /// Gets hardware data
        /// </summary>
        /// <param name="uid">UID of the hardware</param>
        /// <returns>Hardware data</returns>
        public Hardware GetHardware(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint hardwareOffset = this.FindElementOffset(ElementType.HardwareElemType, uid);

            this.fileReader.BaseStream.Seek(hardwareOffset + 12, SeekOrigin.Begin);

            return new Hardware(this.ReadFromStream(172));
        }

        public DownloadData GetDowloadData(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint downloadElementOffset = this.FindElementOffset(ElementType.DownloaddataElemType, uid);

            this.fileReader.BaseStream.Seek(downloadElementOffset + 12, SeekOrigin.Begin);

            return new DownloadData(this.ReadFromStream(28));
        }

        /// <summary>
        /// Returns the download data based on the load map.
        /// </summary>
        /// <param name="uid">UID of the DownloaData element.</param>
        /// <param name="loadMapIndex">Index of the load map.</param>
        /// <returns>Download data</returns>
        public DownloadData GetDowloadData(uint uid, uint loadMapIndex)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint downloadElementOffset = this.FindElementOffset(ElementType.DownloaddataElemType, uid);

            while (true)
            {
                this.fileReader.BaseStream.Seek(downloadElementOffset, SeekOrigin.Begin);

                ElementHeader header = new ElementHeader(this.ReadFromStream(12));

                if (header.Type == ElementType.DownloaddataElemType)
                {
                    DownloadData downloadData = new DownloadData(this.ReadFromStream(28));

                    if (downloadData.LoadMapIndex == loadMapIndex)
                    {
                        return downloadData;
                    }
                }

                if (header.Type == ElementType.EndMarkerElemType)
                {
                    throw new IfxFileParserException(
                        "Reached to file end. Proper download data element was not found");
                }

                if (header.Size == 0 ||
                    this.fileReader.BaseStream.Length <= (long)downloadElementOffset + header.Size)
                {
                    throw new IfxFileParserException(
                        "Invalid element size. Proper download data element was not found");
                }

                downloadElementOffset += header.Size;
            }
        }

        /// <summary>
        /// Gets the security data
        /// </summary>
        /// <param name="uid">UID of the security data</param>
        /// <returns>Security data</returns>
        public Security GetSecurity(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint securityOffset = this.FindElementOffset(ElementType.SecurityElemType, uid);

            this.fileReader.BaseStream.Seek(securityOffset + 12, SeekOrigin.Begin);

            return new Security(this.ReadFromStream(2048));
        }

        /// <summary>
        /// Get the injected element
        /// </summary>
        /// <param name="elementType">Type of the element.</param>
        /// <returns>Injected element</returns>
        public byte[] GetInjectedElement(ElementType elementType)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint injectorElementOffset = this.FindElementOffset(elementType);

            this.fileReader.BaseStream.Seek(injectorElementOffset + 12, SeekOrigin.Begin);

            InjectionData injectionData = new InjectionData(this.ReadFromStream(20));

            long dataStart = (long)this.SubfileOffset + injectionData.Offset;

            if (dataStart > this.fileReader.BaseStream.Length ||
                injectionData.Length > this.fileReader.BaseStream.Length - dataStart)
            {
                throw new IfxFileParserException("Injected element exceeds the file size.");
            }

            this.fileReader.BaseStream.Seek(this.SubfileOffset + injectionData.Offset, SeekOrigin.Begin);

            return this.ReadFromStream((int)injectionData.Length);
        }

        /// <summary>
        /// Read the data from the stream based on the given sub file offset.
        /// </summary>
        /// <param name="offset">Offset to the sub file.</param>
        /// <param name="size">Size of the data portion.</param>
        /// <returns>Sub file data.</returns>
        public byte[] GetDataFromOffset(uint offset, uint size)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            Tracer<IfxFileParser>.WriteVerbose(
                "Getting data from offset {0:X08} {1:X08} {2:X08}", 
                this.SubfileOffset + 
                offset, 
                this.SubfileOffset, offset);

            this.fileReader.BaseStream.Seek(this.SubfileOffset + offset, SeekOrigin.Begin);

            return this.ReadFromStream((int)size);
        }

        /// <summary>
        /// Uses the offset and returns the full path offset inside of the file.
        /// </summary>
        /// <param name="offset">The SubFile WithInSubFile</param>
        /// <returns>Full offset of the sub file.</returns>
        public uint GetFileOffset(uint offset)
        {
            return this.SubfileOffset + offset;
        }

        /// <summary>
        /// Disposes IFX file reader
        /// </summary>
        public void Dispose()
        {
            this.fileReader.Close();
            this.fileReader.Dispose();
            this.disposed = true;
        }

        /// <summary>
        /// Gets the weight of the memory class
        /// </summary>
        /// <param name="memoryClass">Memory class</param>
        /// <returns>Weight of the memory class</returns>
        private static byte GetMemClassWeight(uint memoryClass)
        {
            byte[] memClassWeight = new byte[]
            {
                255, 0, 1, 2, 3, 9, 4, 5, 10, 11, 12, 8, 7, 6, 13, 14, 15, 255
            };

            if (memoryClass >= memClassWeight.Length)
            {
                memoryClass = 0;
            }

            return memClassWeight[memoryClass];
        }

        /// <summary>
        /// Check whether the file is supported
        /// </summary>
        private void CheckFileVersion()
        {
            uint toolOffset = this.FindElementOffset(ElementType.FlashtoolToolElemType);

            this.fileReader.BaseStream.Seek(toolOffset, SeekOrigin.Begin);

            ToolVersion toolVersion = new ToolVersion(this.ReadFromStream(20));

            if (toolVersion.Required < 262144 || ((toolVersion.Required >> 16) & 0xFFFF) > 4)
            {
                throw new FlashException("Not supported file version");
            }
        }

        /// <summary>
        /// Reads from file stream.
        /// </summary>
        /// <param name="numberOfBytes">Number of bytes to read.</param>
        /// <returns>Array of read bytes.</returns>
        private byte[] ReadFromStream(int numberOfBytes)
        {
            byte[] data = new byte[numberOfBytes];

            int totalRead = 0;

            while (totalRead < numberOfBytes)
            {
                int count = this.fileReader.Read(data, totalRead, numberOfBytes - totalRead);

                if (count == 0)
                {
                    throw new IfxFileParserException("Unexpected end of file.");
                }

                totalRead += count;
            }

            return data;
        }

        /// <summary>
        /// Checks whether the file has the TOC magic number.
        /// </summary>
        private void CheckTocMagicNumber()
        {
            byte[] tocMagicBytes = new byte[4];
            byte[] tocMagicMatch = new byte[] { 0x91, 0x64, 0x1D, 0xED };

            this.fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            this.fileReader.Read(tocMagicBytes, 0, 4);

            if (!tocMagicMatch.SequenceEqual(tocMagicBytes))
            {
                throw new InvalidFileHeaderException(
                    string.Format("File {0} have invalid TOC magic", this.filePath));
            }
        }

        /// <summary>
        /// Searches the element offset based on the type and UID. 
        /// </summary>
        /// <param name="type">Type of the element.</param>
        /// <param name="uid">UID of the element.</param>
        /// <returns>Offset of the element.</returns>
        private uint FindElementOffset(ElementType type, uint uid = 0)
        {
            this.fileReader.BaseStream.Seek(this.SubfileOffset, SeekOrigin.Begin);
            uint offset = this.SubfileOffset;

            while (true)
            {
                ElementHeader header = new ElementHeader(this.ReadFromStream(12));

                if (header.Type == ElementType.EndMarkerElemType)
                {
                    throw new ElementNotFoundException(
                        "Element offset was not found. Reached at the end of the file.");
                }

                if (header.Type == type && header.UId == uid)
                {
                    break;
                }

                if (header.Size == 0 || this.fileReader.BaseStream.Length <= (long)offset + header.Size)
                {
                    throw new ElementNotFoundException();
                }

                offset += header.Size;

                this.fileReader.BaseStream.Seek(offset, SeekOrigin.Begin);
            }

            return offset;
        }

        /// <summary>
        /// Verifies if the elements and sub file headers are correct.
        /// </summary>
        private void CheckFileHeader()
        {
            this.fileReader.BaseStream.Seek(this.SubfileOffset, SeekOrigin.Begin);

            GenericHeaderElement element = new GenericHeaderElement(this.ReadFromStream(40));

            const int GenericHeaderSize = 40;
            const uint GenericHeaderMarker = 0x693729F1;

            if (element.Header.Type != ElementType.GenericHeaderElemType ||
                element.Header.Size != GenericHeaderSize ||
                element.Header.UId != 0)
            {
                throw new InvalidFileHeaderException(
                    string.Format(
                        "File {0} header is not correct. Expected/Got: type {1}/{2}, size {3}/{4}, UID 0/{5}.",
                        this.filePath,
                        element.Header.Type,
                        ElementType.GenericHeaderElemType,
                        element.Header.Size,
                        GenericHeaderSize,
                        element.Header.UId));
            }

            if ((element.Data.FileType & 0xFF) < 1 || (element.Data.FileType & 0xFF) >= 6
                || element.Data.Marker != GenericHeaderMarker)
            {
                throw new InvalidFileHeaderException(
                    string.Format("File {0} header element data is not correct", this.filePath));
            }
        }

        /// <summary>
        /// Reads the offset for either sub file.
        /// </summary>
        /// <param name="optionsSubFile">Flag if GenericHeaderOption parsing.</param>
        /// <returns>Offset to the requested sub file.</returns>
        private uint ReadSubFileOffset(bool optionsSubFile)
        {
            byte[] buffer = new byte[4];

            this.fileReader.BaseStream.Seek(optionsSubFile ? 17 : 38, SeekOrigin.Begin);
            this.fileReader.Read(buffer, 0, 4);

            Array.Reverse(buffer);

            return BitConverter.ToUInt32(buffer, 0);
        }
    }
}
