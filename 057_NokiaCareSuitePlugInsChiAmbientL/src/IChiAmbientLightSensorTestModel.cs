namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System;
    using Nokia.CareSuite.ProductAdaptation;

    /// <summary>
    /// Model of the ambient light sensor test: Initialize before each StartTest, as every run
    /// releases the NTA2 instance when it ends.
    /// </summary>
    public interface IChiAmbientLightSensorTestModel : IDisposable
    {
        event EventHandler<BrightnessReadReportEventArgs> BrightnessReadReport;

        event EventHandler<EventArgs> TestStopped;

        event EventHandler<ChiTestStateChangedEventArgs> ProductStateChanged;

        void Activate();

        void Deactivate();

        void Initialize();

        void StartTest();

        void StopTest();
    }
}
