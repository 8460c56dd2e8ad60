/*
 * Event data that carries one ConnectionListItem, so handlers learn which device row the event
 * concerns. The constructor rejects null, so the property is always set.
 */
using System;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    internal class ConnectionListItemEventArgs : EventArgs
    {
        #region Constructors

        public ConnectionListItemEventArgs(ConnectionListItem connectionListItem)
        {
            if (connectionListItem == null)
            {
                throw new ArgumentNullException("connectionListItem");
            }

            ConnectionListItem = connectionListItem;
        }

        #endregion

        #region Public Properties

        public ConnectionListItem ConnectionListItem
        {
            get;
            private set;
        }

        #endregion
    }
}
