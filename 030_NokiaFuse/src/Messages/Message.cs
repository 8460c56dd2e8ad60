using System;
using System.Collections.Generic;
using System.Text;

namespace Nokia.Fuse.Messages
{

    /// <summary>
    /// Represents a top level message class to use in message streams.
    /// </summary>
    /// <remarks>
    /// The message object is the object that is used to contain the data that gets sent to
    /// the receiver by the MessageStream object.
    /// </remarks>
    [CLSCompliant(true)]
    public abstract class Message
    {
        private const int ByteSize = 8;

        private List<byte> messageBuffer;
        private DateTime? timeStamp;

        /// <summary>
        /// Creates a Message object.
        /// </summary>
        protected internal Message()
        {
            messageBuffer = new List<byte>();
        }

        /// <summary>
        /// Creates a message object with an initial capacity for message data.
        /// </summary>
        /// <param name="initialBufferSize">
        /// Initial message buffer size.
        /// </param>
        protected internal Message(int initialBufferSize)
        {
            messageBuffer = new List<byte>(initialBufferSize);
        }

        /// <summary>
        /// Creates a message object from a specified write-able type of byte collection.
        /// </summary>
        /// <param name="initialData">
        /// A collection of objects that implement a writable interface with byte data type.
        /// E.g.. List&lt;byte&gt;, byte[] etc.
        /// </param>
        protected internal Message(ICollection<byte> initialData)
        {
            CreateAndCopyData(initialData);
        }

        /// <summary>
        /// Creates a Message object from a buffer of read-able type of bytes.
        /// </summary>
        /// <param name="initialData">
        /// The message contents to be placed into the message. Contents can contain a timestamp,
        /// if the containsTimestamp parameter is specified. The timestamp, if it exists, will
        /// be removed from the contents once the data has been read.
        /// </param>
        /// <param name="containsTimestamp">
        /// Parameter specifies whether or not the message contents specified in the initialData parameter contain a timestamp.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if initialData is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Thrown if containsTimestamp is true and initialData does not contain enough data to contain a timestamp.
        /// </exception>
        protected internal Message(IList<byte> initialData, bool containsTimestamp)
        {
            InitContents(initialData, containsTimestamp);
        }

        /// <summary>
        /// Gets or sets the whole message contents.
        /// </summary>
        public byte[] Contents
        {
            get
            {
                return this.messageBuffer.ToArray();
            }

            protected internal set
            {
                CreateAndCopyData(value);
            }
        }

        /// <summary>
        /// Gets the number of bytes in the contents of the Message object.
        /// </summary>
        public int ContentsLength
        {
            get
            {
                return this.messageBuffer.Count;
            }
        }

        /// <summary>
        /// Gets a determination of whether a message has a timestamp.
        /// </summary>
        public bool HasTimestamp
        {
            get
            {
                return timeStamp.HasValue;
            }
        }
        
        /// <summary> 
        /// Gets or sets a timestamp of the message.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown when the message does not contain a timestamp to begin with.
        /// </exception>
        public DateTime Timestamp
        {
            get
            {
                return this.timeStamp.Value;
            }

            set
            {
                timeStamp = value;
            }
        }

        /// <summary>
        /// Gets the type of the message.
        /// </summary>
        public abstract MessageType Type {get;}
        
        /// <summary>
        /// Gets or sets the byte at the specified index of the message.
        /// </summary>
        public virtual byte this[int index]
        {
            get
            {
                return this.messageBuffer[index];
            }

            set
            {
                this.messageBuffer[index] = value;
            }
        }

        #region Operator overloads

        /// <summary>
        /// Appends a single byte to the end of the message being built.
        /// </summary>
        /// <param name="thisObj">
        /// Message.
        /// </param>
        /// <param name="value">
        /// A single byte to be added to the message.
        /// </param>
        /// <returns>
        /// The same message &lt;see cref="Message"/&gt; also after adding the byte.
        /// </returns>
        public static Message operator +(Message thisObj, byte value)
        {
            thisObj.Add(new byte[] {value});
            return thisObj;
        }
        
        /// <summary>
        /// Appends data to the end of the message being built.
        /// </summary>
        /// <param name="thisObj">
        /// Message.
        /// </param>
        /// <param name="value">
        /// A byte array to be appended to the message being built.
        /// </param>
        /// <returns>
        /// The same message &lt;see cref="Message"/&gt; also after the append.
        /// </returns>
        public static Message operator +(Message thisObj, byte[] value)
        {
            thisObj.Add(value);
            return thisObj;
            
        }
        
        #endregion  

        /// <summary>
        /// Appends data to the end of the message being built.
        /// </summary>
        /// <param name="data">
        /// Byte array to be appended to the message.
        /// </param>
        public virtual void Add(params byte[] data)
        {
            this.messageBuffer.AddRange(data);
        }

        /// <summary>
        /// Appends data to the end of the message being built.
        /// </summary>
        /// <param name="data">
        /// A collection of objects that implement a writable interface with byte data type.
        /// E.g.. List&lt;byte&gt;, byte[] etc.
        /// </param>
        public virtual void Add(ICollection<byte> data)
        {
            this.messageBuffer.AddRange(data);
        }

        #region Object overloads

