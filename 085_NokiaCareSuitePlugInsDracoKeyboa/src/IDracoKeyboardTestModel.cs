/*
 * Declares the model contract: an activatable object that exposes a KeyboardWatcher.
 */
namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest
{
    internal interface IDracoKeyboardTestModel : IActivatable
    {
        KeyboardWatcher KeyboardWatcher { get; }
    }
}
