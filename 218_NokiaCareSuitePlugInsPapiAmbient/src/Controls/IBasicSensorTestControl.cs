namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Controls
{
    /// <summary>
    /// The sensor's mode to choose and the luminance read.
    /// </summary>
    public interface IBasicSensorTestControl
    {
        int Luminance { get; set; }

        AmbientLightSensorMode Mode { get; set; }
    }
}
