namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class represents flash memory map element. It lists available memory type and blocks.
    /// </summary>
    internal class MemoryMap
    {
        /// <summary>
        /// Memory map element size in the EBL file
        /// </summary>
        public const uint SizeInFile = 1628;

        /// <summary>
        /// Initializes a new instance of the MemoryMap class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public MemoryMap(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.Value = data;

            var entries = new List<MemoryMapEntry>();
            for (int i = 0; i < 50; i++)
            {
                MemoryMapEntry entry = new MemoryMapEntry(data.Skip(i * 32).ToArray());
                entries.Add(entry);
            }

            this.Entry = entries;

            this.EepRevAddrInSw = BitConverter.ToUInt32(data, 1600);
            this.EepStartModeAddr = BitConverter.ToUInt32(data, 1608);
            this.NormalModeValue = BitConverter.ToUInt32(data, 1612);
            this.TestModeValue = BitConverter.ToUInt32(data, 1616);
        }

        /// <summary>
        /// Gets list of MemoryMapEntry elements that represent one memory block for available memory type
        /// </summary>
        public List<MemoryMapEntry> Entry { get; private set; }

        /// <summary>
        /// Gets or sets flash address where eep start mode is stored
        /// </summary>
        public uint EepStartModeAddr { get; set; }

        /// <summary>
        /// Gets or sets value of eep start mode register for normal mode
        /// </summary>
        public uint NormalModeValue { get; set; }

        /// <summary>
        /// Gets or sets value of eep start mode register for test mode
        /// </summary>
        public uint TestModeValue { get; set; }

        /// <summary>
        /// Gets data value of this class
        /// </summary>
        public byte[] Value { get; private set; }

        /// <summary>
        /// Gets or sets address in activesw view where eep rev is stored
        /// </summary>
        public uint EepRevAddrInSw { get; set; }

        /// <summary>
        /// This class represents one block in memory map for one memory type.
        /// </summary>
        internal class MemoryMapEntry
        {
            /// <summary>
            /// Size of memory map entry element in the EBL file
            /// </summary>
            public const uint SizeInFile = 32;

            /// <summary>
            /// Initializes a new instance of the MemoryMapEntry class.
            /// </summary>
            /// <param name="data">Bytes array, that can represent this class</param>
            public MemoryMapEntry(byte[] data)
            {
                this.Start = BitConverter.ToUInt32(data, 0);
                this.Length = BitConverter.ToUInt32(data, 4);
                this.Class = BitConverter.ToUInt32(data, 8);
            }

            /// <summary>
            /// Gets start of memory block for given map entry's memory class
            /// </summary>
            public uint Start { get; private set; }

            /// <summary>
            /// Gets length of memory block for given map entry's memory class
            /// </summary>
            public uint Length { get; private set; }

            /// <summary>
            /// Gets memory block for given map entry's memory class
            /// </summary>
            public uint Class { get; private set; }
        }
    }
}
