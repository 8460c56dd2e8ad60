/*
 * Wraps device capability records as fixed-length byte arrays, and each property reads or writes
 * one byte at a fixed offset. Value returns the stored array itself, so setting a property also
 * changes the bytes Value returns. Arrays passed to a constructor are kept as given, with no
 * length check; a property whose offset lies past the array's end throws IndexOutOfRangeException
 * on access.
 */
using System;
namespace Nokia.Draco.Lepton.Protocol332
{

    /// <summary>
    /// Offsets 0 to 11 map, in declaration order, to ProtocolVersion through SkipWrPackCrc.
    /// </summary>
    public class Capabilities
    {

        public const int StructSize = 12;

        private byte[] value;

        /// <summary>
        /// Starts as 12 zero bytes, so every property reads 0 until set.
        /// </summary>
        public Capabilities()
        {
            value = new byte[StructSize];
        }

        public Capabilities(byte[] data)
        {
            Value = data;
        }


        public byte[] Value
        {
            get
            {
                return value;
            }
            private set
            {
                this.value = value;
            }
        }


        public byte ProtocolVersion
        {
            get
            {
                return value[0];
            }
            set
            {
                this.value[0] = value;
            }
        }

        public byte PackageSize
        {
            get
            {
                return value[1];
            }
            set
            {
                this.value[1] = value;
            }
        }

        public byte CrcMethod
        {
            get
            {
                return value[2];
            }
            set
            {
                this.value[2] = value;
            }
        }

        public byte CrcType
        {
            get
            {
                return value[3];
            }
            set
            {
                this.value[3] = value;
            }
        }

        public byte SkipWrPackCnf
        {
            get
            {
                return value[4];
            }
            set
            {
                this.value[4] = value;
            }
        }

        public byte Compression
        {
            get
            {
                return value[5];
            }
            set
            {
                this.value[5] = value;
            }
        }

        public byte Flags
        {
            get
            {
                return value[6];
            }
            set
            {
                this.value[6] = value;
            }
        }

        public byte EraseSectorVerify
        {
            get
            {
                return value[7];
            }
            set
            {
                this.value[7] = value;
            }
        }

        public byte FlashDebug
        {
            get
            {
                return value[8];
            }
            set
            {
                this.value[8] = value;
            }
        }

        public byte ProtocolCrc
        {
            get
            {
                return value[9];
            }
            set
            {
                this.value[9] = value;
            }
        }

        public byte SkipErase
        {
            get
            {
                return value[10];
            }
            set
            {
                this.value[10] = value;
            }
        }

        public byte SkipWrPackCrc
        {
            get
            {
                return value[11];
            }
            set
            {
                this.value[11] = value;
            }
        }
    }

    /// <summary>
    /// Only offsets 0, 1 and 3 have properties; the other bytes pass through Value untouched.
    /// </summary>
    public class ExtCapabilities
    {

        public const int StructSize = 12;

        public ExtCapabilities(byte[] data)
        {
            this.Value = data;
        }

        public ExtCapabilities()
        {
            this.Value = new byte[ExtCapabilities.StructSize];
        }

        public byte[] Value { get; private set; }

        public byte OosConfig
        {
            get
            {
                return this.Value[0];
            }
            set
            {
                this.Value[0] = value;
            }
        }

        public byte UsbHandlingFlags
        {
            get
            {
                return this.Value[1];
            }
            set
            {
                this.Value[1] = value;
            }
        }

        /// <summary>
        /// Maps offset 3; offset 2 has no property.
        /// </summary>
        public byte Spare4
        {
            get
            {
                return this.Value[3];
            }
            set
            {
                this.Value[3] = value;
            }
        }
    }
}
