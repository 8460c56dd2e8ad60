/*
 * Keeps KeyInfo entries in a dictionary keyed by Name and mirrors each change to an
 * IPressedKeysView, so the stored keys and the displayed list stay in step. Add appends to the
 * view, the indexer setter asks the view to update, and Clear empties both. Removal is refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal class KeyInfoCollection : IKeyInfoCollection
    {
        private readonly Dictionary<string, KeyInfo> keys;
        private readonly IPressedKeysView pressedKeysView;

        public KeyInfoCollection(IPressedKeysView pressedKeysView)
        {
            if (pressedKeysView == null)
            {
                throw new ArgumentNullException(
                    "pressedKeysView",
                    "Parameter can not be null.");
            }

            this.keys = new Dictionary<string, KeyInfo>();
            this.pressedKeysView = pressedKeysView;
        }

        #region IKeyInfoCollection Members

        public int Count
        {
            get { return this.keys.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Reading a name that was never added throws KeyNotFoundException. Writing inserts or
        /// replaces the entry and always notifies the view through Update, never Add.
        /// </summary>
        public KeyInfo this[string keyName]
        {
            get { return this.keys[keyName]; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.keys[keyName] = value;
                this.pressedKeysView.Update(value);
            }
        }

        public void Add(IEnumerable<KeyInfo> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // Each item goes through the single-item Add, so a duplicate name part way through
            // throws after the earlier items have already been stored and shown.
            EnumerableExtensions.ExecuteForEach<KeyInfo>(items, this.Add);
        }

        public void Add(KeyInfo item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Dictionary.Add throws ArgumentException for a name already present, before the view
            // is touched.
            this.keys.Add(item.Name, item);
            this.pressedKeysView.Add(item);
        }

        public void Clear()
        {
            this.keys.Clear();
            this.pressedKeysView.Clear();
        }

        public bool Contains(KeyInfo item)
        {
            // Matches by Name only, so a KeyInfo with the same name but a different code or
            // different states counts as contained.
            return this.keys.ContainsKey(item.Name);
        }

        public void CopyTo(KeyInfo[] array, int arrayIndex)
        {
            this.keys.Values.CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyInfo item)
        {
            throw new NotSupportedException("Removing keys is not supported.");
        }

        public IEnumerator<KeyInfo> GetEnumerator()
        {
            return this.keys.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
