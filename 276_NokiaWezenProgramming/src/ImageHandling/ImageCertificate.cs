/*
 * Parses a signed certificate that arrives in pieces and exposes its fixed-offset fields.
 * AddDataChunck grows one byte buffer, and the properties then read 32- and 64-bit values from it
 * in machine byte order with BitConverter. The layout is: a header up to offset 56, a control
 * command length at 56, the command itself at 60, a hash table length word right after the
 * command, and the hash table itself. Initialize must run after the last chunk and before
 * GetImageHashTable, because it stores both lengths. ControlCommand is built lazily and becomes an
 * image or file command depending on its type word.
 */
using System;

namespace Nokia.Wezen.Programming.ImageHandling
{
    internal class ImageCertificate
    {
        private Byte[] data = new byte[0];
        private ControlCommandStructure controlCommand = null;

        public ImageCertificate()
        {
        }

        private Int32 controlCommandLength;
        private Int32 imageHashTableLength;

        public void Initialize()
        {
            // BitConverter throws if the buffer is shorter than 60 bytes, so all chunks must
            // already be appended.
            controlCommandLength = BitConverter.ToInt32(data, 56);
            // The upper bound leaves room for the four-byte length word after the command: with
            // 200 bytes, a command length of up to 136 is allowed, and the next read then covers
            // bytes 196 to 199.
            if (controlCommandLength < 0 || controlCommandLength > data.Length - 64)
                throw new OperationCanceledException("Error: Invalid control command length in esco file! Unable to continue.");
            // The hash table length sits directly after the command, which starts at 60, so its
            // offset is 60 plus the command length.
            imageHashTableLength = BitConverter.ToInt32(data, controlCommandLength + 60);
        }

        public UInt32 Magic
        {
            get { return BitConverter.ToUInt32(data, 0); }
        }

        public UInt32 Version
        {
            get { return BitConverter.ToUInt32(data, 4); }
        }

        /// <summary>
        /// Each call builds a new copy of bytes 8 to 23.
        /// </summary>
        public SignerInfoStructure SignerInfo
        {
            get { return new SignerInfoStructure(data); }
        }

        public AuthenticationLevel AuthenticationLevel
        {
            get { return (AuthenticationLevel)BitConverter.ToUInt32(data, 24); }
        }

        public UInt32 DataEncryption
        {
            get { return BitConverter.ToUInt32(data, 28); }
        }

        public UInt32 ImageIndex
        {
            get { return BitConverter.ToUInt32(data, 32); }
        }

        public UInt32 AsicIndex
        {
            get { return BitConverter.ToUInt32(data, 36); }
        }

        /// <summary>
        /// This re-reads the length at offset 56 instead of using the stored field, so it works
        /// even before Initialize has run.
        /// </summary>
        public ControlCommandStructure ControlCommand
        {
            get
            {
                // The first call builds and caches the command, and later calls return the same
                // instance even if more data is appended.
                if (controlCommand == null)
                {
                    // A 12-byte header view is built only to read the type word, which decides
                    // which full structure to build.
                    ImageHandling.ControlCommandStructure tempCommand = new ImageHandling.ControlCommandStructure(data, 60);

                    // Types 0 and 1 give an image command, and every other value gives a file
                    // command; GetImageFileType uses the same test, so the two agree.
                    if (tempCommand.CommandType == 1 || tempCommand.CommandType == 0)
                    {
                        // The full command is copied using the declared length, and the subclass
                        // constructor rejects a length that runs past the buffer end.
                        controlCommand = new ImageHandling.ImageCommandStructure(data, 60, BitConverter.ToInt32(data, 56));
                    }
                    else
                    {
                        controlCommand = new ImageHandling.FileCommandStructure(data, 60, BitConverter.ToInt32(data, 56));
                    }
                }
                return controlCommand;
            }
        }

        /// <summary>
        /// This value is meant to be compared with Magic; it is returned as int while Magic is
        /// UInt32.
        /// </summary>
        public static int MagicValue()
        {
            return 1464874800;
        }

        public int Length
        {
            get { return data.Length; }
        }

        public Byte[] GetCertificateData()
        {
            return data;
        }

