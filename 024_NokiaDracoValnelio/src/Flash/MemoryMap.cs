using System;
using System.Collections.Generic;
using System.Linq;

namespace Nokia.Draco.Valnelio.Flash
{
    /// <summary>
    /// Memory map parser class
    /// </summary>
    internal class MemoryMap
    {
        /// <summary>
        /// Local constant definition
        /// </summary>
        public const uint SizeInFile = 1628;

        #region Fields
        /// <summary>
        /// A field represents Entry property
        /// </summary>
        private List<MemoryMapEntry> entry;
        /// <summary>
        /// A field represents EepStartModeAddr property
        /// </summary>
        private uint eep_start_mode_addr;
        /// <summary>
        /// A field represents NormalModeValue property
        /// </summary>
        private uint normal_mode_value;
        /// <summary>
        /// A field represents TestModeValue property
        /// </summary>
        private uint test_mode_value;
        /// <summary>
        /// A field represents Value property
        /// </summary>
        private byte[] value;
        /// <summary>
        /// A field represents EepRevAddrInSw property
        /// </summary>
        private uint eep_rev_addr_in_sw;
        #endregion Fields

        /// <summary>
        /// Construct a memory map instance
        /// </summary>
        /// <param name="data">Memory map uimage raw binary</param>
        public MemoryMap(byte[] data)
        {
            if (data == null) {
                throw new ArgumentNullException("data");
            }
            this.Value = data;

            var entry = new List<MemoryMapEntry>();
            for (int ii = 0; ii < 50; ii++) {
                var memoryMapEntry = new MemoryMapEntry(data.Skip(ii * 32).ToArray());
                entry.Add(memoryMapEntry);
            }

            this.Entry = entry;
            this.EepRevAddrInSw = BitConverter.ToUInt32(data, 1600);
            this.EepStartModeAddr = BitConverter.ToUInt32(data, 1608);
            this.NormalModeValue = BitConverter.ToUInt32(data, 1612);
            this.TestModeValue = BitConverter.ToUInt32(data, 1616);
        }

        /// <summary>
        /// Gets or sets Entry
        /// </summary>
        public List<MemoryMapEntry> Entry
        {
            get { return this.entry; }
            private set { this.entry = value; }
        }

        /// <summary>
        /// Gets or sets EepStartModeAddr
        /// </summary>
        public uint EepStartModeAddr
        {
            get { return this.eep_start_mode_addr; }
            set { this.eep_start_mode_addr = value; }
        }

        /// <summary>
        /// Gets or sets NormalModeValue
        /// </summary>
        public uint NormalModeValue
        {
            get { return this.normal_mode_value; }
            set { this.normal_mode_value = value; }
        }

        /// <summary>
        /// Gets or sets TestModeValue
        /// </summary>
        public uint TestModeValue
        {
            get { return this.test_mode_value; }
            set { this.test_mode_value = value; }
        }

        /// <summary>
        /// Gets Value
        /// </summary>
        public byte[] Value
        {
            get { return this.value; }
            private set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets EepRevAddrInSw
        /// </summary>
        public uint EepRevAddrInSw
        {
            get { return this.eep_rev_addr_in_sw; }
            set { this.eep_rev_addr_in_sw = value; }
        }

        /// <summary>
        /// MemoryMapEntry
        /// </summary>
        internal class MemoryMapEntry
        {
            /// <summary>
            /// Local constant definition
            /// </summary>
            public const uint SizeInFile = 32;

            #region Fields
            /// <summary>
            /// A field represents Start property
            /// </summary>
            private uint start;
            /// <summary>
            /// A field represents Length property
            /// </summary>
            private uint length;
            /// <summary>
            /// A field represents Class property
            /// </summary>
            private uint memoryClass;
            #endregion Fields

            /// <summary>
            /// Construct a memory map entry instance
            /// </summary>
            /// <param name="data">Memory map entry raw binary</param>
            public MemoryMapEntry(byte[] data)
            {
                this.Start = BitConverter.ToUInt32(data, 0);
                this.Length = BitConverter.ToUInt32(data, 4);
                this.Class = BitConverter.ToUInt32(data, 8);
            }
            /// <summary>
            /// Gets Start
            /// </summary>
            public uint Start
            {
                get { return this.start; }
                private set { this.start = value; }
            }

            /// <summary>
            /// Gets Length
            /// </summary>
            public uint Length
            {
                get { return this.length; }
                private set { this.length = value; }
            }

            /// <summary>
            /// Gets Class
            /// </summary>
            public uint Class
            {
                get { return this.memoryClass; }
                private set { this.memoryClass = value; }
            }
        }
    }
}
