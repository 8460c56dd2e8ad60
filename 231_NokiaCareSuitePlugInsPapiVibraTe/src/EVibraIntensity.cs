namespace Nokia.CareSuite.PlugIns.PapiVibraTest
{
    /// <summary>
    /// Vibra intensities that the view offers; the value is the intensity in percent.
    /// </summary>
    public enum EVibraIntensity
    {
        Off = 0,
        Low = 33,
        Medium = 66,
        High = 100
    }
}
