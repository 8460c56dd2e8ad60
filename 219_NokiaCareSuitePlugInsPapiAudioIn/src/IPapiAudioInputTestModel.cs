/*
 * Declares the model the presenter uses: three notification events, a test-mode query, input
 * selection, and asynchronous start and stop of the test.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    internal interface IPapiAudioInputTestModel : IActivatable
    {
        event EventHandler<ProductChangedEventArgs> ProductChanged;

        event EventHandler<DataPackageChangedEventArgs> DataPackageChanged;

        event EventHandler<ErrorOccuredEventArgs> ErrorOccured;

        bool IsProductInTestMode();
        
        void SetInputType(PhoneAudioIOType type);

        void StartTestAsync();

        void StopTestAsync();
    }
}
