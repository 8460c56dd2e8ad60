namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools
{
    /// <summary>
    /// Represents the method that has no parameters and no return value.
    /// </summary>
    internal delegate void Action();
}
