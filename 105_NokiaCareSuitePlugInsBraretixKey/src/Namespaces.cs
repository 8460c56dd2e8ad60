/*
 * Namespace that the keyboard test view imports but takes nothing from.
 */
namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest.Keyboard
{
}
