namespace Nokia.Fuse
{
    using System;

    /// <summary>
    /// Describes the event arguments passed when Fuse collection change event happens.
    /// </summary>
    public class CollectionChangedEventArgs : EventArgs
    {
        private readonly ConnectionIdentifier connectionIdentifier;
        private readonly CollectionChangedAction action;

        /// <summary>
        /// Initializes a new instance of the CollectionChangedEventArgs class.
        /// </summary>
        /// <param name="action">the CollectionChangedAction</param>
        /// <param name="connectionIdentifier">A ConnectionIdentifier object which demonstrates the index of Fuse Connection.</param>
        internal CollectionChangedEventArgs(CollectionChangedAction action, ConnectionIdentifier connectionIdentifier)
        {
            this.action = action;
            this.connectionIdentifier = connectionIdentifier;
        }

        /// <summary>
        /// Gets the ConnectionIdentifier which identifies a Fuse Connection.
        /// </summary>
        public ConnectionIdentifier ConnectionIdentifier
        {
            get
            {
                return this.connectionIdentifier;
            }
        }

        /// <summary>
        /// Gets the action that caused the event.
        /// </summary>
        public CollectionChangedAction Action
        {
            get
            {
                return this.action;
            }
        }
    }
}
