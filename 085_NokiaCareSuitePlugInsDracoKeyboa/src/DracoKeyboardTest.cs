/*
 * Keeps device keys in a dictionary indexed by name and forwards each change to the pressed-keys
 * view given to the constructor. Adding, overwriting through the indexer and clearing update the
 * dictionary first and then the view, while counts, lookups and enumeration read only the
 * dictionary. KeyItem is a separate mutable record of code, name and status.
 */
namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Nokia.Draco.Common;

    internal class KeyInfoCollection : IKeyInfoCollection, ICollection<KeyInfo>, IEnumerable<KeyInfo> {
        /// <summary>
        /// Indexed by KeyInfo.Name with the default comparer, so names are unique and matched
        /// case-sensitively.
        /// </summary>
        readonly Dictionary<string, KeyInfo> keys;
        readonly IPressedKeysView pressedKeysView;

        public KeyInfoCollection(IPressedKeysView pressedKeysView) {
            // Required because every change is forwarded to the view.
            if (pressedKeysView == null) {
                throw new ArgumentNullException(
                    "pressedKeysView", "Parameter can not be null.");
            }

            this.keys = new Dictionary<string, KeyInfo>();
            this.pressedKeysView = pressedKeysView;
        }

        public int Count {
            get { return this.keys.Count; }
        }

        #region IKeyInfoCollection Members

        public bool IsReadOnly {
            get { return false; }
        }

        public KeyInfo this[string keyName] {
            get { return this.keys[keyName]; }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                // Stores the value under keyName as given and replaces any existing entry. The
                // view then gets Update rather than Add.
                this.keys[keyName] = value;
                this.pressedKeysView.Update(value);
            }
        }

        public void Add(IEnumerable<KeyInfo> items) {
            if (items == null) {
                throw new ArgumentNullException("items");
            }
            // Each item goes through the single-item Add below.
            items.ExecuteForEach(this.Add);
        }

        #endregion

        #region ICollection<KeyInfo> Members

        public void Add(KeyInfo item) {
            if (item == null) {
                throw new ArgumentNullException("item");
            }

            // Dictionary.Add throws on a name already present before the view is touched, so the
            // view never receives a duplicate.
            this.keys.Add(item.Name, item);
            this.pressedKeysView.Add(item);
        }

        public void Clear() {
            this.keys.Clear();
            this.pressedKeysView.Clear();
        }

        /// <summary>
        /// Matches by name only, so a different KeyInfo with the same name counts as contained.
        /// </summary>
        public bool Contains(KeyInfo item) {
            return this.keys.ContainsKey(item.Name);
        }

        public void CopyTo(KeyInfo[] array, int arrayIndex) {
            this.keys.Values.CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyInfo item) {
            throw new NotSupportedException();
        }

        public IEnumerator<KeyInfo> GetEnumerator() {
            return this.keys.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        #endregion
    }

    internal class KeyItem {
        public KeyItem() {
            this.Status = 0;
            this.Name = String.Empty;
            this.Code = 0;
        }

        /// <summary>
        /// Status keeps its default of 0.
        /// </summary>
        public KeyItem(long code, string name) {
            this.Name = name;
            this.Code = code;
        }

        /// <summary>
        /// Name stays null here, unlike the empty string set by the parameterless constructor.
        /// </summary>
        public KeyItem(long code, long state) {
            this.Code = code;
            this.Status = state;
        }

        public long Status { get; set; }

        public String Name { get; set; }

        public long Code { get; set; }
    }
}
