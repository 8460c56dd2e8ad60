using System;

namespace Nokia.Fuse
{
	/// <summary>
	/// This class is used in event contents that are passed to clients that have registered for listening to Messaging attachments changes.
	/// </summary>
	/// <see cref="Messaging.MessagingAttachmentChanged" />
	/// <remarks>This class extends EventArgs.</remarks>
	public class MessagingAttachmentEventArgs : EventArgs
	{
        /// <summary>
        ///     Connection identifier of the Messaging element that had a 
        ///     Messaging attachment state change.
        /// </summary>
        private readonly ConnectionIdentifier connectionIdentifier;

        /// <summary>
        ///     New Messaging attachment state of the Messaging element.
        /// </summary>
        private readonly MessagingAttachmentState state;

		#region constructors
		/// <summary>
		/// Constructor for creating an MessagingAttachmentEventArgs instance and setting the fields to the given values.
		/// This method is used internally only.
		/// </summary>
		/// <param name="connectionIdentifier"> Connection identifier of the Messaging element that had a Messaging attachment state change.</param>
		/// <param name="state"> New Messaging attachment state of the Messaging element.</param>
        internal MessagingAttachmentEventArgs(ConnectionIdentifier connectionIdentifier, MessagingAttachmentState state)
		{
			this.connectionIdentifier = connectionIdentifier;
			this.state = state;
		}
		#endregion constructors

		#region properties 
		
		/// <summary>
		/// Connection identifier of the Messaging element that had a Messaging attachment state change.
		/// </summary>
		/// <returns>connection identifier of the Messaging element that had a Messaging attachment state change.</returns>
		public ConnectionIdentifier ConnectionIdentifier
		{
			get { return connectionIdentifier; }
		}
		
		/// <summary>
		/// New Messaging attachment state of the Messaging element.
		/// </summary>
		/// <returns>new Messaging attachment state of the Messaging element </returns>
		public MessagingAttachmentState MessagingState
		{
			get { return state; }
		}
		#endregion properties
    }
}
