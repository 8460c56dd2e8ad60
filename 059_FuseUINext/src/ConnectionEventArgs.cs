/*
 * Event data carrying the ConnectionIdentifier an event refers to; it is set once in the
 * constructor and receivers cannot change it.
 */
using System;
using Nokia.Fuse;

namespace FuseUINext
{
    public class ConnectionEventArgs : EventArgs
    {
        public ConnectionEventArgs(ConnectionIdentifier connectionIdentifier)
        {
            ConnectionIdentifier = connectionIdentifier;
        }

        public ConnectionIdentifier ConnectionIdentifier { get; private set; }
    }
}
