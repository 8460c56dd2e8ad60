using System;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Controls
{
    /// <summary>
    /// The calibration control of one sensor type, which the view shows below its overview.
    /// </summary>
    internal interface ISensorCalibrationControl : IDisposable
    {
        event EventHandler<CalibrationChangedEventArgs> CalibrationChanged;

        CalibrationTarget CalibrationTarget { get; }

        CalibrationType CalibrationType { get; }

        AmbientLightSensorType SensorType { get; }

        string CalibrationInfo { get; }

        void UpdateParameters(object parameters, int luminance);

        void UpdateConfiguration(object configuration);

        void UpdateValidationResultVisibility(bool validationResultsVisible);
    }

    /// <summary>
    /// The calibration control of a Charlie sensor.
    /// </summary>
    internal interface ICharlieSensorCalibrationControl : ISensorCalibrationControl
    {
        int ReferenceLevel { get; }

        double DefaultCoefficient { get; }
    }

    /// <summary>
    /// The calibration control of a Poliwag sensor.
    /// </summary>
    internal interface IPoliwagSensorCalibrationControl : ISensorCalibrationControl
    {
        double ReferenceLevel { get; }

        double DefaultCoefficient { get; }
    }

    /// <summary>
    /// The calibration control of a Greymon sensor, which has two channels.
    /// </summary>
    internal interface IGreymonSensorCalibrationControl : ISensorCalibrationControl
    {
        int ReferenceLevelChannel0 { get; }

        int ReferenceLevelChannel1 { get; }

        double DefaultCoefficientChannel0 { get; }

        double DefaultCoefficientChannel1 { get; }
    }

    /// <summary>
    /// The calibration control of a Pupumon sensor.
    /// </summary>
    internal interface IPupumonSensorCalibrationControl : ISensorCalibrationControl
    {
        int ReferenceLevel { get; }

        double DefaultCoefficient { get; }
    }

    /// <summary>
    /// The calibration control of a Dipro sensor.
    /// </summary>
    internal interface IDiproSensorCalibrationControl : ISensorCalibrationControl
    {
        int ReferenceLevel { get; }

        double DefaultCoefficient { get; }
    }
}
