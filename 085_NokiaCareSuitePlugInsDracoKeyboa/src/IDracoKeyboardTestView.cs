/*
 * View contract for the keyboard test: a warning flag, the pressed-key collection, and ways to
 * adjust, select and scroll to a pressed key.
 */
namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    internal interface IDracoKeyboardTestView
    {
        bool OverviewWarningVisible { get; set; }
        IKeyInfoCollection PressedKeys { get; }
        void AdjustPressedKeys();
        void ScrollToSelectedPressedKey();
        void SelectPressedKey(KeyInfo keyInfo);
    }
}
