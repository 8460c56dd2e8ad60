namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    /// <summary>
    /// Hardware keys of a Windows Phone product, by the key code that the product reports.
    /// </summary>
    public enum WpKey
    {
        Back,
        Start,
        Search,
        VolumeUp,
        VolumeDown,
        CameraFocus,
        CameraShot,
        Power
    }
}
