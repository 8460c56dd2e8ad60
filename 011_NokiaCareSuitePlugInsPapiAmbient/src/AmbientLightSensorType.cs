namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    /// <summary>
    /// The ambient light sensor types that the product configuration names.
    /// </summary>
    public enum AmbientLightSensorType
    {
        Charlie,
        Poliwag,
        Greymon,
        Pupumon,
        Dipro
    }
}
