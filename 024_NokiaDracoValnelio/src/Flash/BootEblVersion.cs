using System;
using System.Linq;
using Nokia.Draco.Valnelio.Protocol332;

namespace Nokia.Draco.Valnelio.Flash
{
    internal class BootEblVersion
    {
        private const int CapabilitiesOffset = 44;
        private const int ExtCapabilitiesOffset = 64;
        private byte[] value;

        public BootEblVersion(byte[] data)
        {
            Value = data;
            BootMode = BitConverter.ToUInt32(data, 0);
            Capabilities = new Capabilities(data.Skip(CapabilitiesOffset).Take(12).ToArray());
            BootCfgValue = data[56];
            ExpectedMemoryClass = BitConverter.ToUInt16(data, 58);
            ExtCapabilities = new ExtCapabilities(data.Skip(ExtCapabilitiesOffset).Take(12).ToArray());
        }

        public byte[] Value
        {
            get
            {
                Array.Copy(Capabilities.Value, 0, value, CapabilitiesOffset, 12);
                Array.Copy(ExtCapabilities.Value, 0, value, ExtCapabilitiesOffset, 12);
                return value;
            }
            
            private set
            {
                this.value = value;
            }
        }

        public uint BootMode { get; private set; }
        
        public Capabilities Capabilities { get; set; }

        public byte BootCfgValue { get; private set; }

        public ushort ExpectedMemoryClass { get; private set; }

        public ExtCapabilities ExtCapabilities { get; set; }
    }
}
