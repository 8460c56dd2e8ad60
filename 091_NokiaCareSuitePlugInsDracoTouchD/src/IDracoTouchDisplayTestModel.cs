/*
 * Contract for the test's model. It reports whether a product is connected and in test mode, reads
 * touchpad settings, exposes a configuration reader and a touchpad watcher, and raises product
 * state changes.
 */
using System;
using Nokia.Draco.Common;
using Nokia.CareSuite.PlugIns.ProductSelection;

namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    internal interface IDracoTouchDisplayTestModel : IActivatable
    {
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        TouchpadConfigurationReader ConfigurationReader { get; }

        TouchpadWatcher TouchpadWatcher { get; }

        TouchpadSettings ReadTouchpadSettings();

        bool IsProductConnected();

        bool IsProductInTestMode();
    }
}
