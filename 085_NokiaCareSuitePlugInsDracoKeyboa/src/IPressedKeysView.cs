/*
 * A minimal list-like view of pressed keys: count, add, clear and update one entry.
 */
namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    internal interface IPressedKeysView
    {
        int Count { get; }
        void Add(KeyInfo item);
        void Clear();
        void Update(KeyInfo keyInfo);
    }
}
