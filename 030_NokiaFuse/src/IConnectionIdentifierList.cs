using System;
using System.Collections.Generic;

namespace Nokia.Fuse
{
    /// <summary>
    /// The ordered list of the Fuse connection identifiers.
    /// </summary>
    public interface IConnectionIdentifierList : IEnumerable<ConnectionIdentifier>
    {
        /// <summary>
        /// Occurs when a connection is added, removed, modified or moved.
        /// </summary>
        event EventHandler<CollectionChangedEventArgs> CollectionChanged;

        /// <summary>
        /// Adds a connection.
        /// </summary>
        ConnectionIdentifier Add(string connectionName, string configuration);

        /// <summary>
        /// Moves a connection to another position.
        /// </summary>
        void Move(int oldIndex, int newIndex);

        /// <summary>
        /// Removes a connection.
        /// </summary>
        bool Remove(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// Removes the connection at an index.
        /// </summary>
        void RemoveAt(int index);

        /// <summary>
        /// Gets the index of a connection; -1 when it is not in the list.
        /// </summary>
        int IndexOf(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// Converts the internal object to the given type.
        /// </summary>
        T Translate<T>();
    }
}
