/*
 * A KeyInfo collection that can also be indexed by key name and filled in bulk.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    public interface IKeyInfoCollection : ICollection<KeyInfo>
    {
        KeyInfo this[string keyName] { get; set; }

        void Add(IEnumerable<KeyInfo> items);
    }
}
