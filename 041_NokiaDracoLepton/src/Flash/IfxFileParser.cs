namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Nokia.Draco.Diagnostics;

    /// <summary>
    /// This class is used to parse EBL file of Pathfinder. It can retrieve header
    /// and other elements data from the file.
    /// </summary>
    internal class IfxFileParser : IDisposable
    {
        /// <summary>
        /// Path to Pathfinder EBL file
        /// </summary>
        private readonly string filePath;

        /// <summary>
        /// Pathfinder EBL file stream reader
        /// </summary>
        private readonly BinaryReader fileReader;

        /// <summary>
        /// Dispose flag.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the IfxFileParser class.
        /// </summary>
        /// <param name="path">Path to Pathfinder EBL file</param>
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
        /// Gets or sets offset of Pathfinder options
        /// </summary>
        protected uint OptionsOffset { get; set; }

        /// <summary>
        /// Gets or sets offset of Pathfinder sub-files
        /// </summary>
        protected uint SubfileOffset { get; set; }

        /// <summary>
        /// Gets Pathfinder options
        /// </summary>
        /// <returns>Pathfinder options</returns>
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
        /// Gets list of IfxEntries with info about each image within IFX.
        /// </summary>
        /// <returns>List of IfxEntries</returns>
        public List<IfxEntry> GetSubFiles()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint tocEntryOffset = this.FindElementOffset(ElementType.TocElemType);
            this.fileReader.BaseStream.Seek(tocEntryOffset + ElementHeader.SizeInFile, SeekOrigin.Begin);
            var toc = new Toc(this.ReadFromStream(Toc.SizeInFile));
            if (toc.NumberOfEntries < 1)
            {
                throw new IfxFileParserException("There are no TOC entries.");
            }

            this.fileReader.BaseStream.Seek(this.SubfileOffset + toc.DataOffset, SeekOrigin.Begin);
            var subFilesList = new List<IfxEntry>();
            for (uint i = 0; i < toc.NumberOfEntries; ++i)
            {
                TocEntry tocEntry = new TocEntry(this.ReadFromStream(TocEntry.SizeInFile));
                subFilesList.Add(new IfxEntry(
                    this.filePath,
                    i,
                    (MemoryClass)tocEntry.MemoryClass,
                    GetMemClassWeight(tocEntry.MemoryClass),
                    Encoding.ASCII.GetString(tocEntry.FileName).TrimEnd('\0')));
            }

            return subFilesList;
        }

        /// <summary>
        /// Gets generic header for given table of content entry. Function returns generic header with
        /// hardware config element, security element and memory map element.
        /// </summary>
        /// <param name="tocIndex">Index of table of content entry to get it generic header</param>
        /// <returns>Generic header with hardware config element, security element and memory map element.</returns>
        public GenericHeader GetGenericHeader(uint tocIndex = 0)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            return new GenericHeader()
            {
                Hardware = this.GetHardware(tocIndex),
                Security = this.GetSecurity(tocIndex),
                MemoryMap = this.GetMemoryMap(tocIndex)
            };
        }

        /// <summary>
        /// Gets memory map element for given unique id.
        /// </summary>
        /// <param name="uid">Memory map element's unique id</param>
        /// <returns>Memory map element in the file</returns>
        public MemoryMap GetMemoryMap(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint memoryOffset = this.FindElementOffset(ElementType.MemorymapElemType, uid);
            this.fileReader.BaseStream.Seek(memoryOffset + ElementHeader.SizeInFile, SeekOrigin.Begin);

            return new MemoryMap(this.ReadFromStream(1628));
        }

        /// <summary>
        /// Gets hardware configuration element for given unique id.
        /// </summary>
        /// <param name="uid">Hardware element's unique id</param>
        /// <returns>Hardware configuration element in the file</returns>
        public Hardware GetHardware(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint hardwareOffset = this.FindElementOffset(ElementType.HardwareElemType, uid);
            this.fileReader.BaseStream.Seek(hardwareOffset + ElementHeader.SizeInFile, SeekOrigin.Begin);

            return new Hardware(this.ReadFromStream((int)Hardware.SizeInFile));
        }

        /// <summary>
        /// Gets download data element for given unique id.
        /// </summary>
        /// <param name="uid">Download data element's unique id</param>
        /// <returns>Download data element in the file</returns>
        public DownloadData GetDowloadData(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint downloadOffset = this.FindElementOffset(ElementType.DownloaddataElemType, uid);
            this.fileReader.BaseStream.Seek(downloadOffset + ElementHeader.SizeInFile, SeekOrigin.Begin);

            return new DownloadData(this.ReadFromStream((int)DownloadData.SizeInFile));
        }

        /// <summary>
        /// Gets download data element for given unique id and load map index.
        /// </summary>
        /// <param name="uid">Download data element's unique id</param>
        /// <param name="loadMapIndex">Download data element's load map index</param>
        /// <returns>Download data element in the file</returns>
        public DownloadData GetDowloadData(uint uid, uint loadMapIndex)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint downloadOffset = this.FindElementOffset(ElementType.DownloaddataElemType, uid);
            while (true)
            {
                this.fileReader.BaseStream.Seek(downloadOffset + ElementHeader.SizeInFile, SeekOrigin.Begin);
                var downloadData = new DownloadData(this.ReadFromStream((int)DownloadData.SizeInFile));
                if (downloadData.LoadMapIndex == loadMapIndex)
                {
                    return downloadData;
                }

                this.fileReader.BaseStream.Seek(downloadOffset, SeekOrigin.Begin);
                var elHdr = new ElementHeader(this.ReadFromStream(ElementHeader.SizeInFile));
                downloadOffset += elHdr.Size;
                if (elHdr.Type == ElementType.EndMarkerElemType)
                {
                    throw new IfxFileParserException("Reached to file end. Proper download data element was not found");
                }
            }
        }

        /// <summary>
        /// Gets EBL file security element for given unique id.
        /// </summary>
        /// <param name="uid">Security element's unique id</param>
        /// <returns>EBL file security element object</returns>
        public Security GetSecurity(uint uid)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint securityOffset = this.FindElementOffset(ElementType.SecurityElemType, uid);
            this.fileReader.BaseStream.Seek(securityOffset + ElementHeader.SizeInFile, SeekOrigin.Begin);

            return new Security(this.ReadFromStream((int)Security.SizeInFile));
        }

        /// <summary>
        /// Gets EBL injected element's data
        /// </summary>
        /// <param name="elementType">Injected element's type</param>
        /// <returns>EBL file injected element's data</returns>
        public byte[] GetInjectedElement(ElementType elementType)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            uint elementOffset = this.FindElementOffset(elementType);
            this.fileReader.BaseStream.Seek(elementOffset + ElementHeader.SizeInFile, SeekOrigin.Begin);

            InjectionData injectionData = new InjectionData(this.ReadFromStream((int)InjectionData.SizeInFile));

            this.fileReader.BaseStream.Seek(this.SubfileOffset + injectionData.Offset, SeekOrigin.Begin);

            return this.ReadDataFromStream(injectionData.Length);
        }

        /// <summary>
        /// Gets data from EBL file by given offset and size
        /// </summary>
        /// <param name="offset">Data offset</param>
        /// <param name="size">Data size</param>
        /// <returns>EBL file data</returns>
        public byte[] GetDataFromOffset(uint offset, uint size)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException("Resource was disposed.");
            }

            Tracer<IfxFileParser>.WriteVerbose("Getting data from offset {0:X08} {1:X08} {2:X08}", this.SubfileOffset + offset, this.SubfileOffset, offset);
            this.fileReader.BaseStream.Seek(this.SubfileOffset + offset, SeekOrigin.Begin);
            return this.ReadDataFromStream(size);
        }

        /// <summary>
        /// Gets file offset with offset parameter
        /// </summary>
        /// <param name="offset">Data offset</param>
        /// <returns>Calculated file offset</returns>
        public uint GetFileOffset(uint offset)
        {
            return this.SubfileOffset + offset;
        }

        /// <summary>
        /// Release resources
        /// </summary>
        public void Dispose()
        {
            this.fileReader.Close();
            this.fileReader.Dispose();
            this.disposed = true;
        }

        /// <summary>
        /// Calculates memory class weight by given memory class id
        /// </summary>
        private static byte GetMemClassWeight(uint memoryClass)
        {
            byte[] memClassToWeight = new byte[] 
            {
                255, 0, 1, 2, 3, 9, 4, 5, 10, 11, 12, 8, 7, 6, 13, 14, 15, 255
            };

            if (memoryClass >= memClassToWeight.LongLength)
            {
                memoryClass = 0;
            }

            return memClassToWeight[memoryClass];
        }

        /// <summary>
        /// Checks file's tool version and throws exception if unsupported version number was detected.
        /// </summary>
        private void CheckFileVersion()
        {
            uint toolVersionOffset = this.FindElementOffset(ElementType.FlashtoolToolElemType);
            this.fileReader.BaseStream.Seek(toolVersionOffset, SeekOrigin.Begin);
            ToolVersion toolVersion = new ToolVersion(this.ReadFromStream(ToolVersion.SizeInFile));
            if (toolVersion.Required < 0x00040000 || (toolVersion.Required >> 16 & 0xFFFF) > 4)
            {
                throw new FlashException("Not supported file version");
            }
        }

        /// <summary>
        /// Reads number of bytes from file stream from current position in file stream.
        /// </summary>
        /// <param name="numberOfBytes">Number of bytes to read and return</param>
        /// <returns>Bytes array with number of elements equal to numberOfBytes parameter</returns>
        private byte[] ReadFromStream(int numberOfBytes)
        {
            byte[] bArray = new byte[numberOfBytes];
            this.fileReader.Read(bArray, 0, numberOfBytes);
            return bArray;
        }

        /// <summary>
        /// Reads data of the given length from current position in file stream, which must lie within the file.
        /// </summary>
        /// <param name="length">Number of bytes to read and return</param>
        /// <returns>Bytes array with number of elements equal to length parameter</returns>
        private byte[] ReadDataFromStream(uint length)
        {
            long available = this.fileReader.BaseStream.Length - this.fileReader.BaseStream.Position;
            if (length > int.MaxValue || length > available)
            {
                throw new IfxFileParserException("Data length exceeds the end of the file.");
            }

            return this.ReadFromStream((int)length);
        }

        /// <summary>
        /// Checks file's TOC magic number and throws exception if file TOC magic number doesn't
        /// match the expected.
        /// </summary>
        private void CheckTocMagicNumber()
        {
            byte[] tocMagicJunk = new byte[4];
            byte[] tocMagic = new byte[] { 0x91, 0x64, 0x1D, 0xED }; 
            this.fileReader.BaseStream.Seek(0, SeekOrigin.Begin);
            this.fileReader.Read(tocMagicJunk, 0, 4);
            if (!tocMagicJunk.SequenceEqual(tocMagic))
            {
                throw new InvalidFileHeaderException(string.Format("File {0} have invalid TOC magic", this.filePath));
            }
        }

        /// <summary>
        /// Finds offset of expected element with given type and unique id.
        /// </summary>
        /// <param name="type">Expected element type</param>
        /// <param name="uid">Expected element uid</param>
        /// <returns>Expected element offset</returns>
        private uint FindElementOffset(ElementType type, uint uid = 0)
        {
            this.fileReader.BaseStream.Seek(this.SubfileOffset, SeekOrigin.Begin);
            uint offset = this.SubfileOffset;
            while (true)
            {
                ElementHeader elementHeader = new ElementHeader(this.ReadFromStream(ElementHeader.SizeInFile));
                if (elementHeader.Type == ElementType.EndMarkerElemType)
                {
                    throw new ElementNotFoundException("Element offset was not found. Reached at the end of the file.");
                }
                else if (elementHeader.Type == type && elementHeader.UId == uid)
                {
                    break;
                }

                offset += elementHeader.Size;

                if (this.fileReader.BaseStream.Length <= offset)
                {
                    throw new ElementNotFoundException();
                }

                this.fileReader.BaseStream.Seek(offset, SeekOrigin.Begin);
            }

            return offset;
        }

        /// <summary>
        /// Checks file's header and throws an exception if file header has unexpected values.
        /// </summary>
        private void CheckFileHeader()
        {
            this.fileReader.BaseStream.Seek(this.SubfileOffset, SeekOrigin.Begin);
            GenericHeaderElement genericHeader = new GenericHeaderElement(
                this.ReadFromStream(GenericHeaderElement.SizeInFile));

            if (
                genericHeader.Header.Type != ElementType.GenericHeaderElemType
                || genericHeader.Header.Size != GenericHeaderElement.SizeInFile
                || genericHeader.Header.UId != 0)
            {
                throw new InvalidFileHeaderException(
                    string.Format(
                        "File {0} header is not correct. Expected/Got: type {1}/{2}, size {3}/{4}, UID 0/{5}.",
                        this.filePath,
                        genericHeader.Header.Type,
                        ElementType.GenericHeaderElemType,
                        genericHeader.Header.Size,
                        GenericHeaderElement.SizeInFile,
                        genericHeader.Header.UId));
            }

            if ((genericHeader.Data.FileType & 0xFF) < 1 ||
               ((genericHeader.Data.FileType & 0xFF) >= 6) ||
                genericHeader.Data.Marker != 0x693729F1)
            {
                throw new InvalidFileHeaderException(string.Format("File {0} header element data is not correct", this.filePath));
            }
        }

        /// <summary>
        /// Reads Pathfinder sub files offset
        /// </summary>
        /// <param name="optionsSubFile">True if options sub-file offset must be read,
        /// false if sub-files section</param>
        /// <returns>Specified sub-file offset in file</returns>
        private uint ReadSubFileOffset(bool optionsSubFile)
        {
            byte[] offsetArray = new byte[sizeof(uint)];
            this.fileReader.BaseStream.Seek(optionsSubFile ? 17 : 38, SeekOrigin.Begin);
            this.fileReader.Read(offsetArray, 0, sizeof(uint));
            Array.Reverse(offsetArray);
            return BitConverter.ToUInt32(offsetArray, 0);
        }
    }
}
