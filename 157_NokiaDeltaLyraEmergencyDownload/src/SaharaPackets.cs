using System.Collections.Generic;
using System.Linq;

namespace Nokia.Delta.Lyra.EmergencyDownload
{
    /// <summary>
    /// Sahara command packet.
    /// </summary>
    internal class Packet
    {
        /// <summary>
        /// Size of the command identifier and packet length.
        /// </summary>
        private const int PacketSize = 0x08;

        /// <summary>
        /// The bytes of the packet.
        /// </summary>
        private List<byte> value;

        /// <summary>
        /// Initializes a new instance of the <see cref="Packet"/> class.
        /// </summary>
        public Packet()
        {
            // This is capacity only; the list stays empty until fields are written, so reading
            // CommandIdentifier from a new Packet throws.
            value = new List<byte>(PacketSize);
        }

        /// <summary>
        /// Gets or sets the command identifier.
        /// </summary>
        /// <value>
        /// The command identifier referring to <see cref="CommandIdentifier"/>
        /// </value>
        public virtual CommandIdentifier CommandIdentifier
        {
            get
            {
                // Fields are read in the machine's byte order through BitConverter, which is
                // little-endian on typical PCs. Reading needs at least 4 bytes from the offset.
                return (CommandIdentifier)System.BitConverter.ToInt32(this.Value.ToArray(), 0x00);
            }

            set
            {
                this.InsertFieldValue(0x00, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the packet length.
        /// </summary>
        public virtual int PacketLength
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x04);
            }

            set
            {
                this.InsertFieldValue(0x04, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the packet.
        /// </summary>
        /// <value>
        /// The value of the packet.
        /// </value>
        public virtual IEnumerable<byte> Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // The sequence is copied into a new list, so later changes to the source do not
                // affect the packet.
                this.value = value.ToList();
            }
        }

        /// <summary>
        /// This writes a 4-byte field at the given index. When the packet already reaches the
        /// index, four bytes are removed there first, so existing bytes are overwritten rather than
        /// shifted.
        /// </summary>
        protected void InsertFieldValue(int index, int data)
        {
            if (this.value.Capacity < (index + sizeof(int)))
            {
                this.value.Capacity = index + sizeof(int);
            }

            // Writing at an index past the current count makes InsertRange throw, so fields must
            // be written in order on a packet built from scratch.
            if (this.value.Count > index)
            {
                this.value.RemoveRange(index, sizeof(int));
            }

            this.value.InsertRange(index, System.BitConverter.GetBytes(data));
        }
    }

