#pragma warning disable 1591

using System;

namespace Nokia.Fuse.Messages
{
    /// <summary>
    /// The Phonet message representation with ISI message conventions in mind.
    /// </summary>
    [CLSCompliant(true)]
    public class IsiMessage : PhoNetMessage
    {
        #region fields

        private readonly static byte[] initialContents =
		  { 
			0x00, // media
			0x00, // receiver
			0x10, // sender
			0x00, // resource
			0x00, 0x00, // length, calculated at construction
			0x00, // receiver object
			0x00, // sender object
		    0x00, // utid
		    0x00 // message
		  };

        #endregion fields

        #region constructors

    	/// <summary>
		/// Creates a new ISI message consisting of a default contents.
		/// </summary>
		public IsiMessage() : base(initialContents, true, false)
		{
		}

        /// <summary>
        /// Creates a new instance of the IsiMessage class by using an existing byte array.
        /// </summary>
        /// <param name="msg">bytes that contain the message contents</param>
        /// <param name="calculatePhonetLength">True to make sure that the message length field is correct as per the message that has been passed in <paramref name="msg"/>. Set to false only for messages that have the length field already in correct form.</param>
        /// <param name="timestampEnabled">true if there is timestamp information included</param>
        public IsiMessage(byte[] msg, bool calculatePhonetLength, bool timestampEnabled)
            : base(msg, calculatePhonetLength, timestampEnabled)
        {
            // if the message does not have enough bytes to be able to contain the utid and message id fields, those bytes are added.
            if (msg.Length < FirstDataByteIndex)
            {
                Add(new byte[FirstDataByteIndex - msg.Length]);
            }
        }

		#endregion constructors

        #region properties 

        /// <summary>
        /// @Deprecated
        /// Gets/sets the ISI resource field. Same as <see cref="PhoNetMessage.Function"/>.
        /// </summary>
        public byte Resource
        {
            get
            {
                return Function;
            }
            set
            {
                Function = value;
            }
        }

        /// <summary>
        /// Gets/sets the transaction ID.
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>the transaction ID byte</returns>
        public byte Utid
        {
            get { return GetDataByte(0); }
            set { SetDataByte(0, value); }
        }

        /// <summary>
        /// Gets/sets the message id (byte value representing the meaning of the message).
        /// </summary>
        /// <value>
        /// see setter
        /// </value>
        /// <returns>the message id byte</returns>
        public byte MessageId
        {
            get { return GetDataByte(1); }
            set { SetDataByte(1, value); }
        }

        /// <summary>
        /// Gets the type of the message.
        /// </summary>
        public override MessageType Type
        {
            get { return MessageType.PhonetIsi; }
        }
        
        /// <summary>
        /// Gets the length of the payload (i.e. ISI data).
        /// </summary>
        /// <returns>the length</returns>
        public int IsiDataLength
        {
            get { return this.ContentsLength - FirstDataByteIndex; }
        }

        /// <summary>
        /// Wraps the PhonetMessage's Data property to use it like an ISI message: Manipulates only the data block, not the header or the PhonetSpecificData part. 
        /// </summary>
        /// <value>see setter</value>
        /// <returns> a copy of the isi data. Changing this does not change the message itself.</returns>
        /// <exception cref="ArgumentNullException">at <c>set</c>, when argument is null</exception>
        /// <exception cref="ArgumentException">at <c>set</c>, when argument is too long</exception>
        public byte[] IsiData
        {
            get
            {
                byte[] value = new byte[IsiDataLength];
                this.MessageBufferRef.CopyTo(FirstDataByteIndex, value, 0, IsiDataLength);
                return value;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (value.Length + 4 > 65535)
                {
                    throw new ArgumentException("The data block cannot be greater than 65535 bytes.", "value");
                }
                this.MessageBufferRef.RemoveRange(FirstDataByteIndex, IsiDataLength);
                this.MessageBufferRef.AddRange(value);
                this.Length = (short) (value.Length + 4);
            }
            
        }

        #endregion properties

        #region operators

        /// <summary>
        /// Adds one byte at the end of the payload.
        /// </summary>
        /// <param name="thisObj">The message object.</param>
        /// <param name="value">value to add</param>
        /// <returns>the same object</returns>
        /// <exception cref="ArgumentException">If the total <b>Data Length</b> of the message is greater than 65534 bytes.</exception>
        public static IsiMessage operator +(IsiMessage thisObj, byte value)
        {
            byte[] bytes = new byte[1];
            bytes[0] = value;
            thisObj.Add(bytes);
            return thisObj;
        }
        
        /// <summary>
        /// Adds bytes (at the end) to the payload section of the ISI message by appending them at the end.
        /// </summary>
        /// <param name="thisObj">The message object</param>
        /// <param name="value">an array of bytes to append to the payload section</param>
        /// <returns>the same object</returns>
        /// <exception cref="ArgumentException">If the total <b>Data Length</b> of the message is greater than 65534 bytes.</exception>
        public static IsiMessage operator +(IsiMessage thisObj, byte[] value)
        {
            thisObj.Add(value);
            return thisObj;
        }        

        #endregion operators

        #region byte indexes

        /// <summary>
        /// Index to the ISI message transaction ID.
        /// </summary>
        public static int UtidIndex
        {
            get { return 8; }
        }

        /// <summary>
        /// Index to the ISI message ID.
        /// </summary>
        public static int MessageIdIndex
        {
            get { return 9; }
        }

        /// <summary>
        /// @Deprecated
        /// Index to the ISI message resource field.
        /// </summary>
        public static int ResourceIndex
        {
            get { return PhoNetMessage.FunctionIndex; }
        }

        /// <summary>
        /// Index to the first data byte
        /// </summary>
        public static new int FirstDataByteIndex
        {
            get { return 10; }
        }
        
        #endregion byte indexes
    }
}
