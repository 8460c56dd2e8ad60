/*
 * Holds the tracked connection wrappers, matched by connection Id, and locks the list in every
 * operation so the event thread and thread-pool refreshes can share it. Add refuses a second entry
 * with an Id already present, Remove drops every entry with the given Id, and GetList hands out a
 * copy rather than the live list.
 */
namespace Nokia.CareSuite.Connectivity
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Nokia.Omsi.Data;

    internal class OmsiConnectionList
    {
        private readonly List<OmsiConnectionInternal> connections;

        public OmsiConnectionList()
        {
            this.connections = new List<OmsiConnectionInternal>();
        }

        public OmsiConnectionInternal Find(Connection oclConnection)
        {
            lock (this.connections)
            {
                // Returns null when no entry has the Id.
                return this.connections.Find((OmsiConnectionInternal c) => { return c.OclConnection.Id == oclConnection.Id; });
            }
        }

        public OmsiConnectionInternal Find(string connectionId)
        {
            lock (this.connections)
            {
                return this.connections.Find((OmsiConnectionInternal c) => { return c.OclConnection.Id == connectionId; });
            }
        }

        public bool Add(Connection oclConnection)
        {
            lock (this.connections)
            {
                // The lookup and the insert share one lock, so two concurrent Adds for the same Id
                // cannot both insert; the caller learns from the result whether a new entry was
                // made.
                if (this.connections.Find((OmsiConnectionInternal c) => { return c.OclConnection.Id == oclConnection.Id; }) == null)
                {
                    this.connections.Add(new OmsiConnectionInternal(oclConnection));
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public void Remove(Connection oclConnection)
        {
            lock (this.connections)
            {
                // Does nothing when no entry matches.
                this.connections.RemoveAll((OmsiConnectionInternal c) => { return c.OclConnection.Id == oclConnection.Id; });
            }
        }

        /// <summary>
        /// Clears the connections list.
        /// </summary>
        public void Clear()
        {
            lock (this.connections)
            {
                this.connections.Clear();
            }
        }

        public Collection<IConnection> GetList()
        {
            lock (this.connections)
            {
                // ToArray copies the list, so callers can enumerate the result while entries are
                // added or removed; the wrapper objects themselves are shared, not copied.
                return new Collection<IConnection>(this.connections.ToArray());
            }
        }
    }
}
