using System;

namespace Nokia.Fuse
{
	/// <summary>
	/// Holds the messaging stream related information when a message has been successfully sent.
	/// </summary>
	[CLSCompliant(true)]
	public class SentEventData
	{ 
		#region constructors
		
		/// <summary>
		/// Constructs a new instance of <c>SentEventData</c> object holding the stream related information
		/// of the sent message.
		/// </summary>
		internal SentEventData()
		{
        }
        #endregion constructors
    }
}
