/*
 * Model contract: activation, product connection and test-mode queries, a state-change event and
 * the keyboard watcher.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiKeyboardTest
{
    internal interface IPapiKeyboardTestModel : IActivatable
    {
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        KeyboardWatcher KeyboardWatcher { get; }

        bool IsProductConnected();

        bool IsProductInTestMode();
    }
}