        /// <summary>
        /// The parameter named data is the callback info, so the byte buffer field has to be
        /// reached through this.
        /// </summary>
        public void AddDataChunck(Byte[] buffer, UInt64 count, EscoCallbackData data)
        {
            // The buffer grows by count bytes, and the first count bytes of buffer are copied into
            // the new tail, so chunks must arrive in order. For example, 100 existing bytes plus a
            // count of 20 fill positions 100 to 119.
            Array.Resize<Byte>(ref this.data, this.data.Length + (Int32)count);
            Buffer.BlockCopy(buffer, 0, this.data, this.data.Length - (Int32)count, (Int32)count);
        }

        public ImageHashTableStructure GetImageHashTable()
        {
            // The table begins four bytes past the length word, that is, at 64 plus the command
            // length.
            return new ImageHashTableStructure(data, 64 + controlCommandLength, imageHashTableLength);
        }

        public ImageFileType GetImageFileType()
        {
            if (ControlCommand.CommandType == 1 || ControlCommand.CommandType == 0)
            {
                return ImageFileType.Image;
            }
            else
            {
                return ImageFileType.File;
            }
        }
    }

    /// <summary>
    /// This holds a 16-byte copy taken by default from offset 8. That is why the certificate's
    /// AuthenticationLevel starts at 24.
    /// </summary>
    internal class SignerInfoStructure
    {
        private byte[] data = new byte[16];

        public SignerInfoStructure(byte[] data, Int32 sourceOffset = 8)
        {
            Buffer.BlockCopy(data, sourceOffset, this.data, 0, this.data.Length);
        }

        public UInt32 ServerId
        {
            get { return BitConverter.ToUInt32(data, 0); }
        }

        public UInt32 TimeStamp
        {
            get { return BitConverter.ToUInt32(data, 4); }
        }

        public UInt32 SerialNumber
        {
            get { return BitConverter.ToUInt32(data, 8); }
        }

        public UInt32 UserId
        {
            get { return BitConverter.ToUInt32(data, 12); }
        }

        public Int32 Length
        {
            get { return data.Length; }
        }
    }

    /// <summary>
    /// This is the common 12-byte command header: type, storage type and storage index. The
    /// protected constructor lets subclasses replace the buffer with a longer one that holds the
    /// full command.
    /// </summary>
    internal class ControlCommandStructure
    {
        protected byte[] data = new byte[12];

        protected ControlCommandStructure()
        {
        }

        public ControlCommandStructure(byte[] data, Int32 sourceOffset)
        {
            Buffer.BlockCopy(data, sourceOffset, this.data, 0, this.data.Length);
        }

        public UInt32 CommandType
        {
            get { return BitConverter.ToUInt32(data, 0); }
        }

        public UInt32 StorageType
        {
            get { return BitConverter.ToUInt32(data, 4); }
        }

        public UInt32 StorageIndex
        {
            get { return BitConverter.ToUInt32(data, 8); }
        }

        public Int32 Length
        {
            get { return data.Length; }
        }
    }

    internal class ImageCommandStructure : ControlCommandStructure
    {
        public ImageCommandStructure(byte[] data, Int32 sourceOffset, Int32 size)
        {
            // The check is written as size > data.Length - sourceOffset, so adding offset and size
            // cannot overflow.
            if (sourceOffset < 0 || size < 0 || size > data.Length - sourceOffset)
                throw new ArgumentOutOfRangeException("size");
            this.data = new byte[size];
            Buffer.BlockCopy(data, sourceOffset, this.data, 0, this.data.Length);
        }

        /// <summary>
        /// The command must be at least 28 bytes long for Address and ImageLength to read;
        /// otherwise BitConverter throws.
        /// </summary>
        public UInt64 Address
        {
            get { return BitConverter.ToUInt64(data, 12); }
        }

        public UInt64 ImageLength
        {
            get { return BitConverter.ToUInt64(data, 20); }
        }
    }

    internal class FileCommandStructure : ControlCommandStructure
    {
        public FileCommandStructure(byte[] data, Int32 sourceOffset, Int32 size)
        {
            if (sourceOffset < 0 || size < 0 || size > data.Length - sourceOffset)
                throw new ArgumentOutOfRangeException("size");
            this.data = new byte[size];
            Buffer.BlockCopy(data, sourceOffset, this.data, 0, this.data.Length);
        }

        public UInt32 PartitionIndex
        {
            get { return BitConverter.ToUInt32(data, 12); }
        }

        /// <summary>
        /// Every byte from offset 16 to the end, including any zero padding, becomes part of the
        /// string. A command shorter than 16 bytes gives a negative count, and GetString throws.
        /// </summary>
        public String FileName
        {
            get {
                var ascii = new System.Text.ASCIIEncoding();
                return ascii.GetString(data, 16, data.Length - 16);
            }
        }
    }

