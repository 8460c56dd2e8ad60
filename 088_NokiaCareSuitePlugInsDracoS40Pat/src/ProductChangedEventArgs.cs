/*
 * Carries whether the product is connected and its device mode. The mode is DeviceState.Unknown
 * when it could not be read.
 */
namespace Nokia.CareSuite.PlugIns.DracoS40PatternTest
{
    using System;

    using Nokia.Draco.Mode;

    internal sealed class ProductChangedEventArgs : EventArgs
    {
        public ProductChangedEventArgs(bool productConnected, Mode.DeviceState mode)
        {
            ProductConnected = productConnected;
            Mode = mode;
        }

        public bool ProductConnected { get; private set; }

        public Mode.DeviceState Mode { get; private set; }
    }
}
