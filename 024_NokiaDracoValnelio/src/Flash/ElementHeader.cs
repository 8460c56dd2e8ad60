/*
 * Decodes the 12-byte header that file elements share: a type, a size and an id, each a 32-bit
 * value read at offsets 0, 4 and 8.
 */
namespace Nokia.Draco.Valnelio.Flash
{
    using System;

    /// <summary>
    /// Class representing a ElementHeader structure.
    /// </summary>
    internal class ElementHeader
    {
        /// <summary>
        /// Size of this structure in file.
        /// </summary>
        public const int SizeInFile = 12;

        private ElementType type;
        private uint size;
        private uint uid;
        private byte[] val;

        /// <summary>
        /// Initializes a new instance of the ElementHeader class.
        /// </summary>
        /// <param name="data">Raw data used to initialize the fields.</param>
        public ElementHeader(byte[] data)
        {
            // Value keeps the given array by reference and is read-only, while Type, Size and UId
            // have public setters. Changing them afterwards does not update Value, so the two can
            // disagree.
            this.Value = data;

            // The raw number is cast to ElementType without checking that it is a defined member,
            // so unknown values are kept as numeric enum values.
            this.Type = (ElementType)BitConverter.ToUInt32(data, 0);
            this.Size = BitConverter.ToUInt32(data, 4);
            this.UId = BitConverter.ToUInt32(data, 8);
        }

        /// <summary>
        /// Gets or sets type of the deliverable.
        /// </summary>
        public ElementType Type
        {
            get { return this.type; }

            set { this.type = value; }
        }

        /// <summary>
        /// Gets or sets the size of the field.
        /// </summary>
        public uint Size
        {
            get { return this.size; }

            set { this.size = value; }
        }

        /// <summary>
        /// Gets or sets the field's ID.
        /// </summary>
        public uint UId
        {
            get { return this.uid; }

            set { this.uid = value; }
        }

        /// <summary>
        /// Gets value of this structure.
        /// </summary>
        public byte[] Value
        {
            get { return this.val; }

            private set { this.val = value; }
        }
    }
}