    /// <summary>
    /// This parses an 8-byte header holding the hash type and entry count, followed by the entries.
    /// Each entry is 16 bytes of offsets plus one hash.
    /// </summary>
    internal class ImageHashTableStructure : System.Collections.Generic.IEnumerable<ImageHashStructure>
    {
        private byte[] data = new byte[8];
        public System.Collections.Generic.IList<ImageHashStructure> ImageHashStructures = new
            System.Collections.Generic.List<ImageHashStructure>();

        public ImageHashTableStructure(byte[] data, int sourceOffset, int size)
        {
            Buffer.BlockCopy(data, sourceOffset, this.data, 0, this.data.Length);
            int hashLength = 0;

            // Type 1 means 20-byte hashes and type 2 means 32-byte hashes; any other type stops
            // loading.
            if (HashType == 1)
                hashLength = 20;
            else if (HashType == 2) // SHA256 hash length
                hashLength = 32;
            else
                throw new OperationCanceledException("Error: Unknown hash type detected in esco file! Unable to continue.");

            int tempOffset = sourceOffset + 8;

            // The count is capped by how many whole entries fit between the first entry and the
            // end of the buffer. For example, a 500-byte buffer with entries starting at 108 and
            // 48-byte entries allows at most 392 / 48 = 8 entries.
            if (ImageHashCount > (UInt32)((data.Length - tempOffset) / (16 + hashLength)))
                throw new OperationCanceledException("Error: Invalid hash count detected in esco file! Unable to continue.");

            for (UInt32 i = 0; i < ImageHashCount; i++)
            {
                ImageHashStructure imageHash = new ImageHashStructure(data, tempOffset, 16 + hashLength);
                ImageHashStructures.Add(imageHash);
                // Each entry is exactly 16 plus the hash length bytes, so entries are read back to
                // back.
                tempOffset += imageHash.Lenght;
            }
        }

        public UInt32 HashType
        {
            get { return BitConverter.ToUInt32(data, 0); }
        }

        public UInt32 ImageHashCount
        {
            get { return BitConverter.ToUInt32(data, 4); }
        }

        /// <summary>
        /// The length is the 8-byte header plus the sum of all entry sizes, which matches what
        /// GetData produces.
        /// </summary>
        public Int32 Length
        {
            get
            {
                Int32 tempLength = data.Length;
                foreach (ImageHashStructure imageHash in ImageHashStructures)
                    tempLength += imageHash.Lenght;
                return tempLength;
            }
        }

        public System.Collections.Generic.IEnumerator<ImageHashStructure> GetEnumerator()
        {
            foreach (ImageHashStructure imageHash in ImageHashStructures)
            {
                yield return imageHash;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// This rebuilds the serialized table: the header first, then each entry in list order, so
        /// entries added or removed through the public list are reflected here.
        /// </summary>
        public byte[] GetData()
        {
            byte[] tempArray = new byte[this.Length];
            Buffer.BlockCopy(data, 0, tempArray, 0, data.Length);
            int offset = data.Length;

            foreach (var imageHash in ImageHashStructures)
            {
                var imageHashArray = imageHash.GetData();
                Buffer.BlockCopy(imageHashArray, 0, tempArray, offset, imageHashArray.Length);
                offset += imageHashArray.Length;
            }
            return tempArray;
        }
    }

    internal class ImageHashStructure
    {
        private byte[] data = new byte[16];

        /// <summary>
        /// The count must be at least 16 for Offset and EndOffset to read; the hash follows those
        /// 16 bytes.
        /// </summary>
        public ImageHashStructure(byte[] data, Int32 sourceOffset, Int32 count)
        {
            if (sourceOffset < 0 || count < 0 || count > data.Length - sourceOffset)
                throw new ArgumentOutOfRangeException("count");
            this.data = new Byte[count];
            Buffer.BlockCopy(data, sourceOffset, this.data, 0, this.data.Length);
        }

        public UInt64 Offset
        {
            get { return BitConverter.ToUInt64(data, 0); }
        }

        public UInt64 EndOffset
        {
            get { return BitConverter.ToUInt64(data, 8); }
        }

        public Int32 Lenght
        {
            get { return data.Length; }
        }

        /// <summary>
        /// This returns the internal array itself, so a caller that modifies it changes this entry.
        /// </summary>
        public byte[] GetData()
        {
            return data;
        }
    }
}
