#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Nokia.Fuse.Messages
{
	/// <summary>
	/// Class for generic raw messages whose contents type are unspecified.
	/// </summary>
    [CLSCompliant(true)]
    public class RawMessage : Message
	{
        #region constructors
        /// <summary>
		/// Creates new empty instance.
		/// </summary>
        public RawMessage()
        {
        }
        
        /// <summary>
        /// Creates new instance with initial data.
        /// </summary>
        /// <param name="initialData">The message will contain this data.</param>
        protected internal RawMessage(ICollection<byte> initialData) : base(initialData)
        {
        }

        /// <summary>
        /// Creates new instance from an existing message.
        /// </summary>
        /// <param name="msgContents">The message contents.</param>
        /// <param name="containsTimestamp">true if there is timestamp information included.</param>
        public RawMessage(IList<byte> msgContents, bool containsTimestamp) : base(msgContents, containsTimestamp)
		{
		}
        #endregion constructors

        #region Operators

        /// <summary>
        /// Adds one byte to the end of the message.
        /// </summary>
        /// <param name="thisObj">the message</param>
        /// <param name="value">byte to add</param>
        /// <returns>the same message</returns>
        public static RawMessage operator + (RawMessage thisObj, byte value) 
        {
			thisObj.Add(value);
			return thisObj;
		}

        /// <summary>
        /// Adds bytes to the end of the message.
        /// </summary>
        /// <param name="thisObj">the message</param>
        /// <param name="value">bytes to add</param>
        /// <returns>the same message</returns>
        public static RawMessage operator + (RawMessage thisObj, byte[] value) 
        {
			thisObj.Add(value);
			return thisObj;
		}
		#endregion
        
        #region properties
        
        public override MessageType Type
        {
            get { return MessageType.Raw; }
        }
        #endregion
	}
}
