#pragma warning disable 1591

using System;

namespace Nokia.Fuse.Messages
{
    /// <summary>
    /// The class for Phonet messages.
    /// </summary>
    [CLSCompliant(true)]
    public class PhoNetMessage : HeaderedMessage
    {
        private readonly static byte[] initialHeader = 
		  { 
			0x00, // media
			0x00, // receiver
			0x10, // sender
			0x00, // function (resource)
			0x00, 0x02, // length, init to 2 because data includes at least the two PhonetSpecificData bytes
			0x00, // receiver object
			0x00  // sender object
		  };
        
        /// <summary>
		/// Creates a new PhoNetMessage consisting of a default header with 2 default data bytes.
		/// </summary>
		public PhoNetMessage() : base(PhoNetMessage.initialHeader)
		{
			this.Length = 2;
		}

        /// <summary>
        /// Creates a new instance of the PhoNetMessage class by using an existing Phonet message.
        /// </summary>
        /// <param name="msg">The bytes representing the Phonet message.</param>
        /// <param name="calculatePhonetLength">True to make sure that the PhoNet message length field is correct as per the message that has been passed in <paramref name="msg"/>. Set to false only for messages that have the PhoNet message length field already in correct form.</param>
        /// <param name="timestampEnabled">True if there is timestamp information included.</param>
        public PhoNetMessage(byte[] msg, bool calculatePhonetLength, bool timestampEnabled)
            : base(msg, 
                PhoNetMessage.FirstDataByteIndex, // header length for Phonet message
                0xFFFD, // Maximum data block length possible + PhoNet data
                timestampEnabled
            )
		{
            if (calculatePhonetLength)
            {
                this.Length = (short)(this.DataLength + 2);
            }
			this.ValidateHeader();
		}
        
        /// <summary>
        /// Gets/sets the byte at the specified index.
        /// </summary>
        /// <param name="index">Position index</param>
        /// <returns>The byte at the position</returns>
        /// <remarks>
        /// Setting can't be used to modify the Length field of the message.
        /// </remarks>
        /// <exception cref="ArgumentException">If a byte of the Length field of the message header is set.</exception>
        public sealed override byte this[int index]
        {
            get
            {
                return base[index];
            }

            set
            {
                if ((index >= PhoNetMessage.LengthIndex) && (index <= (PhoNetMessage.LengthIndex + 1)))
                {
                    throw new ArgumentException("Cannot modify the Length field of the Phonet message header.", "value");
                }
                base[index] = value;
            }
        }

		/// <summary>
        /// Gets/sets the Phonet media ID of the message.
		/// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>
        /// the media ID
        /// </returns>
        public byte Media
		{
			get { return GetHeaderByte(PhoNetMessage.MediaIndex); }
            set { SetHeaderByte(PhoNetMessage.MediaIndex, value); }
		}

        /// <summary>
        /// Gets/sets the device ID of the message receiver.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>device ID of the message receiver</returns>
        public byte Receiver
        {
            get { return GetHeaderByte(PhoNetMessage.ReceiverIndex); }
            set { SetHeaderByte(PhoNetMessage.ReceiverIndex, value); }
        }

        /// <summary>
        /// Gets/sets the device ID of the message sender.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>device ID of the message sender</returns>
        public byte Sender
        {
            get { return GetHeaderByte(PhoNetMessage.SenderIndex); }
            set { SetHeaderByte(PhoNetMessage.SenderIndex, value); }
        }

        /// <summary>
        /// Gets/sets a byte representing the function (resource) of the message.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>the function (resource) byte </returns>
        public byte Function
        {
            get { return GetHeaderByte(PhoNetMessage.FunctionIndex); }
            set { SetHeaderByte(PhoNetMessage.FunctionIndex, value); }
        }

        /// <summary>
        /// Gets/sets the length of the message. The value is calculated of the total number of bytes of the parsed message <see cref="Data"/> and does not contain the header fields.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>the message length</returns>
        public long Length
        {
            get { return (long) GetTwoHeaderBytes(PhoNetMessage.LengthIndex); }
            protected set { SetTwoHeaderBytes(PhoNetMessage.LengthIndex, (short)value); }
        }

        /// <summary>
        /// Gets/sets the message receiver object of the message.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>the receiver object</returns>
        public byte ReceiverObject
        {
            get { return GetHeaderByte(PhoNetMessage.ReceiverObjectIndex); }
            set { SetHeaderByte(PhoNetMessage.ReceiverObjectIndex, value); }
        }

