namespace Nokia.Draco.Lepton.Flash
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class contains information about security region in Pathfinder EBL file.
    /// </summary>
    internal class Security
    {
        /// <summary>
        /// Security element size in the EBL file
        /// </summary>
        public const uint SizeInFile = 2048;

        /// <summary>
        /// Bytes array value representing this class
        /// </summary>
        private byte[] value;

        /// <summary>
        /// Initializes a new instance of the Security class.
        /// </summary>
        /// <param name="data">Bytes array, that can represent this class</param>
        public Security(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.Value = data;

            this.Type = BitConverter.ToInt32(data, 512);
            this.LoadMagic = BitConverter.ToInt32(data, 1916);
            var loadMap = new List<Region>();
            for (int i = 0; i < 8; i++)
            {
                Region region = new Region(data.Skip(1920 + (i * 16)).ToArray());
                loadMap.Add(region);
            }

            this.LoadMap = loadMap;
        }

        /// <summary>
        /// Initializes a new instance of the Security class.
        /// </summary>
        public Security()
        {
            this.Value = new byte[SizeInFile];
            this.LoadMap = new List<Region>();
        }

        /// <summary>
        /// Gets value of security element's type
        /// </summary>
        public int Type { get; private set; }

        /// <summary>
        /// Gets value of security element's magic word
        /// </summary>
        public int LoadMagic { get; private set; }

        /// <summary>
        /// Gets list with security element's memory regions
        /// </summary>
        public List<Region> LoadMap { get; private set; }

        /// <summary>
        /// Gets bytes array with this class value
        /// </summary>
        public byte[] Value
        {
            get
            {
                for (int i = 0; i < this.LoadMap.Count; i++)
                {
                    Array.Copy(this.LoadMap[i].Value, 0, this.value, 1920 + (i * 16), 16);
                }

                return this.value;
            } 
            
            private set
            {
                this.value = value;    
            }
        }

        /// <summary>
        /// This class contains information about one region protection in security region.
        /// </summary>
        internal class Region
        {
           /// <summary>
            /// Region element size in the EBL file
            /// </summary>
            public const uint SizeInFile = 16;

            /// <summary>
            /// Initializes a new instance of the Region class.
            /// </summary>
            /// <param name="data">Bytes array, that can represent this class</param>
            public Region(byte[] data)
            {
                this.Value = data;
            }

            /// <summary>
            /// Initializes a new instance of the Region class.
            /// </summary>
            public Region()
            {
                this.Value = new byte[SizeInFile];
            }

            /// <summary>
            /// Gets or sets value of memory region start address
            /// </summary>
            public uint StartAddress
            {
                get
                {
                    return BitConverter.ToUInt32(this.Value, 0);
                }

                set
                {
                    Array.Copy(BitConverter.GetBytes(value), 0, this.Value, 0, 4);
                }
            }

            /// <summary>
            /// Gets or sets value of total length of memory region
            /// </summary>
            public uint TotalLength
            {
                get
                {
                    return BitConverter.ToUInt32(this.Value, 4);
                }

                set
                {
                    Array.Copy(BitConverter.GetBytes(value), 0, this.Value, 4, 4);
                }
            }

            /// <summary>
            /// Gets or sets value of total used length of memory region
            /// </summary>
            public uint UsedLength
            {
                get
                {
                    return BitConverter.ToUInt32(this.Value, 8);
                }

                set
                {
                    Array.Copy(BitConverter.GetBytes(value), 0, this.Value, 8, 4);
                }
            }

            /// <summary>
            /// Gets or sets value of memory region image flags
            /// </summary>
            public uint ImageFlags
            {
                get
                {
                    return BitConverter.ToUInt32(this.Value, 12);
                }

                set
                {
                    Array.Copy(BitConverter.GetBytes(value), 0, this.Value, 12, 4);
                }
            }

            /// <summary>
            /// Gets this class value of length of SizeInFile
            /// </summary>
            public byte[] Value { get; private set; }
        }
    }
}
