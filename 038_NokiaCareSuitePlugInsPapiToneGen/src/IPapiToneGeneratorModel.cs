/*
 * Activatable model contract that exposes the audio test, checks for test mode and raises events
 * when the product or data package changes.
 */
using Nokia.RD.PlugIn;

namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    internal interface IPapiToneGeneratorModel : IActivatable
    {
        event System.EventHandler<ProductChangedEventArgs> ProductChanged;

        event System.EventHandler<DataPackageChangedEventArgs> DataPackageChanged;

        IAudioTest Test { get; }

        bool IsProductInTestMode();
    }
}
