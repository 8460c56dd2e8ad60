/*
 * Defines what the presenter relies on: start, stop and error events, the activation lifecycle,
 * and a synchronous read that returns a pass or fail string.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiBarometerTest
{
    public interface IChiBarometerTestModel
    {
        event EventHandler<EventArgs> PlugInStarted;

        event EventHandler<ErrorEventArgs> PlugInStopped;

        event EventHandler<ErrorEventArgs> ErrorOccurred;

        void Activate();

        void Deactivate();

        string ReadBarometerTestResult();
    }
}
