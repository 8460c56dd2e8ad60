/*
 * Contract for the sensor test model: the presenter subscribes to its three events, then calls
 * Initialize before StartTest, and calls StopTest to end a run.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    public interface IQuattroAmbientLightSensorTestModel : IActivatable
    {
        event EventHandler<BrightnessReadReportEventArgs> BrightnessReadReport;
        event EventHandler<EventArgs> TestStopped;
        event EventHandler<ChiTestStateChangedEventArgs> ProductStateChanged;
        IThreadingWrapper ThreadingWrapper { get; set; }

        void Initialize();
        void StartTest();
        void StopTest();
    }
}
