using System;

namespace Nokia.Fuse
{
    /// <summary>
    /// The Fuse messaging of a connection.
    /// </summary>
    public interface IMessaging
    {
        /// <summary>
        /// Occurs when the messaging is attached to or detached from a connection.
        /// </summary>
        event EventHandler<MessagingAttachmentEventArgs> MessagingAttachmentChanged;

        /// <summary>
        /// Sets the connection that the messaging uses.
        /// </summary>
        void SetConnection(IConnection connection);

        /// <summary>
        /// Converts the internal object to the given type.
        /// </summary>
        T Translate<T>();
    }
}
