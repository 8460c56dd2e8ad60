namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration;

    /// <summary>
    /// View of the ambient light sensor calibration: the same view as the Quattro calibration's.
    /// </summary>
    public interface IChiAmbientLightSensorCalibrationView : IQuattroAmbientLightSensorCalibrationView
    {
    }
}
