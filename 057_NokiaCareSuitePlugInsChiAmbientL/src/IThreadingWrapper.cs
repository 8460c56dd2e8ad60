namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorTest
{
    using System;

    /// <summary>
    /// A read operation that polls checkStopPending and returns once it is true.
    /// </summary>
    public delegate void RunReadOperation(Func<bool> checkStopPending);

    /// <summary>
    /// Runs a read operation on a background thread.
    /// </summary>
    public interface IThreadingWrapper
    {
        event EventHandler<EventArgs> WorkCompleted;

        bool IsRunning { get; }

        bool StopPending { get; }

        void StartReadOperation(RunReadOperation operation);

        void StopCurrentOperation();
    }
}
