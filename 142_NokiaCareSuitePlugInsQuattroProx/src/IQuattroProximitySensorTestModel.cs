using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    /// <summary>
    /// Interface for the presentation object for Quattro Proximity Sensor MVP pattern.
    /// </summary>
    public interface IQuattroProximitySensorTestModel : IActivatable
    {
        event EventHandler<QuattroProximitySensorTestErrorEventArgs> ErrorOccurred;
        event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;
        event EventHandler<QuattroProximitySensorTestEventArgs> QuattroProximitySensorTestEvent;

        void StartTest();
        void StopTest();
    }
}
