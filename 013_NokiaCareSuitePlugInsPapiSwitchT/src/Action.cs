namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    /// <summary>
    /// Encapsulates a method that has no parameters and does not return a value.
    /// </summary>
    internal delegate void Action();
}
