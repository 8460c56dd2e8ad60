using System;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    /// <summary>
    /// Model of the ambient light sensor calibration: reads, calibrates and writes each sensor type.
    /// </summary>
    internal interface IPapiAmbientLightSensorCalibrationModel : IActivatable
    {
        event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        int ReadLuminance();

        void CalibratePupumonSensor(int referenceValue);

        void CalibratePoliwagSensor(double referenceValue);

        void CalibrateGreymonSensor(int referenceValueChannel0, int referenceValueChannel1);

        void CalibrateDiproSensor(int referenceValue);

        void CalibrateCharlieSensor(int referenceValue);

        void CalibrateCharlieResistor();

        void WritePupumonCoefficient(double coefficient);

        void WritePoliwagCoefficient(double coefficient);

        void WriteGreymonCoefficients(double coefficientChannel0, double coefficientChannel1);

        void WriteDiproCoefficient(double coefficient);

        void WriteCharlieCoefficient(double coefficient);

        PupumonSensorParameters ReadPupumonSensorParameters();

        PoliwagSensorParameters ReadPoliwagSensorParameters();

        GreymonSensorParameters ReadGreymonSensorParameters();

        DiproSensorParameters ReadDiproSensorParameters();

        CharlieSensorParameters ReadCharlieSensorParameters();

        PupumonSensorConfiguration ReadPupumonSensorConfiguration();

        PoliwagSensorConfiguration ReadPoliwagSensorConfiguration();

        GreymonSensorConfiguration ReadGreymonSensorConfiguration();

        DiproSensorConfiguration ReadDiproSensorConfiguration();

        CharlieSensorConfiguration ReadCharlieSensorConfiguration();
    }
}
