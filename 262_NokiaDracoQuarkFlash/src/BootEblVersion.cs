/*
 * Parses a boot EBL version record from a byte array by reading fields at fixed offsets. When
 * Value is read, it writes the two capability blocks back into the same buffer.
 */
namespace Nokia.Draco.Quark.Flash
{
    using System;
    using System.Linq;
    using Nokia.Draco.Lepton.Protocol332;

    internal class BootEblVersion
    {
        private const int CapabilitiesOffset = 44;
        private const int ExtCapabilitiesOffset = 64;
        private byte[] value;
        public BootEblVersion(byte[] data)
        {
            // The caller's array is stored by reference, not copied, so later reads of Value
            // overwrite bytes in that same array.
            this.Value = data;
            this.BootMode = BitConverter.ToUInt32(data, 0);
            // Capabilities come from bytes 44 to 55 and ExtCapabilities from bytes 64 to 75.
            // BootCfgValue (byte 56) and ExpectedMemoryClass (bytes 58 to 59) sit between them.
            this.Capabilities = new Capabilities(data.Skip(CapabilitiesOffset).Take(12).ToArray());
            this.BootCfgValue = data[56];
            this.ExpectedMemoryClass = BitConverter.ToUInt16(data, 58);
            this.ExtCapabilities = new ExtCapabilities(data.Skip(ExtCapabilitiesOffset).Take(12).ToArray());
        }

        public byte[] Value
        {
            get
            {
                // Copying back on each read makes the returned bytes reflect changes made through
                // the settable capability properties. Array.Copy throws if either block's Value
                // has fewer than 12 bytes.
                Array.Copy(
                    this.Capabilities.Value,
                    0,
                    this.value,
                    CapabilitiesOffset,
                    12);
                Array.Copy(
                    this.ExtCapabilities.Value,
                    0,
                    this.value,
                    ExtCapabilitiesOffset,
                    12);
                return this.value;
            }

            private set { this.value = value; }
        }

        public uint BootMode { get; private set; }

        public Capabilities Capabilities { get; set; }

        public byte BootCfgValue { get; private set; }

        public ushort ExpectedMemoryClass { get; private set; }

        public ExtCapabilities ExtCapabilities { get; set; }
    }
}
