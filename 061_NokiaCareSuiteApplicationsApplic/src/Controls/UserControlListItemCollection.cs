/*
 * Keeps the ordered list of items for a UserControlList and mirrors additions and removals onto
 * that owner, which hooks each item's events and hosts its control. Typed add and remove members
 * change the inner List first and then call the owner's internal methods. Clear runs the other way
 * and empties the panel first. AddRange and Clear use Invoke to move the owner call onto the
 * control's thread when needed, while Add and Remove call the owner directly. The untyped IList
 * members convert values with as and delegate to the typed ones, so values of other types arrive
 * as null.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Collection of controls for <see cref="UserControlList"/>.
    /// </summary>
    public sealed class UserControlListItemCollection : IList<UserControlListItem>, IList
    {
        #region Private member varaibles

        /// <summary>
        /// UserControls' container.
        /// </summary>
        private readonly List<UserControlListItem> items;

        /// <summary>
        /// Owner control hosting the collection.
        /// </summary>
        private readonly UserControlList owner;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserControlListItemCollection"/> class.
        /// </summary>
        /// <param name="owner"><see cref="UserControl"/> owner</param>
        internal UserControlListItemCollection(UserControlList owner)
        {
            // The owner is fixed for the collection's lifetime, and every add and remove is
            // reported to it.
            this.items = new List<UserControlListItem>();
            this.owner = owner;
        }

        #endregion

        #region Collection members

        /// <summary>
        /// Gets a value containing the number of items in the collection.
        /// </summary>
        /// <returns>
        /// The number of items in the collection.
        /// </returns>
        public int Count
        {
            // Counts the backing list. This can exceed the number of hosted controls when some
            // items have no control.
            get { return this.items.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="UserControl"/> is read-only.
        /// </summary>
        /// <returns>
        /// true if the <see cref="UserControl"/> is read-only; otherwise, false.
        /// </returns>
        public bool IsReadOnly
        {
            // The collection reports itself as writable. Insert, through either interface, throws
            // instead of adding.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the <see cref="UserControlListItem"/> at the specified index.
        /// </summary>
        /// <returns>
        /// The <see cref="UserControlListItem"/> at the specified index.
        /// </returns>
        /// <param name="index">Index of the <see cref="UserControlListItem"/></param>
        public UserControlListItem this[int index]
        {
            get { return this.items[index]; }
            // The owner lets go of every item and hosts the list again, as Clear and AddRange do,
            // so the new item's control takes the old one's place in the panel and the old item's
            // handlers are detached.
            set
            {
                this.owner.RemoveItems();
                this.items[index] = value;
                this.owner.AddItems(this.items.ToArray());
            }
        }

        /// <summary>
        /// Adds an item to the <see cref="UserControlListItem"/>.
        /// </summary>
        /// <param name="item"><see cref="UserControlListItem"/> to add to the <see cref="UserControlListItem"/></param>
        public void Add(UserControlListItem item)
        {
            // A null item is rejected before either the list or the owner is touched.
            if (item == null) throw new ArgumentNullException("item");
            // The item is appended to the list first, then the owner hooks its events and hosts
            // its control, so list order and panel order match.
            this.items.Add(item);
            this.owner.AddItem(item);
        }

        /// <summary>
        /// Adds a range of items to the <see cref="UserControlListItem"/>.
        /// </summary>
        /// <param name="itemsRange">Range of <see cref="T:T"/>s to add to the <see cref="UserControlList"/></param>
        public void AddRange(UserControlListItem[] itemsRange)
        {
            // A null range is ignored rather than rejected.
            if (itemsRange != null)
            {
                this.items.AddRange(itemsRange);
                // From a thread other than the one that created the owner, Invoke runs AddItems on
                // the control's thread and blocks until it finishes. The backing list was already
                // updated on the calling thread.
                if (this.owner.InvokeRequired) this.owner.Invoke(new MethodInvoker(() => this.owner.AddItems(itemsRange)));
                else this.owner.AddItems(itemsRange);
            }
        }

        /// <summary>
        /// Removes all items from the <see cref="UserControlListItem"/>.
        /// </summary>
        public void Clear()
        {
            // The panel is emptied first, on the control's thread when required. The backing list
            // is cleared only after that call returns.
            if (this.owner.InvokeRequired) this.owner.Invoke(new MethodInvoker(() => this.owner.RemoveItems()));
            else this.owner.RemoveItems();
            this.items.Clear();
        }

        /// <summary>
        /// Determines whether the <see cref="UserControlListItem"/> contains a specific value.
        /// </summary>
        /// <returns>
        /// true if the <see cref="UserControlListItem"/> object is found in the collection; otherwise, false.
        /// </returns>
        /// <param name="item">Item (<see cref="UserControlListItem"/>) to locate in the <see cref="UserControlListItem"/>.</param>
        public bool Contains(UserControlListItem item)
        {
            return this.items.Contains(item);
        }

        /// <summary>
        /// Copies the elements of the <see cref="UserControlListItem"/> to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from <see cref="UserControlListItem"/>. The Array must have zero-based indexing.</param><param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(UserControlListItem[] array, int arrayIndex)
        {
            // List.CopyTo throws if array is null or too short to hold Count items starting at
            // arrayIndex.
            this.items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="UserControlListItem"/>.
        /// </summary>
        /// <returns>
        /// true if item was successfully removed from the <see cref="UserControlListItem"/>; otherwise, false. This method also returns false if item is not found in the original <see cref="UserControlListItem"/>.
        /// </returns>
        /// <param name="item">Item (<see cref="UserControlListItem"/>) to remove from the <see cref="UserControlListItem"/>.</param>
        public bool Remove(UserControlListItem item)
        {
            // A null item returns false and changes nothing.
            if (item == null) return false;
            // An item not in the list returns false. Otherwise the owner is told to remove the
            // item, and true is returned.
            if (!this.items.Remove(item)) return false;
            this.owner.RemoveItem(item);
            return true;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<UserControlListItem> GetEnumerator()
        {
            // Enumerates the backing list. Adding or removing items during enumeration makes the
            // List enumerator throw InvalidOperationException on its next step.
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="UserControlListItem"/>.
        /// </summary>
        /// <returns>
        /// The index of item if found in the list; otherwise, -1.
        /// </returns>
        /// <param name="item">Item (<see cref="UserControlListItem"/>) to locate in the <see cref="UserControlListItem"/>.</param>
        public int IndexOf(UserControlListItem item)
        {
            // Position in the backing list, or -1 when the item is absent.
            return this.items.IndexOf(item);
        }

        /// <summary>
        /// Inserting at a specific position is not supported by the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">Item (<see cref="UserControlListItem"/>) to insert into the <see cref="UserControlListItem"/>.</param>
        /// <exception cref="T:System.NotSupportedException"/>
        public void Insert(int index, UserControlListItem item)
        {
            // Inserting always throws, so new items are only ever appended at the end.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes the <see cref="UserControlListItem"/> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            // The item is looked up first, so an index outside 0 to Count-1 throws from the list
            // before anything is removed. With three items, RemoveAt(1) removes the second item
            // from both the list and the panel.
            var item = this.items[index];
            this.Remove(item);
        }
        #endregion

        #region IList Members

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IList"/> has a fixed size.
        /// </summary>
        /// <returns>
        /// true if the <see cref="T:System.Collections.IList"/> has a fixed size; otherwise, false.
        /// </returns>
        bool IList.IsFixedSize
        {
            // Reported as not fixed because Add, AddRange, Remove and Clear all change the size.
            get { return false; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
        /// </summary>
        /// <returns>
        /// An object that can be used to synchronize access to the <see cref="T:System.Collections.ICollection"/>.
        /// </returns>
        object ICollection.SyncRoot
        {
            // Shares the inner list's synchronization object. The collection's own members take no
            // lock on it.
            get { return ((ICollection)this.items).SyncRoot; }
        }

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="T:System.Collections.ICollection"/> is synchronized (thread safe).
        /// </summary>
        /// <returns>
        /// true if access to the <see cref="T:System.Collections.ICollection"/> is synchronized (thread safe); otherwise, false.
        /// </returns>
        bool ICollection.IsSynchronized
        {
            // Always false, because no member of the collection locks.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the index value.
        /// </summary>
        /// <returns>
        /// The index value.
        /// </returns>
        /// <param name="index">Index of the item</param>
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                // A value of another type is stored as null because of the as cast.
                this[index] = value as UserControlListItem;
            }
        }

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <returns>
        /// The position of the added item.
        /// </returns>
        /// <param name="value">The <see cref="T:System.Object"/> to add to the <see cref="T:System.Collections.IList"/>.</param>
        int IList.Add(object value)
        {
            // A value that is not a UserControlListItem becomes null, so Add throws
            // ArgumentNullException. On success the position the item took is returned.
            this.Add(value as UserControlListItem);
            return this.items.Count - 1;
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.IList"/> contains a specific value.
        /// </summary>
        /// <returns>
        /// true if the <see cref="T:System.Object"/> is found in the <see cref="T:System.Collections.IList"/>; otherwise, false.
        /// </returns>
        /// <param name="value">The <see cref="T:System.Object"/> to locate in the <see cref="T:System.Collections.IList"/>.</param>
        bool IList.Contains(object value)
        {
            // A value of another type is searched for as null.
            return this.Contains(value as UserControlListItem);
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <returns>
        /// The index of value if found in the list; otherwise, -1.
        /// </returns>
        /// <param name="value">The <see cref="T:System.Object"/> to locate in the <see cref="T:System.Collections.IList"/>.</param>
        int IList.IndexOf(object value)
        {
            // A value of another type is looked up as null, which returns -1 unless a null was
            // stored through the indexer.
            return this.IndexOf(value as UserControlListItem);
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.IList"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param><param name="value">The <see cref="T:System.Object"/> to insert into the <see cref="T:System.Collections.IList"/>.</param>
        void IList.Insert(int index, object value)
        {
            // Routes to Insert, so this throws NotSupportedException as well.
            this.Insert(index, value as UserControlListItem);
        }

        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <param name="value">The <see cref="T:System.Object"/> to remove from the <see cref="T:System.Collections.IList"/>.</param>
        void IList.Remove(object value)
        {
            // A value of another type becomes null, and Remove then returns without changing
            // anything.
            this.Remove(value as UserControlListItem);
        }

        /// <summary>
        /// Copies the elements of the <see cref="T:System.Collections.ICollection"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.ICollection"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param><param name="index">The zero-based index in array at which copying begins.</param>
        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)this.items).CopyTo(array, index);
        }
        #endregion
    }
}
