/*
 * Activatable model contract: start and stop the test, and raise events for errors, Draco
 * readiness changes and received coordinates.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    public interface IDracoAccelerometerTestModel : IActivatable
    {
        event EventHandler<DracoAccelerometerErrorEventArgs> ErrorOccured;
        event EventHandler<DracoStateEventArgs> DracoStateChanged;
        event EventHandler<DracoAccelerometerCoordinatesReceivedEventArgs> AccelerometerCoordinatesReceived;

        void StartTest();
        void StopTest();
    }
}