    /// <summary>
    /// Class to parse hello packet.
    /// </summary>
    internal sealed class HelloPacket : Packet
    {
        public int ProtocolVersion
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, value);
            }
        }

        public int LowestCompatibleVersion
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x0C);
            }

            set
            {
                this.InsertFieldValue(0x0C, value);
            }
        }

        public int CommandPacketLength
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x10);
            }

            set
            {
                this.InsertFieldValue(0x10, value);
            }
        }

        public Mode Mode
        {
            get
            {
                return (Mode)System.BitConverter.ToInt32(this.Value.ToArray(), 0x14);
            }

            set
            {
                this.InsertFieldValue(0x14, (int)value);
            }
        }


    }

    /// <summary>
    /// Class to parse hello response packet.
    /// </summary>
    internal sealed class HelloResponsePacket : Packet
    {
        /// <summary>
        /// Size of hello responpse packet
        /// </summary>
        private const int PacketSize = 0x30;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelloResponsePacket"/> class.
        /// </summary>
        public HelloResponsePacket()
        {
            // The body is zero-filled to 48 bytes first, so the header and field writes below
            // replace bytes instead of inserting new ones.
            this.Value = Enumerable.Repeat((byte)0, PacketSize);
            this.PacketLength = PacketSize;
            this.CommandIdentifier = CommandIdentifier.HostCmdHelloResp;
        }

        public HelloResponsePacket(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public int ProtocolVersion
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, value);
            }
        }

        public int LowestCompatibleVersion
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x0C);
            }

            set
            {
                this.InsertFieldValue(0x0C, value);
            }
        }

        public StatusCode Status
        {
            get
            {
                // The status sits at offset 16, where HelloPacket keeps CommandPacketLength; the
                // response layout differs from the hello layout.
                return (StatusCode)System.BitConverter.ToInt32(this.Value.ToArray(), 0x010);
            }

            set
            {
                this.InsertFieldValue(0x010, (int)value);
            }
        }

        public Mode Mode
        {
            get
            {
                return (Mode)System.BitConverter.ToInt32(this.Value.ToArray(), 0x014);
            }

            set
            {
                this.InsertFieldValue(0x14, (int)value);
            }
        }
    }

    /// <summary>
    /// Class to parse Read data packet.
    /// </summary>
    internal sealed class ReadDataPacket : Packet
    {
        /// <summary>
        /// 12 ints, giving 48 bytes.
        /// </summary>
        private const int StructSize = sizeof(int) * 0x0C;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadDataPacket"/> class with default values.
        /// </summary>
        public ReadDataPacket()
        {
            this.Value = Enumerable.Repeat((byte)0, StructSize);
            this.PacketLength = StructSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadDataPacket"/> class with given values.
        /// </summary>
        /// <param name="data">The entire packet in bytes</param>
        public ReadDataPacket(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public int ImageIdentifier
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, value);
            }
        }

        /// <summary>
        /// The offset and length are signed here, so a value over int.MaxValue sent by the device
        /// reads back as negative.
        /// </summary>
        public int DataOffset
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x0C);
            }

            set
            {
                this.InsertFieldValue(0x0C, value);
            }
        }

        public int DataLength
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x10);
            }

            set
            {
                this.InsertFieldValue(0x10, value);
            }
        }
    }

    /// <summary>
    /// Class to parse End of image transfer packet.
    /// </summary>
    internal sealed class EndOfImageTransferPacket : Packet
    {
        private const int StructSize = sizeof(int) * 0x0C;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EndOfImageTransferPacket"/> class with default values.
        /// </summary>
        public EndOfImageTransferPacket()
        {
            this.Value = Enumerable.Repeat((byte)0, StructSize);
            this.PacketLength = StructSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EndOfImageTransferPacket"/> class with given values.
        /// </summary>
        /// <param name="data">The entire packet in bytes</param>
        public EndOfImageTransferPacket(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public int ImageIdentifier
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, value);
            }
        }

        public StatusCode Status
        {
            get
            {
                return (StatusCode)System.BitConverter.ToInt32(this.Value.ToArray(), 0x0C);
            }

            set
            {
                this.InsertFieldValue(0x0C, (int)value);
            }
        }
    }

    /// <summary>
    /// Class to parse Done response packet.
    /// </summary>
    internal sealed class DoneResponsePacket : Packet
    {
        /// <summary>
        /// 12 bytes: the identifier, the length and one status field.
        /// </summary>
        private const int StructSize = sizeof(int) * 0x03;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DoneResponsePacket"/> class with default values.
        /// </summary>
        public DoneResponsePacket()
        {
            this.Value = Enumerable.Repeat((byte)0, StructSize);
            this.PacketLength = StructSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoneResponsePacket"/> class with given values.
        /// </summary>
        /// <param name="data">The entire packet in bytes</param>
        public DoneResponsePacket(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public StatusCode ImageTransferStatus
        {
            get
            {
                return (StatusCode)System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, (int)value);
            }
        }
    }

    /// <summary>
    /// Class to parse command execute packet.
    /// </summary>
    internal sealed class CommandExecutePacket : Packet
    {
        private const int StructSize = sizeof(int) * 0x03;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecutePacket"/> class with default values.
        /// </summary>
        public CommandExecutePacket()
        {
            this.Value = Enumerable.Repeat((byte)0, StructSize);
            this.PacketLength = StructSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecutePacket"/> class with given values.
        /// </summary>
        /// <param name="data">The entire packet in bytes</param>
        public CommandExecutePacket(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public ClientCommand ClientCommand
        {
            get
            {
                return (ClientCommand)System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, (int)value);
            }
        }
    }

    /// <summary>
    /// Class to parse command execute response packet
    /// </summary>
    internal sealed class CommandExecuteResponsePacket : Packet
    {
        /// <summary>
        /// 16 bytes: the header, the client command and the response length.
        /// </summary>
        private const int StructSize = sizeof(int) * 0x04;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecuteResponsePacket"/> class with default values.
        /// </summary>
        public CommandExecuteResponsePacket()
        {
            this.Value = Enumerable.Repeat((byte)0, StructSize);
            this.PacketLength = StructSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandExecuteResponsePacket"/> class with given values.
        /// </summary>
        /// <param name="data">The entire packet in bytes</param>
        public CommandExecuteResponsePacket(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public ClientCommand ClientCommand
        {
            get
            {
                return (ClientCommand)System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, (int)value);
            }
        }

        public int ResponseLength
        {
            get
            {
                return System.BitConverter.ToInt32(this.Value.ToArray(), 0x0C);
            }

            set
            {
                this.InsertFieldValue(0x0C, value);
            }
        }
    }

    /// <summary>
    /// Class to parse command memory read packet
    /// </summary>
    internal sealed class MemoryReadPacket : Packet
    {
        private const int StructSize = sizeof(int) * 0x04;

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryReadPacket"/> class with default values.
        /// </summary>
        public MemoryReadPacket()
        {
            this.Value = Enumerable.Repeat((byte)0, StructSize);
            this.PacketLength = StructSize;
            this.CommandIdentifier = CommandIdentifier.HostCmdMemoryRead;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryReadPacket"/> class with given values.
        /// </summary>
        /// <param name="data">The entire packet in bytes</param>
        public MemoryReadPacket(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public uint Address
        {
            get
            {
                return System.BitConverter.ToUInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                // The cast from uint to int keeps the same bits, so addresses above int.MaxValue
                // are written unchanged on the wire.
                this.InsertFieldValue(0x08, (int)value);
            }
        }

        public uint Length
        {
            get
            {
                return System.BitConverter.ToUInt32(this.Value.ToArray(), 0x0C);
            }

            set
            {
                this.InsertFieldValue(0x0C, (int)value);
            }
        }
    }

    /// <summary>
    /// Class to parse command switch mode packet
    /// </summary>
    internal sealed class CommandSwitchMode : Packet
    {
        /// <summary>
        /// 12 bytes: the header and the mode field.
        /// </summary>
        private const int StructSize = sizeof(int) * 0x03;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandSwitchMode"/> class with default values.
        /// </summary>
        public CommandSwitchMode()
        {
            this.Value = Enumerable.Repeat((byte)0, StructSize);
            this.PacketLength = StructSize;
            this.CommandIdentifier = CommandIdentifier.HostCmdCommandSwitchMode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandSwitchMode"/> class with given values.
        /// </summary>
        /// <param name="data">The entire packet in bytes</param>
        public CommandSwitchMode(IEnumerable<byte> data)
        {
            this.Value = data;
        }

        public Mode Mode
        {
            get
            {
                return (Mode)System.BitConverter.ToInt32(this.Value.ToArray(), 0x08);
            }

            set
            {
                this.InsertFieldValue(0x08, (int)value);
            }
        }
    }
}
