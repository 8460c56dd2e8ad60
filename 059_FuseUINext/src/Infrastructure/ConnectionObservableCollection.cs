/*
 * An observable collection of connection adapters whose whole contents can be swapped at once with
 * a single Reset notification, instead of one notification per removed and added item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;

namespace FuseUINext.Infrastructure
{
    public class ConnectionObservableCollection : ObservableCollection<ConnectionAdapter>
    {
        public ConnectionObservableCollection(IEnumerable<ConnectionAdapter> connectionAdapters) : base(connectionAdapters)
        {
        }

        public void ChangeInternalCollection(IEnumerable<ConnectionAdapter> newItems)
        {
            // Changing the protected Items list raises no per-item CollectionChanged events, so
            // bound views only see the Reset raised at the end and must refresh entirely.
            Items.Clear();
            foreach (var connectionAdapter in newItems)
            {
                Items.Add(connectionAdapter);
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)); 
        }
    }
}
