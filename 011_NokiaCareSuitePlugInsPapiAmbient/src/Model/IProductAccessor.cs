using System;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model
{
    /// <summary>
    /// The product's ambient light sensor as the calibration uses it: its configuration from the data
    /// package and its values, calibration and coefficients through the Product API.
    /// </summary>
    internal interface IProductAccessor
    {
        event EventHandler<PapiStateChangedEventArgs> StateChanged;

        string ProductType { get; }

        bool HasProductAmbientLightSensor { get; }

        AmbientLightSensorType SensorType { get; }

        void Reset();

        int ReadLuminance();

        void CalibrateGreymonSensor(int referenceValueChannel0, int referenceValueChannel1);

        void WriteGreymonSensorCoefficients(double coefficientChannel0, double coefficientChannel1);

        GreymonSensorParameters ReadGreymonSensorParameters(bool skipChannel0, bool skipChannel1);

        GreymonSensorConfiguration ReadGreymonSensorConfiguration();

        void CalibratePoliwagSensor(double referenceValue);

        void WritePoliwagSensorCoefficient(double coefficient);

        PoliwagSensorParameters ReadPoliwagSensorParameters();

        PoliwagSensorConfiguration ReadPoliwagSensorConfiguration();

        int CalibrateCharlieResistor();

        void WriteCharlieResistorCorrection(int correction);

        int ReadCharlieResistorCorrection();

        void CalibrateCharlieSensor(int referenceValue);

        void WriteCharlieSensorCoefficient(double coefficient);

        CharlieSensorParameters ReadCharlieSensorParameters();

        CharlieSensorConfiguration ReadCharlieSensorConfiguration();

        void CalibratePupumonSensor(int referenceValue);

        void WritePupumonSensorCoefficient(double coefficient);

        PupumonSensorParameters ReadPupumonSensorParameters();

        PupumonSensorConfiguration ReadPupumonSensorConfiguration();

        void CalibrateDiproSensor(int referenceValue);

        void WriteDiproSensorCoefficient(double coefficient);

        DiproSensorParameters ReadDiproSensorParameters();

        DiproSensorConfiguration ReadDiproSensorConfiguration();
    }
}