        /// <summary>
        /// Gets/sets the sender object of the message.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>the sender object</returns>
        public byte SenderObject
        {
            get { return GetHeaderByte(PhoNetMessage.SenderObjectIndex); }
            set { SetHeaderByte(PhoNetMessage.SenderObjectIndex, value); }
        }

        /// <summary>
        /// Gets the type of the message.
        /// </summary>
        public override MessageType Type
        {
            get { return MessageType.Phonet; }
        }

        /// <summary>
        /// Property for the underlying message data block.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>
        /// new array with copy of the data block. Modifying this does not affect the underlying message.
        /// </returns>
        /// <exception cref="ArgumentNullException">at <c>set</c>, when argument is null</exception>
        /// <exception cref="ArgumentException">at <c>set</c>, when argument is too long, and when the 65534 maximum data block length limitation would be violated</exception>
        public sealed override byte[] Data
        {
            get
            {
                return base.Data;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (value.Length + 2 > 65535)
                {
                    throw new ArgumentException("The data block cannot be greater than 65535 bytes.", "value");
                }
                base.Data = value;
                Length = (short)(value.Length + 2);
            }
        }

        /// <summary>
        /// Property for the underlying message header.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>
        /// copy of the message header. Changing this does not change the underlying message's header.
        /// </returns>
        /// <exception cref="ArgumentNullException">at <c>set</c>, when argument is null</exception>
        /// <exception cref="ArgumentException">at <c>set</c>, when argument is larger than the currently reserved amount for the header</exception>
        public sealed override byte[] Header
        {
            get
            {
                return base.Header;
            }

            protected internal set
            {
                base.Header = value;
            }
        }

        /// <summary>
        /// Add a byte to the message.
        /// </summary>
        /// <param name="thisObj">The message object</param>
        /// <param name="value">data byte to add</param>
        /// <returns>the same object</returns>
        /// <exception cref="ArgumentException">when the 65534 octet payload total length limitation would be violated</exception>
        public static PhoNetMessage operator +(PhoNetMessage thisObj, byte value)
        {
            byte[] bytes = new byte[1];
            bytes[0] = value;
            thisObj.Add(bytes);
            return thisObj;
        }

        /// <summary>
        /// Adds bytes to the payload section of the Phonet message by appending them at the end.
        /// </summary>
        /// <param name="thisObj">The message object</param>
        /// <param name="value">an array of bytes to append to the payload section</param>
        /// <returns>the same object</returns>
        /// <exception cref="ArgumentException">when the 65534 octet payload total length limitation would be violated</exception>
        public static PhoNetMessage operator +(PhoNetMessage thisObj, byte[] value)
        {
            thisObj.Add(value);
            return thisObj;
        }

        /// <summary>
        /// Header byte index to the Phonet media ID.
        /// </summary>
        public static int MediaIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// Header byte index to the Phonet message receiver device address.
        /// </summary>
        public static int ReceiverIndex
        {
            get { return 1; }
        }

        /// <summary>
        /// Header byte index to the Phonet sender device address.
        /// </summary>
        public static int SenderIndex
        {
            get { return 2; }
        }

        /// <summary>
        /// Header byte index to the Phonet message function (i.e. resource).
        /// </summary>
        public static int FunctionIndex
        {
            get { return 3; }
        }

        /// <summary>
        /// Header byte index to the msb byte of the Phonet message length field.
        /// </summary>
        public static int LengthIndex
        {
            get { return 4; }
        }

        /// <summary>
        /// Header byte index to the Phonet message receiver object.
        /// </summary>
        public static int ReceiverObjectIndex
        {
            get { return 6; }
        }

        /// <summary>
        /// Header byte index to the Phonet message sender object.
        /// </summary>
        public static int SenderObjectIndex
        {
            get { return 7; }
        }
        
        /// <summary>
        /// Index of the first data byte of the Phonet message.
        /// </summary>
        /// <returns>integer representing the first data byte</returns>
        public static int FirstDataByteIndex
        {
            get { return 8; }
        }

		/// <summary>
		/// Adds bytes to the data section of the Phonet message and updates the Phonet length field accordingly.
		/// </summary>
		/// <param name="data">data to add to the end of the data block</param>
        public sealed override void Add(params byte[] data)
		{
            if ((this.DataLength + data.Length) + 2 > 65535)
            {
                throw new ArgumentException("The phonet message can contain at maximum 65534 bytes of data.", "data");
            }
            base.Add(data);
            this.Length += (short)data.Length;
		}
        
        /// <summary>
        /// Validates the message header.
        /// </summary>
		private void ValidateHeader()
        {
            if (this.Length != (this.DataLength + 2))
            {
                throw new ArgumentException("The header field 'length' does not match the length of actual data block, as it should.");
            }
        }
	}
}