        /// <summary>
        /// For string conversion purposes.
        /// </summary>
        /// <returns>
        /// A string value of data in the message.
        /// </returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.ToString())
                .Append(":")
                .Append(Environment.NewLine)
                .AppendFormat(this.HasTimestamp ? "Timestamp: {0}." : "No timestamp.", this.timeStamp.ToString())
                .Append(Environment.NewLine)
                .AppendFormat("Data: {0}", GetDataFormatted());                

            return sb.ToString();
        }
        
        #endregion

        protected internal List<byte> MessageBufferRef
        {
            get
            {
                return this.messageBuffer;
            }
        }

        /// <summary>
        /// Gets the byte representing an unsigned 8-bit number at the specified
        /// position in the message.
        /// </summary>
       /// <param name="position">
        /// The position of the byte.
        ///</param>
        /// <returns>The value of the byte in the message.</returns>
        protected internal byte GetByte(int position)
        {
            return this.messageBuffer[position];
        }

        /// <summary>
        /// Sets the byte representing an unsigned 8-bit number at the specified
        /// position in the message.
        /// </summary>
        /// <param name="position">
        /// The position of the byte.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        protected internal void SetByte(int position, byte value)
        {
            this.messageBuffer[position] = value;
        }

        /// <summary>
        /// Gets an unsigned integer at the specified position in the message.
        /// </summary>
        /// <param name="position">
        /// The position of the message.
        /// </param>
        /// <returns>
        /// The value of the message at the specified position.
        /// </returns>
        protected internal int GetTwoBytes(int position)
        {
            int value = this.messageBuffer[position + 1];
            int msb = this.messageBuffer[position];
            msb <<= ByteSize;
            value |= msb;

            return value;
        }

        /// <summary>
        /// Sets an unsigned integer at the specified position in the message.
        /// </summary>
        /// <param name="position">
        /// The position of the message.
        /// </param>
        /// <param name="value">
        /// The value to set.
        /// </param>
        protected internal void SetTwoBytes(int position, int value)
        {
            this.messageBuffer[position + 1] = (byte) value;
            value >>= ByteSize;
            this.messageBuffer[position] = (byte) value;
        }


        // Extracts the timestamp from the last eight bytes of the message contents.
        private static long ExtractTimestamp(IList<byte> msgContents)
        {
            long timestamp = 0;

            // extract the low-order bytes.
            for (int i = 0; i < 4; i++)
            {
                long bufferPosition = msgContents[msgContents.Count - 4 + i];
                bufferPosition <<= ByteSize * i;
                timestamp |= bufferPosition;
            }

            // extract the high-order bytes.
            for (int i = 4; i < 8; i++)
            {
                long bufferPosition = msgContents[msgContents.Count - 12 + i];
                bufferPosition <<= ByteSize * i;
                timestamp |= bufferPosition;
            }

            return timestamp;
        }

        private static void ValidateTimestamp(DateTime datetime)
        {
            // The filetime timestamp is at most only ± of few seconds away from each other when assembling the message
            // therefore, if the difference is larger than 1 minute, then we consider the message timestamp to be corrupted.
            TimeSpan ts = DateTime.Now.Subtract(datetime);
            if (ts.Duration() >= TimeSpan.FromMinutes(1))
            {
                throw new ArgumentOutOfRangeException("datetime");
            }
        }

        private static void VerifyInitArguments(
            ICollection<byte> msgContents,
            bool timestampEnabled)
        {
            if (msgContents == null)
            {
                throw new ArgumentNullException("msgContents");
            }

            if (timestampEnabled && ((msgContents.Count - sizeof(long)) < 0))
            {
                throw new ArgumentException(
                    "The specified message contents do not have enough data to contain a timestamp.", "msgContents");
            }
        }
        /// <summary>
        /// Replaces the message buffer with a copy of the specified data.
        /// </summary>
        /// <param name="data">
        /// A collection of objects that implement a writable interface with byte data type.
        /// E.g.. List&lt;byte&gt;, byte[] etc. containing message data to be copied into the message buffer.
        /// </param>
        private void CreateAndCopyData(ICollection<byte> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.messageBuffer = new List<byte>(data);
        }

        // Init contents from the byte array. 
        // If timestamp is enabled, the timestamp is taken from the end of the array content 
        // and stored as a property.
        private void InitContents(IList<byte> msgContents, bool timestampEnabled)
        {
            VerifyInitArguments(msgContents, timestampEnabled);

            // reset contents.
            this.messageBuffer = new List<byte>(msgContents.Count);

            if (timestampEnabled)
            {
                this.messageBuffer.AddRange(msgContents);
                this.messageBuffer.RemoveRange(this.messageBuffer.Count - 8, 8);
                long timestamp = ExtractTimestamp(msgContents);
                this.timeStamp = DateTime.FromFileTime(timestamp);
                ValidateTimestamp(timeStamp.Value);
            }
            else
            {
                this.messageBuffer.AddRange(msgContents);
            }
        }
        
        /// <summary>
        /// Gets a formatted string of the currently selected content.
        /// </summary>
        private string GetDataFormatted()
        {
            StringBuilder sb = new StringBuilder();

            foreach (byte a in this.messageBuffer)
            {
                sb.AppendFormat("0x{0:X2} ", a);
            }

            return sb.ToString();
        }        
    }
}
