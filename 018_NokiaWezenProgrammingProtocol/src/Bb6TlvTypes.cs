/*
 * Builds and parses the byte layouts of a framed device protocol. Every record is
 * type-length-value: the first four bytes hold a type code and the next four a payload size, both
 * read and written with BitConverter in the host's byte order. Bb6Tlv owns the raw byte array, and
 * each subclass fixes its own field offsets inside it, building a default buffer in its
 * constructor and patching fields in place through setters. Bb6Message is the container: its
 * 20-byte header counts child records, AddTlv collects outgoing ones, GetBytes concatenates header
 * and children, and its byte-array constructor splits an incoming buffer into children by type
 * code.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Wezen.Programming.Protocol
{
    public class Bb6Tlv
    {
        /// <summary>
        /// Offsets of the 4-byte type code and the 4-byte payload size that open every record.
        /// </summary>
        protected const int POS_TLV_ID = 0;
        protected const int POS_TLV_SIZE = 4;

        /// <summary>
        /// Whole encoded record, header included; every subclass constructor shown assigns it.
        /// </summary>
        protected byte[] data;

        /// <summary>
        /// Typed as uint and virtual so that collection code such as Bb6Message.HasTlv can compare
        /// raw codes. Subclasses declare their own enum-typed Type, which hides this one, so which
        /// property runs depends on the static type of the reference.
        /// </summary>
        public virtual uint Type { get { return BitConverter.ToUInt32(data, POS_TLV_ID); } }
        /// <summary>
        /// Payload size only, excluding the 8-byte header; e.g. a 16-byte Bb6RequestTlv reports 8.
        /// </summary>
        public uint Length { get { return BitConverter.ToUInt32(data, POS_TLV_SIZE); } }
        public int Timeout { get; set; }

        public Bb6Tlv()
        {
            Timeout = 15000;
        }

        /// <summary>
        /// Wraps the caller's array without copying, so later changes made through either side are
        /// shared.
        /// </summary>
        public Bb6Tlv(byte[] data)
        {
            Timeout = 15000;
            this.data = data;
        }

        /// <summary>
        /// Size on the wire; Bb6Message overrides it to add its children.
        /// </summary>
        public virtual int DataSize()
        {
            return data.Length;
        }

        /// <summary>
        /// Returns the live buffer, not a copy.
        /// </summary>
        public virtual byte[] GetBytes()
        {
            return data;
        }
    }

    /// <summary>
    /// Echo frame: an 8-byte header with a zero size field, optionally followed by caller bytes.
    /// </summary>
    public class Bb0Echo : Bb6Tlv
    {
        public Bb0Echo()
        {
            data = new byte[8];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6MessageId.Bb0Echo), 0, data, 0, 4);
        }

        public Bb6MessageId Type { get { return (Bb6MessageId)BitConverter.ToUInt32(data, 0); } }

        /// <summary>
        /// Grows the buffer and copies echoData into its new tail; e.g. 8 bytes plus a 4-byte echo
        /// gives 12 bytes, with the echo at 8..11. Each call appends after whatever is already
        /// there.
        /// </summary>
        public void SetData(byte[] echoData)
        {
            Array.Resize(ref data, data.Length + echoData.Length);
            Buffer.BlockCopy(echoData, 0, data, data.Length - echoData.Length, echoData.Length);
        }
    }

    /// <summary>
    /// Version request: only the 8-byte header, with a zero size field.
    /// </summary>
    public class Bb0GetVersion : Bb6Tlv
    {
        public Bb0GetVersion()
        {
            data = new byte[8];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6MessageId.Bb0GetVersion), 0, data, 0, 4);
        }

        public Bb6MessageId Type { get { return (Bb6MessageId)BitConverter.ToUInt32(data, 0); } }
    }

    public class Bb0GetVersionResponse : Bb6Tlv
    {
        /// <summary>
        /// Wraps a received reply without copying. The getters below read four consecutive 4-byte
        /// fields from offset 8, so data needs at least 24 bytes or Buffer.BlockCopy throws
        /// ArgumentException.
        /// </summary>
        public Bb0GetVersionResponse(byte[] data)
        {
            this.data = data;
        }

        public Bb6MessageId Type { get { return (Bb6MessageId)BitConverter.ToUInt32(data, 0); } }

        /// <summary>
        /// Each getter returns a fresh 4-byte copy, so callers cannot alter the wrapped buffer
        /// through it.
        /// </summary>
        public byte[] Protocol
        {
            get
            {
                var protocol = new byte[4];
                Buffer.BlockCopy(data, 8, protocol, 0, protocol.Length);
                return protocol;
            }
        }

        public byte[] Version
        {
            get
            {
                var version = new byte[4];
                Buffer.BlockCopy(data, 12, version, 0, version.Length);
                return version;
            }
        }

        public byte[] Build
        {
            get
            {
                var build = new byte[4];
                Buffer.BlockCopy(data, 16, build, 0, build.Length);
                return build;
            }
        }

        public byte[] Timestamp
        {
            get
            {
                var timestamp = new byte[4];
                Buffer.BlockCopy(data, 20, timestamp, 0, timestamp.Length);
                return timestamp;
            }
        }
    }

    /// <summary>
    /// A header-only command frame like Bb0GetVersion and Bb0Reset; the three differ only in the
    /// type code.
    /// </summary>
    public class Bb0PowerOff : Bb6Tlv
    {
        public Bb0PowerOff()
        {
            data = new byte[8];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6MessageId.Bb0PowerOff), 0, data, 0, 4);
        }

        public Bb6MessageId Type { get { return (Bb6MessageId)BitConverter.ToUInt32(data, 0); } }
    }

    public class Bb0Reset : Bb6Tlv
    {
        public Bb0Reset()
        {
            data = new byte[8];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6MessageId.Bb0Reset), 0, data, 0, 4);
        }

        public Bb6MessageId Type { get { return (Bb6MessageId)BitConverter.ToUInt32(data, 0); } }
    }

    /// <summary>
    /// Container frame. Header layout: 0 type code, 4 size (12, covering the three fields after
    /// it), 8 version, 12 message type, 16 child count; child records follow directly after byte
    /// 20.
    /// </summary>
    public class Bb6Message : Bb6Tlv
    {
        /// <summary>
        /// Children in wire order; AddTlv and the parsing constructor append here, and GetBytes
        /// writes them out in this order.
        /// </summary>
        private IList<Bb6Tlv> tlvs = new List<Bb6Tlv>();

        public Bb6Message()
        {
            // Defaults: version 1, message type 2 (Bb6Request), zero children.
            data = new byte[20];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6MessageId.Bb6Message), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(12), 0, data, 4, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(1), 0, data, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(2), 0, data, 12, 4);
        }

        /// <summary>
        /// Parses a received buffer: copies the 20-byte header, then reads TlvCount child records
        /// starting at byte 20, each located from its own 8-byte header. A buffer shorter than 20
        /// bytes makes the first copy throw.
        /// </summary>
        public Bb6Message(byte[] data)
        {
            this.data = new byte[20];
            Buffer.BlockCopy(data, 0, this.data, 0, this.data.Length);
            int pos = 0;

            // Cursor into the source buffer; children start right after the header.
            int bytePosition = this.data.Length;
            while (pos < TlvCount)
            {
                // A full 8-byte child header must remain before its type and size can be read.
                if (data.Length - bytePosition < 8)
                {
                    throw new OperationCanceledException("ERROR: Truncated TLV detected!");
                }

                Int32 tlvId = BitConverter.ToInt32(data, bytePosition);
                uint payloadLength = BitConverter.ToUInt32(data, bytePosition + 4);
                // Checks the payload against what remains after that header; e.g. a 30-byte buffer
                // with the cursor at 20 allows a payload of at most 2. The check above keeps the
                // int subtraction non-negative before the cast.
                if (payloadLength > (uint)(data.Length - bytePosition - 8))
                {
                    throw new OperationCanceledException("ERROR: Invalid TLV length detected!");
                }

                // e.g. a DataTlv with payload 4 spans 12 bytes, moving the cursor from 20 to 32.
                int tlvLength = (int)payloadLength + 8;

                // Each child gets its own copy of its bytes, isolated from the received buffer.
                var newData = new byte[tlvLength];
                Buffer.BlockCopy(data, bytePosition, newData, 0, tlvLength);

                var tlv = CreateNewTlv(tlvId, newData);
                tlvs.Add(tlv);

                // Advances by the size the new child reports rather than by tlvLength; for a
                // ResponseTlv that is its fixed 20 bytes.
                bytePosition += tlv.DataSize();
                pos++;
            }
        }

        public Bb6MessageId Type { get { return (Bb6MessageId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public uint Version
        {
            get { return BitConverter.ToUInt32(data, 8); }
            set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, 8, 4); }
        }
        public Bb6MessageType MessageType
        {
            get { return (Bb6MessageType)BitConverter.ToUInt32(data, 12); }
            set { Buffer.BlockCopy(BitConverter.GetBytes((UInt32)value), 0, data, 12, 4); }
        }
        /// <summary>
        /// Read straight from the header; AddTlv keeps it equal to the list size, and the parsing
        /// constructor takes it from the received bytes.
        /// </summary>
        public uint TlvCount { get { return BitConverter.ToUInt32(data, 16); } }

        /// <summary>
        /// Updates only the child count; the size field at offset 4 stays 12 because it covers the
        /// header fields alone.
        /// </summary>
        public void AddTlv(Bb6Tlv tlv)
        {
            tlvs.Add(tlv);
            Buffer.BlockCopy(BitConverter.GetBytes(tlvs.Count), 0, data, 16, 4);
        }

        /// <summary>
        /// Linear scan through the base uint Type, so it matches on the first four bytes of each
        /// child.
        /// </summary>
        public bool HasTlv(Bb6TlvId id)
        {
            foreach (var tlv in tlvs)
            {
                if (tlv.Type == (UInt32)id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first child whose type code matches, or null when none does; callers cast it
        /// to the subclass to reach its fields.
        /// </summary>
        public Bb6Tlv GetTlv(Bb6TlvId id)
        {
            foreach (var tlv in tlvs)
            {
                if (tlv.Type == (UInt32)id)
                {
                    return tlv;
                }
            }

            return null;
        }

        /// <summary>
        /// Header plus each child's own size, matching the length GetBytes produces.
        /// </summary>
        public override int DataSize()
        {
            int dataSize = data.Length;
            foreach (var tlv in tlvs)
            {
                dataSize += tlv.DataSize();
            }

            return dataSize;
        }

        /// <summary>
        /// Array.Resize allocates a new array, so after the first child bytes no longer refers to
        /// data and the header buffer is not grown. With no children, the header array itself is
        /// returned. e.g. a 20-byte header plus one RequestTlv gives 36 bytes.
        /// </summary>
        public override byte[] GetBytes()
        {
            var bytes = data;
            foreach (var tlv in tlvs)
            {
                Array.Resize(ref bytes, bytes.Length + tlv.DataSize());
                Buffer.BlockCopy(tlv.GetBytes(), 0, bytes, bytes.Length - tlv.DataSize(), tlv.DataSize());
            }

            return bytes;
        }

        /// <summary>
        /// Maps a child's type code to its wrapper. Only these four codes are accepted, and any
        /// other aborts the whole parse with OperationCanceledException. ResponseTlv and TraceTlv
        /// copy from offset 0 of the already isolated child bytes.
        /// </summary>
        private Bb6Tlv CreateNewTlv(int tlvId, byte[] tlvData)
        {
            switch ((Bb6TlvId)tlvId)
            {
                case Bb6TlvId.DataTlv:
                    return new Bb6DataTlv(tlvData);
                case Bb6TlvId.ResponseTlv:
                    return new Bb6ResponseTlv(tlvData, 0);
                case Bb6TlvId.TraceTlv:
                    return new Bb6TraceTlv(tlvData, 0);
                case Bb6TlvId.KeyValueTlv:
                    return new Bb6KeyValueTlv(tlvData);
                default:
                    // TLV would be left at BB6 afterwards...
                    throw new OperationCanceledException("ERROR: Unknown TLV detected!");
            }
        }
    }

    /// <summary>
    /// Outgoing request record of 16 bytes: size 8, then the sequence id at 8 and the command code
    /// at 12.
    /// </summary>
    public class Bb6RequestTlv : Bb6Tlv
    {
        public Bb6RequestTlv(Bb6Command command, UInt32 sequenceId)
        {
            data = new byte[16];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.RequestTlv), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(8), 0, data, 4, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(sequenceId), 0, data, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)command), 0, data, 12, 4);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public uint SequenceId { get { return BitConverter.ToUInt32(data, 8); } }
        public Bb6Command Command { get { return (Bb6Command)BitConverter.ToUInt32(data, 12); } }
    }

    public class Bb6ResponseTlv : Bb6Tlv
    {
        /// <summary>
        /// Copies exactly 20 bytes from message starting at offset: type, size, then sequence id,
        /// status and error at 8, 12 and 16. The source must hold at least offset + 20 bytes.
        /// </summary>
        public Bb6ResponseTlv(byte[] message, int offset)
        {
            data = new byte[20];
            Buffer.BlockCopy(message, offset, data, 0, 20);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public uint SequenceId { get { return BitConverter.ToUInt32(data, 8); } }
        public uint Status { get { return BitConverter.ToUInt32(data, 12); } }
        public uint Error { get { return BitConverter.ToUInt32(data, 16); } }
    }

    public class Bb6AliveTlv : Bb6Tlv
    {
        /// <summary>
        /// Copies everything from offset to the end of message. Layout: sequence id at 8, progress
        /// at 12 and total at 20 as 8-byte values, and timeout at 28.
        /// </summary>
        public Bb6AliveTlv(byte[] message, int offset)
        {
            data = new byte[message.Length - offset];
            Buffer.BlockCopy(message, offset, data, 0, data.Length);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public uint SequenceId { get { return BitConverter.ToUInt32(data, 8); } }
        public UInt64 Progress { get { return BitConverter.ToUInt64(data, 12); } }
        public UInt64 Total { get { return BitConverter.ToUInt64(data, 20); } }
        public UInt64 Timeout { get { return BitConverter.ToUInt32(data, 28); } }

        /// <summary>
        /// Integer percentage of Progress over Total, truncated; a Total of 0 yields 0 instead of
        /// dividing by zero. e.g. Progress 50 and Total 200 give 5000 / 200 = 25.
        /// </summary>
        public int GetPercent()
        {
            if (Total < 1)
                return 0;

            return (int)(Progress * 100 / Total);
        }
    }

    public class Bb6TraceTlv : Bb6Tlv
    {
        /// <summary>
        /// Copies from offset to the end of message; the trace type sits at 8 and the trace payload
        /// follows it.
        /// </summary>
        public Bb6TraceTlv(byte[] message, int offset)
        {
            data = new byte[message.Length - offset];
            Buffer.BlockCopy(message, offset, data, 0, data.Length);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public Bb6TraceType TraceType { get { return (Bb6TraceType)BitConverter.ToUInt32(data, 8); } }

        /// <summary>
        /// Returns the payload size minus the 4-byte trace type; e.g. Length 10 returns the 6 bytes
        /// at 12..17.
        /// </summary>
        public byte[] GetTraceData()
        {
            var traceData = new byte[Length - 4];
            Buffer.BlockCopy(data, 12, traceData, 0, traceData.Length);
            return traceData;
        }
    }

    public class Bb6ImageTlv : Bb6Tlv
    {
        /// <summary>
        /// Image descriptor of 40 bytes with size field 32: size, address and offset as 8-byte
        /// values at 8, 16 and 24, then storage type and index as 4-byte values at 32 and 36.
        /// </summary>
        public Bb6ImageTlv()
        {
            data = new byte[40];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.ImageTlv), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(32), 0, data, 4, 4);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public UInt64 Size { get { return BitConverter.ToUInt64(data, 8); } }
        public UInt64 Address { get { return BitConverter.ToUInt64(data, 16); } }
        public UInt64 Offset { get { return BitConverter.ToUInt64(data, 24); } }
        public uint StorageType { get { return BitConverter.ToUInt32(data, 32); } }
        public uint StorageIndex { get { return BitConverter.ToUInt32(data, 36); } }

        /// <summary>
        /// Copies each array at its own length, so each must fit its slot (8, 8, 8, 4 and 4 bytes).
        /// A longer array overwrites the next field, and one running past byte 40 throws.
        /// </summary>
        public void SetImageWriteInfo(ImageWriteInfo imageWriteInfo)
        {
            Buffer.BlockCopy(imageWriteInfo.Size, 0, data, 8, imageWriteInfo.Size.Length);
            Buffer.BlockCopy(imageWriteInfo.Address, 0, data, 16, imageWriteInfo.Address.Length);
            Buffer.BlockCopy(imageWriteInfo.Offset, 0, data, 24, imageWriteInfo.Offset.Length);
            Buffer.BlockCopy(imageWriteInfo.StorageType, 0, data, 32, imageWriteInfo.StorageType.Length);
            Buffer.BlockCopy(imageWriteInfo.StorageIndex, 0, data, 36, imageWriteInfo.StorageIndex.Length);
        }
    }

    public class Bb6FileTlv : Bb6Tlv
    {
        /// <summary>
        /// File descriptor: size at 8, offset at 16, storage type at 24, storage index at 28,
        /// partition index at 32, then the file name from 36.
        /// </summary>
        public Bb6FileTlv()
        {
            data = new byte[36];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.FileTlv), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(32), 0, data, 4, 4);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public UInt64 Size { get { return BitConverter.ToUInt64(data, 8); } }
        public UInt64 Offset { get { return BitConverter.ToUInt64(data, 16); } }
        public uint StorageType { get { return BitConverter.ToUInt32(data, 24); } }
        public uint StorageIndex { get { return BitConverter.ToUInt32(data, 28); } }
        public uint PartitionIndex { get { return BitConverter.ToUInt32(data, 32); } }

        /// <summary>
        /// Uses the same fixed-slot copying as SetImageWriteInfo for the first five fields, then
        /// appends the name padded with zero bytes to a multiple of four.
        /// </summary>
        public void SetFileWriteInfo(FileWriteInfo fileWriteInfo)
        {
            Buffer.BlockCopy(fileWriteInfo.Size, 0, data, 8, fileWriteInfo.Size.Length);
            Buffer.BlockCopy(fileWriteInfo.Offset, 0, data, 16, fileWriteInfo.Offset.Length);
            Buffer.BlockCopy(fileWriteInfo.StorageType, 0, data, 24, fileWriteInfo.StorageType.Length);
            Buffer.BlockCopy(fileWriteInfo.StorageIndex, 0, data, 28, fileWriteInfo.StorageIndex.Length);
            Buffer.BlockCopy(fileWriteInfo.PartitionIndex, 0, data, 32, fileWriteInfo.PartitionIndex.Length);

            // e.g. a 10-byte name leaves remainder 2 and is padded to 12; the buffer then grows
            // from 36 to 48 and the size field becomes 40.
            var fileNameLength = fileWriteInfo.FileName.Length;
            var remainder = fileNameLength % 4;
            if (remainder != 0)
            {
                fileNameLength += 4 - remainder;
                // FileWriteInfo is a struct passed by value, so this resize replaces the array
                // only in the method's copy; the caller's struct keeps its unpadded name.
                Array.Resize(ref fileWriteInfo.FileName, fileNameLength);
            }

            Array.Resize(ref data, data.Length + fileNameLength);

            // Must follow the resize, because DataSize reads the current buffer length.
            Buffer.BlockCopy(BitConverter.GetBytes(DataSize() - 8), 0, data, 4, 4);
            Buffer.BlockCopy(fileWriteInfo.FileName, 0, data, 36, fileWriteInfo.FileName.Length);
        }
    }

    /// <summary>
    /// Generic payload record: an 8-byte header followed by raw bytes.
    /// </summary>
    public class Bb6DataTlv : Bb6Tlv
    {
        public Bb6DataTlv()
        {
            data = new byte[8];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.DataTlv), 0, data, 0, 4);
        }

        public Bb6DataTlv(byte[] data)
        {
            // this.data is still null here, so Array.Resize creates a fresh array of the same
            // length, and the copy leaves the caller's buffer unshared.
            Array.Resize(ref this.data, data.Length);
            Buffer.BlockCopy(data, 0, this.data, 0, this.data.Length);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }

        /// <summary>
        /// Returns a copy of everything after the header; an empty payload gives an empty array.
        /// </summary>
        public byte[] GetData()
        {
            var responseData = new byte[data.Length - 8];
            Buffer.BlockCopy(data, 8, responseData, 0, responseData.Length);

            return responseData;
        }

        /// <summary>
        /// Replaces any previous payload: the resize keeps the 8-byte header, and the size field is
        /// set to the new length, 0 for an empty array.
        /// </summary>
        public void SetData(byte[] data)
        {
            Array.Resize(ref this.data, data.Length + 8);
            Buffer.BlockCopy(data, 0, this.data, 8, data.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(data.Length), 0, this.data, 4, 4);
        }
    }

    /// <summary>
    /// Key-value record: key code at 8, value length at 12, value bytes from 16; a new one has size
    /// 8 and no value.
    /// </summary>
    public class Bb6KeyValueTlv : Bb6Tlv
    {
        public Bb6KeyValueTlv()
        {
            data = new byte[16];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.KeyValueTlv), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(8), 0, data, 4, 4);
        }

        /// <summary>
        /// Keeps the received array without copying, unlike Bb6DataTlv.
        /// </summary>
        public Bb6KeyValueTlv(byte[] data)
        {
            this.data = data;
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public Bb6KeyValue Key
        {
            get { return (Bb6KeyValue)BitConverter.ToUInt32(data, 8); }
            set { Buffer.BlockCopy(BitConverter.GetBytes((UInt32)value), 0, data, 8, 4); }
        }
        public uint ValueSize { get { return BitConverter.ToUInt32(data, 12); } }

        /// <summary>
        /// e.g. a 4-byte value makes the buffer 20 bytes, ValueSize 4 and the size field 12 (the
        /// key and value-size fields plus the value).
        /// </summary>
        public void SetValue(byte[] value)
        {
            Array.Resize(ref data, value.Length + 16);
            Buffer.BlockCopy(value, 0, data, 16, value.Length);

            Buffer.BlockCopy(BitConverter.GetBytes(value.Length), 0, data, 12, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(value.Length + 8), 0, data, 4, 4);
        }

        /// <summary>
        /// Reads ValueSize bytes from offset 16, so it relies on that field agreeing with the
        /// buffer length.
        /// </summary>
        public byte[] GetValue()
        {
            var value = new byte[ValueSize];
            Buffer.BlockCopy(data, 16, value, 0, value.Length);
            return value;
        }
    }

    public class Bb6CertificateTlv : Bb6Tlv
    {
        /// <summary>
        /// Certificate record of 20 bytes with size 12: size at 8, type at 16, then an optional
        /// name.
        /// </summary>
        public Bb6CertificateTlv()
        {
            data = new byte[20];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.CertificateTlv), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(12), 0, data, 4, 4);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public UInt64 CertificateSize
        {
            get { return BitConverter.ToUInt32(data, 8); }
            set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, 8, 4); }
        }
        public uint CertificateType
        {
            get { return BitConverter.ToUInt32(data, 16); }
            set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, 16, 4); }
        }

        /// <summary>
        /// Keeps the first 20 bytes, drops any previous name, appends the new one and sets the size
        /// to the name length plus 12; e.g. a 16-byte name gives 36 bytes and size 28.
        /// </summary>
        public void SetCertificateName(byte[] data)
        {
            Array.Resize(ref this.data, data.Length + 20);
            Buffer.BlockCopy(data, 0, this.data, 20, data.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(data.Length + 12), 0, this.data, 4, 4);
        }
    }

    public class Bb6HostAuthenticationStartTlv : Bb6Tlv
    {
        /// <summary>
        /// Authentication start record of 20 bytes with size 12: type code at 8 and an 8-byte level
        /// at 12.
        /// </summary>
        public Bb6HostAuthenticationStartTlv()
        {
            data = new byte[20];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.HostAuthenticationStart), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(12), 0, data, 4, 4);
        }

        public Bb6TlvId Type { get { return (Bb6TlvId)BitConverter.ToUInt32(data, POS_TLV_ID); } }
        public AuthenticationType AuthenticationType
        {
            get { return (AuthenticationType)BitConverter.ToUInt32(data, 8); }
            set { Buffer.BlockCopy(BitConverter.GetBytes((UInt32)value), 0, data, 8, 4); }
        }
        public UInt64 AuthenticationLevel
        {
            get { return BitConverter.ToUInt64(data, 12); }
            set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, 12, 8); }
        }
    }

    public class Bb6HostAuthenticationFinalizeTlv : Bb6Tlv
    {
        /// <summary>
        /// Wraps a response blob in a header whose size equals the blob length; this class declares
        /// no Type of its own, so Type reads the base uint.
        /// </summary>
        public Bb6HostAuthenticationFinalizeTlv(byte[] response)
        {
            data = new byte[response.Length + 8];
            Buffer.BlockCopy(BitConverter.GetBytes((UInt32)Bb6TlvId.HostAuthenticationFinalize), 0, data, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(response.Length), 0, data, 4, 4);
            Buffer.BlockCopy(response, 0, data, 8, response.Length);
        }
    }
}
