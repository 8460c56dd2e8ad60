/*
 * View contract: a warning flag, the pressed-key collection, and operations to adjust, select and
 * scroll to a pressed key.
 */
namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal interface IPapiKeyboardTestView
    {
        bool OverviewWarningVisible { get; set; }

        IKeyInfoCollection PressedKeys { get; }

        void AdjustPressedKeys();

        void ScrollToSelectedPressedKey();

        void SelectPressedKey(KeyInfo keyInfo);
    }
}
