/*
 * Contract for reading one set of gravity coordinates from the accelerometer.
 */
using Nokia.Draco.Types;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    public interface IDracoAccelerometerTestExecution
    {
        AccelerometerCoordinates ReadGravityCoordinates();
    }
}
