namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    /// <summary>
    /// States of the plug-in's view.
    /// </summary>
    public enum ViewState
    {
        Inactivated,
        Normal,
        Warning,
        WarningWithoutProperties
    }
}
