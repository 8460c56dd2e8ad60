/*
 * Display list of pressed keys that can be counted, appended, cleared and updated.
 */
namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal interface IPressedKeysView
    {
        int Count { get; }

        void Add(KeyInfo item);

        void Clear();

        void Update(KeyInfo keyInfo);
    }
}
