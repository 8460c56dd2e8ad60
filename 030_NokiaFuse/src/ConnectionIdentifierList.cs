namespace Nokia.Fuse
{
    using System;
    using System.Collections.Generic;
    using System.Management.Instrumentation;
    using ConnectionIdentifiers = FuseLib.ConnectionIdentifiers;
    using ConnectionServices = FuseLib.ConnectionServices;
    using IConnectionServices = FuseLib.IConnectionServices;

    /// <summary>
    /// ConnectionIdentifierList is used to handle a list of connection identifiers that identify the Fuse Connections.
    /// It implements the Fuse IConnectionIdentifierList interface.
    /// </summary>
    public partial class ConnectionIdentifierList : IConnectionIdentifierList
    {
        private readonly IInvocationContext context;
        private readonly FuseLib.IConnectionManagement connectionManagement;
        private ConnectionServices connectionServices;

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        public event EventHandler<CollectionChangedEventArgs> CollectionChanged;

        /// <summary>
        /// Adds a new connection and configuration to the connection list.
        /// </summary>
        /// <param name="connectionName">The name of the connection.</param>
        /// <param name="configuration">The configuration to be added.</param>
        /// <returns>The connection identifier of the newly added connection.</returns>
        public ConnectionIdentifier Add(string connectionName, string configuration)
        {
            return this.context.Invoke(
                () =>
                {
                    var identifier = this.connectionManagement.AddConnection(connectionName, configuration);
                    return new ConnectionIdentifier(identifier);
                });
        }

        /// <summary>
        /// Moves the connection identifier from a index position to a new index position.
        /// </summary>
        /// <param name="oldIndex">The old index position of connection identifier</param>
        /// <param name="newIndex">The new index position of connection identifier</param>
        public void Move(int oldIndex, int newIndex)
        {
            this.context.Invoke(
                () =>
                {
                    if (oldIndex == newIndex)
                    {
                        return;
                    }

                    var sourceIdentifier = this.connectionServices.ConnectionIdentifiers[oldIndex + 1];
                    var targetIdentifier = this.connectionServices.ConnectionIdentifiers[newIndex + 1];

                    if (newIndex > oldIndex)
                    {
                        this.connectionManagement.MoveConnectionAfter(sourceIdentifier, targetIdentifier);
                    }
                    else
                    {
                        this.connectionManagement.MoveConnectionBefore(sourceIdentifier, targetIdentifier);
                    }
                });
        }

        /// <summary>
        /// Removes the connection identifier from the connection list.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier to be removed.</param>
        /// <returns>A boolean to indicate whether the removal was successful.</returns>
        public bool Remove(ConnectionIdentifier connectionIdentifier)
        {
            return this.context.Invoke(
                () =>
                {
                    if (this.IndexOf(connectionIdentifier) == -1)
                    {
                        return false;
                    }

                    this.connectionManagement.RemoveConnection(connectionIdentifier.Translate<FuseLib.DtlConnectionIdentifier>());
                    return true;
                });
        }

        /// <summary>
        /// Removes a connection identifier from a given index position.
        /// </summary>
        /// <param name="index">The index position of the connection identifier to be removed.</param>
        public void RemoveAt(int index)
        {
            this.context.Invoke(() => this.connectionManagement.RemoveConnection(this.connectionServices.ConnectionIdentifiers[index + 1]));
        }

        /// <summary>
        /// Gets the index position of a given connection identifier in the connection list.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier whose index is required.</param>
        /// <returns>The index of the connection identifier.</returns>
        public int IndexOf(ConnectionIdentifier connectionIdentifier)
        {
            if (connectionIdentifier == null)
            {
                return -1;
            }

            var identifier = connectionIdentifier.Translate<FuseLib.DtlConnectionIdentifier>();

            return this.context.Invoke(
                () =>
                {
                    for (var i = 1; i <= this.connectionServices.ConnectionIdentifiers.Count; i++)
                    {
                        if (this.connectionServices.ConnectionIdentifiers[i].Guid == identifier.Guid)
                        {
                            return i - 1;
                        }
                    }

                    return -1;
                });
        }

        /// <summary>
        /// Converts the ConnectionIdentifierList internal object to the given type.
        /// </summary>
        /// <typeparam name="T">The required type</typeparam>
        /// <returns>An object of the given type</returns>
        public T Translate<T>()
        {
            if (typeof(T) == typeof(FuseLib.IConnectionManagement))
            {
                return (T)(object)this.connectionManagement;
            }

            if (typeof(T) == typeof(IConnectionServices))
            {
                return (T)(object)this.connectionServices;
            }

            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        /// <summary>
        /// Returns an enumerator that iterates through the list of Connection Identifiers.
        /// </summary>
        /// <returns>An IEnumerator object that represents the collection.</returns>
        public IEnumerator<ConnectionIdentifier> GetEnumerator()
        {
            return this.context.Invoke(() => new ConnectionIdentifierEnumerator(this.connectionServices.ConnectionIdentifiers, this.context));
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.context.Invoke(() => new ConnectionIdentifierEnumerator(this.connectionServices.ConnectionIdentifiers, this.context));
        }

        private void OnCollectionChanged(CollectionChangedEventArgs args)
        {
            EventHandler<CollectionChangedEventArgs> handler = this.CollectionChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void HandleConnectionAdded(FuseLib.DtlConnectionIdentifier dtlConnectionIdentifier)
        {
            var connectionIdentifier = new ConnectionIdentifier(dtlConnectionIdentifier);
            this.OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedAction.Add, connectionIdentifier));
        }

        private void HandleConnectionModified(FuseLib.DtlConnectionIdentifier dtlConnectionIdentifier)
        {
            var connectionIdentifier = new ConnectionIdentifier(dtlConnectionIdentifier);
            this.OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedAction.Modify, connectionIdentifier));
        }

        private void HandleConnectionOrderChanged()
        {
            this.OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedAction.Move, null));
        }

        private void HandleConnectionRemoved(FuseLib.DtlConnectionIdentifier dtlConnectionIdentifier)
        {
            var connectionIdentifier = new ConnectionIdentifier(dtlConnectionIdentifier);
            this.OnCollectionChanged(new CollectionChangedEventArgs(CollectionChangedAction.Remove, connectionIdentifier));
        }

        private class ConnectionIdentifierEnumerator : IEnumerator<ConnectionIdentifier>
        {
            private readonly IInvocationContext context;
            private readonly ConnectionIdentifiers connectionIdentifiers;
            private int index = -1;

            internal ConnectionIdentifierEnumerator(ConnectionIdentifiers connectionIdentifiers, IInvocationContext context)
            {
                this.context = context;
                this.connectionIdentifiers = connectionIdentifiers;
            }

            public ConnectionIdentifier Current
            {
                get
                {
                    return this.context.Invoke(() => new ConnectionIdentifier(this.connectionIdentifiers[this.index + 1]));
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return this.context.Invoke(() => new ConnectionIdentifier(this.connectionIdentifiers[this.index + 1]));
                }
            }

            public bool MoveNext()
            {
                this.index++;
                return this.context.Invoke(() => this.connectionIdentifiers.Count) < this.index + 1 ? false : true;
            }

            public void Reset()
            {
                this.index = -1;
            }

            public void Dispose()
            {
                this.index = -1;
            }
        }
    }
}
