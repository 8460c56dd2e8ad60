#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Nokia.Fuse.Messages
{
    /// <summary>
    /// The base class for the messages that have a header.
    /// </summary>    
    [Serializable()]
    [CLSCompliant(true)]
    public abstract class HeaderedMessage : Message
    {
        /// <summary>The length of the header.</summary>
        private int headerLength;

        /// <summary>The maximum length of the data block. </summary>
        private long maximumDataLength;

    	protected internal HeaderedMessage() {}

    	/// <summary>
        /// Creates new instance with no data inside, but with provided header.
        /// </summary>
        /// <param name="initialHeader">The current instance will contain this message header and nothing else.</param>
        protected internal HeaderedMessage(ICollection<byte> initialHeader)
            : base(initialHeader)
        {
            this.headerLength = initialHeader.Count;
        }

        /// <summary>
        /// Creates new instance from an existing message.
        /// </summary>
        /// <param name="msgContents">The message contents that have header in the first part.</param>
        /// <param name="headerLength">The length of the header.</param>
        /// <param name="maximumDataLength">The maximum allowed length of the data block.</param>
        /// <param name="timestampEnabled">True if there is timestamp information included.</param>
        protected internal HeaderedMessage(IList<byte> msgContents, int headerLength, long maximumDataLength, bool timestampEnabled)
            : base(msgContents, timestampEnabled)
        {
            InitContents(headerLength, maximumDataLength);
        }        

        /// <summary>
        /// Prepares the message for use.
        /// </summary>
        /// <param name="headerLength">length of the header</param>
        /// <param name="maximumDataLength">maximum allowed length of the data block</param>
        private void InitContents(int headerLength, long maximumDataLength)
        {
            VerifyInitArguments(headerLength, maximumDataLength);
            this.headerLength = headerLength;
            this.maximumDataLength = maximumDataLength; 
        }

        /// <summary>
        /// Checks the arguments given at <see cref="InitContents"/>.
        /// </summary>
        private void VerifyInitArguments(int headerLength, long maximumDataLength)
        {
            if (headerLength < 0)
            {
                throw new ArgumentException("Header length cannot be negative.", "headerLength");
            }
            if ((this.ContentsLength - headerLength) > maximumDataLength)
            {
                throw new ArgumentException("The data block of the message is too large.", "headerLength");
            }
            if (this.ContentsLength < headerLength)
            {
                throw new ArgumentException("The provided message is too short to contain a header of the specified type.", "headerLength");
            }
        }

        /// <summary>
        /// Reads one header byte from the specified position.
        /// </summary>
        /// <param name="position">position of the byte to be read</param>
        /// <returns>the value of the byte</returns>
        protected internal byte GetHeaderByte(int position)
        {
            if (position >= this.headerLength)
            {
                throw new ArgumentException("Specified position is out of the header bounds.", "position");
            }
            return this.MessageBufferRef[position];
        }

        /// <summary>
        /// Writes one byte to the message header.
        /// </summary>
        /// <param name="position">the position to write the value to</param>
        /// <param name="value">the value to be written</param>
        protected internal void SetHeaderByte(int position, byte value)
        {
            if (position >= this.headerLength)
            {
                throw new ArgumentException("Specified position is out of the header bounds.", "position");
            }
            this.MessageBufferRef[position] = value;
        }

        /// <summary>
        /// Reads one data byte from the specified position.
        /// </summary>
        /// <param name="position">position of the byte to be read. The position starts from the start of the data block.</param>
        /// <returns>the value of the byte</returns>
        protected internal byte GetDataByte(int position)
        {
            return this.GetByte(this.headerLength + position);
        }

        /// <summary>
        /// Writes one byte to the message's data block.
        /// </summary>
        /// <param name="position">the position to write the value to. The position starts from the start of the data block.</param>
        /// <param name="value">the value to be written</param>
        protected internal void SetDataByte(int position, byte value)
        {
            this.SetByte(this.headerLength + position, value);
        }

        /// <summary>
        /// Reads two header bytes from the specified position. The two consecutive bytes are combined to form an integer value.
        /// </summary>
        /// <param name="position">position of the byte to be read</param>
        /// <returns>the value of the two bytes</returns>
        protected internal int GetTwoHeaderBytes(int position)
        {
            if (position >= this.headerLength)
            {
                throw new ArgumentException("Specified position is out of the header bounds.", "position");
            }
            return this.GetTwoBytes(position);
        }

        /// <summary>
        /// Writes two bytes to the message header.
        /// </summary>
        /// <param name="position">the position to write the value to - there should be at least 2 bytes to write to</param>
        /// <param name="value">the value to be written</param>
        protected internal void SetTwoHeaderBytes(int position, int value)
        {
            if (position >= this.headerLength)
            {
                throw new ArgumentException("Specified position is out of the header bounds.", "position");
            }
            this.SetTwoBytes(position, value);
        }

        /// <summary>
        /// Property for the underlying message header.
        /// </summary>
        /// <value>see setter</value>
        /// <returns>copy of the header bytes. Changing this does not change the underlying message's header.</returns>
        /// <exception cref="ArgumentNullException">at <c>set</c>, when argument is null</exception>
        /// <exception cref="ArgumentException">at <c>set</c>, when argument is larger than the currently reserved amount for the header</exception>
        public virtual byte[] Header
        {
            get
            {
                byte[] newArray = new byte[this.HeaderLength];
                this.MessageBufferRef.CopyTo(0, newArray, 0, this.HeaderLength);
                return newArray;
            }

            protected internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (value.Length > this.headerLength)
                {
                    throw new ArgumentException("Provided header is larger than what the current instance has reserved for the header.", "value");
                }
                this.MessageBufferRef.RemoveRange(0, this.HeaderLength);
                this.MessageBufferRef.InsertRange(0, value);
                this.headerLength = value.Length;
            }
        }

        /// <summary>
        /// The length of the message header.
        /// </summary>
        public virtual int HeaderLength
        {
            get
            {
                return this.headerLength;
            }
        }

        /// <summary>
        /// Property for the underlying message data block.
        /// </summary>
        /// <value>see setter</value>
        /// <returns>new array with copy of the data block. Modifying this does not affect the underlying message.</returns>
        /// <exception cref="ArgumentNullException">at <c>set</c>, when argument is null</exception>
        public virtual byte[] Data
        {
            get
            {
                byte[] newArray = new byte[this.DataLength];
                this.MessageBufferRef.CopyTo(this.HeaderLength, newArray, 0, this.DataLength);
                return newArray;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                this.MessageBufferRef.RemoveRange(this.HeaderLength, this.DataLength);
                this.MessageBufferRef.AddRange(value);
            }
        }

        /// <summary>
        /// The length of the data block.
        /// </summary>
        public virtual int DataLength
        {
            get
            {
                return this.ContentsLength - this.HeaderLength;
            }
        }
    }
}
