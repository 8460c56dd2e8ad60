/*
 * Parses a fixed-size security block. It reads a signed type word at byte 512, a magic word at
 * byte 1916 and a load map of eight 16-byte regions starting at byte 1920. Each Region keeps its
 * own byte array and reads or writes its four unsigned fields straight from that array. Reading
 * Security.Value copies every region in LoadMap back into the block at 1920 + index * 16 before
 * returning it, so region edits reach the block's bytes only through that getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nokia.Draco.Valnelio.Flash
{
    /// <summary>
    /// Security parser class
    /// </summary>
    internal class Security
    {
        /// <summary>
        /// Local constant definition
        /// </summary>
        public const uint SizeInFile = 2048;

        #region Fields
        /// <summary>
        /// A field represents Value property
        /// </summary>
        private byte[] value;
        /// <summary>
        /// A field represents Type property
        /// </summary>
        private int type;
        /// <summary>
        /// A field represents LoadMagic property
        /// </summary>
        private int load_magic;
        /// <summary>
        /// A field represents LoadMap property
        /// </summary>
        private List<Region> load_map;
        #endregion Fields

        /// <summary>
        /// Construct a security instance
        /// </summary>
        /// <param name="data">Security raw binary</param>
        public Security(byte[] data)
        {
            if (data == null) {
                throw new ArgumentNullException("data");
            }
            this.Value = data;

            this.Type = BitConverter.ToInt32(data, 512);
            // BitConverter throws if fewer than four bytes remain at the offset, so a 1000-byte
            // block passes the read at 512 but fails here at 1916.
            this.LoadMagic = BitConverter.ToInt32(data, 1916);

            var regions = new List<Region>();

            for (int ii = 0; ii < 8; ii++) {
                // Skip and ToArray give each region a fresh copy of everything from its offset to
                // the end of the block, so region 0 gets 128 bytes and region 7 just 16. Only the
                // first 16 bytes of each are ever read or written back.
                var region = new Region(data.Skip(1920 + ii * 16).ToArray());
                regions.Add(region);
            }

            this.LoadMap = regions;
        }

        public Security()
        {
            // This gives an all-zero block with no regions, so the Value getter copies nothing and
            // Type and LoadMagic stay zero.
            this.Value = new byte[SizeInFile];
            this.LoadMap = new List<Region>();
        }

        /// <summary>
        /// Gets Type
        /// </summary>
        public int Type
        {
            get { return this.type; }
            private set { this.type = value; }
        }

        /// <summary>
        /// Gets LoadMagic
        /// </summary>
        public int LoadMagic
        {
            get { return this.load_magic; }
            private set { this.load_magic = value; }
        }

        /// <summary>
        /// Gets LoadMap
        /// </summary>
        public List<Region> LoadMap
        {
            get { return this.load_map; }
            private set { this.load_map = value; }
        }

        /// <summary>
        /// Gets Value
        /// </summary>
        public byte[] Value
        {
            get
            {
                if (this.LoadMap != null)
                {
                    for (int ii = 0; ii < this.LoadMap.Count; ii++)
                    {
                        // Region ii lands at 1920 + ii * 16, so with eight regions the last one
                        // ends at byte 2047, the end of SizeInFile. This copy runs on every read
                        // and overwrites whatever those bytes held.
                        Array.Copy(LoadMap[ii].Value, 0, this.value, 1920 + ii * 16, 16);
                    }
                }
                return this.value;
            }
            private set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Region
        /// </summary>
        internal class Region
        {
            /// <summary>
            /// Local constant definition
            /// </summary>
            public const uint SizeInFile = 16;

            #region Fields
            /// <summary>
            /// A field represents Value property
            /// </summary>
            private byte[] value;
            #endregion Fields
            
            public Region(byte[] data)
            {
                this.Value = data;
            }
            public Region()
            {
                this.Value = new byte[SizeInFile];
            }
            public uint StartAddress
            {
                // The fields sit at offsets 0, 4, 8 and 12 of the region array, in the machine's
                // byte order. The setters change only this array until Security.Value copies it
                // back.
                get { return BitConverter.ToUInt32(value, 0); }
                set { Array.Copy(BitConverter.GetBytes(value), 0, this.value, 0, 4); }
            }

            public uint TotalLength
            {
                get { return BitConverter.ToUInt32(value, 4); }
                set { Array.Copy(BitConverter.GetBytes(value), 0, this.value, 4, 4); }
            }

            public uint UsedLength
            {
                get { return BitConverter.ToUInt32(value, 8); }
                set { Array.Copy(BitConverter.GetBytes(value), 0, this.value, 8, 4); }
            }

            public uint ImageFlags
            {
                get { return BitConverter.ToUInt32(value, 12); }
                set { Array.Copy(BitConverter.GetBytes(value), 0, this.value, 12, 4); }
            }
            /// <summary>
            /// Gets Value
            /// </summary>
            public byte[] Value
            {
                get { return this.value; }
                private set { this.value = value; }
            }
        }
    }
}
