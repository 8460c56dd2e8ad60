/*
 * Runs a background read that can be cancelled. The operation gets a callback to poll for a stop
 * request, and WorkCompleted reports when the read has ended.
 */
using System;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    public delegate void RunReadOperation(Func<bool> checkStopPending);

    public interface IThreadingWrapper
    {
        event EventHandler<EventArgs> WorkCompleted;
        bool IsRunning { get; }
        bool StopPending { get; }
        void StartReadOperation(RunReadOperation operation);
        void StopCurrentOperation();
    }
}
