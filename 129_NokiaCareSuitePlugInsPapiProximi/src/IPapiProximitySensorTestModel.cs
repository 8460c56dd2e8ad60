/*
 * Contract for the test model: activatable, with a call to start the proximity sensor test and
 * events for errors, state changes and sensor results.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PapiProximitySensorTest
{
    public interface IPapiProximitySensorTestModel : IActivatable
    {
        event EventHandler<PapiProximitySensorTestErrorEventArgs> ErrorOccured;
        event EventHandler<PapiStateChangedEventArgs> PapiStateChanged;
        event EventHandler<PapiProximitySensorTestEventArgs> PapiProximitySensorTestEvent;

        void StartTest();
    }
}
